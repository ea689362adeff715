/*
 * Each physics step predicts the up direction after spinning at the current angular velocity for
 * stability/speed seconds. It then adds torque along the cross product of that predicted up with
 * world up, scaled by speed squared, to pull the object upright.
 */
using UnityEngine; 


// Just like that wing thing at the end of a plane, this stablizes an object by rotating a rigidbody to be more perpendicular to the ground
// Attach to a in game object that has a rigidbody

public class Stabilizer : MonoBehaviour {

		public float stability=0.3f;
		public float speed=2f;
		
		
	void FixedUpdate () {
	
		
		Vector3 predictedUp=Quaternion.AngleAxis(
				GetComponent<Rigidbody>().angularVelocity.magnitude*Mathf.Rad2Deg*stability/speed,GetComponent<Rigidbody>().angularVelocity
				)*transform.up;
				
				Vector3 torqueVector=Vector3.Cross(predictedUp,Vector3.up);
				GetComponent<Rigidbody>().AddTorque(torqueVector*speed*speed);
	}
}
