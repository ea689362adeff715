/*
 * Keeps a wheel mesh on its WheelCollider each physics step and drives a particle system on the
 * collider's object. UpdateWheelHeight sets the mesh height from the ground contact and turns
 * emission on while slip reaches the friction extremum. When airborne, it eases the wheel toward
 * full suspension travel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TireToWheel : MonoBehaviour {


public WheelCollider wheelCollider;

	// Use this for initialization
	void Start () {

				wheelCollider.GetComponent<ParticleSystem>().emissionRate = 100;

	}
	
	// Update is called once per frame
	void FixedUpdate () {

		UpdateWheelHeight (transform, wheelCollider);
	}
	
	void UpdateWheelHeight(Transform wheelTransform, WheelCollider collider)
	{
		
		
		Vector3 lp = wheelTransform.localPosition;
		
		WheelHit hit = new WheelHit();
		if (collider.GetGroundHit(out hit))
		{
			float hitY = collider.transform.InverseTransformPoint(hit.point).y;
			// Adding the radius places the wheel centre one radius above the contact point.
			lp.y = hitY + collider.radius;
			
			if ( (Mathf.Abs(hit.forwardSlip) >= wheelCollider.forwardFriction.extremumSlip) ||
				(Mathf.Abs(hit.sidewaysSlip) >= wheelCollider.sidewaysFriction.extremumSlip) ) {
				
				wheelCollider.GetComponent<ParticleSystem>().enableEmission = true;
			}else{
				
				wheelCollider.GetComponent<ParticleSystem>().enableEmission=false;
			}
			
		}else{
			// Moves 5% of the remaining gap per fixed step, so the drop is smooth rather than
			// instant.
			lp = Vector3.Lerp(lp,-Vector3.up * collider.suspensionDistance,0.05f);
			
			wheelCollider.GetComponent<ParticleSystem>().enableEmission=false;
		}
		
		wheelTransform.localPosition = lp;
		
		wheelTransform.localRotation = Quaternion.Euler(0, collider.steerAngle, 90);

	}
	
}
