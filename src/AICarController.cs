/*
 * Drives a four-wheeled Unity car from integer inputs: each physics step it works out motor torque
 * from the rear-left wheel's rpm, applies anti-roll forces to both axles, sets front steering from
 * inputsteer and hands torque to the wheels chosen by driveMode. Public methods change steering,
 * brakes and direction directly, so UI or AI code can call them between physics steps.
 */
using UnityEngine;
using UnityEngine.UI;


public class AICarController : MonoBehaviour {
	public int inputgasbrake;
	public int inputbrake;
	public int inputsteer;
	public enum DriveMode {Front, Rear, All};
	public Transform centerOfGravity;
	public WheelCollider wheelFR, wheelFL, wheelRR, wheelRL;
	public Text speedText;
	public float idealRPM = 500f;
	public float maxRPM = 1000f;
	public float turnRadius = 6f;
	public float torque = 25f;
	public float brakeTorque = 100f;
	public float AntiRoll = 20000.0f;
	public DriveMode driveMode = DriveMode.Rear;

	/// <summary>
	/// Needs centerOfGravity assigned; its localPosition equals the car's local space only when it
	/// is a direct child of the car.
	/// </summary>
	void Start() {		
		GetComponent<Rigidbody>().centerOfMass = centerOfGravity.localPosition;

	}

	/// <summary>
	/// Multiplies radius by π, by rpm and by 60, then divides by 1000; for example radius 0.5 at
	/// 600 rpm gives about 56.5.
	/// </summary>
	public float Speed() {
		return wheelRR.radius * Mathf.PI * wheelRR.rpm * 60 / 1000;
	}


	public float Rpm() {
		return wheelRL.rpm;
	}

	void FixedUpdate() {
		if (speedText != null) {
			speedText.text = "Speed: " + Speed().ToString("f0") + " km/h";
		}
		// Any negative inputgasbrake gives reverse torque; zero and positive values both drive
		// forward.
		float motor = (inputgasbrake < 0 ? -1f : 1f) * torque;
		if (wheelRL.rpm < idealRPM) {
			// Mathf.Lerp clamps t to 0..1, so with torque 25, rpm 250 and idealRPM 500 the result
			// is 13.75, and negative rpm gives torque/10.
			motor = Mathf.Lerp(motor/10f, motor, wheelRL.rpm/idealRPM);
		} else {
			// Torque fades to zero at maxRPM, for example 12.5 at 750 rpm, and stays zero above
			// it.
			motor = Mathf.Lerp(motor, 0f, (wheelRL.rpm-idealRPM)/(maxRPM-idealRPM));
		}
		DoRollBar(wheelFR, wheelFL);
		DoRollBar(wheelRR, wheelRL);
			
		// Values other than 1 or 2 leave the last steering angle in place.
		if (inputsteer == 1) {

			wheelFR.steerAngle = 1.0f * turnRadius;
			wheelFL.steerAngle = 1.0f * turnRadius;		

		}

		if (inputsteer == 2) {
			wheelFR.steerAngle = -1.0f * turnRadius;
			wheelFL.steerAngle = -1.0f * turnRadius;		

		} 

		wheelFR.motorTorque = driveMode == DriveMode.Rear ? 0.0f : motor;
		wheelFL.motorTorque = driveMode == DriveMode.Rear ? 0.0f : motor;
		wheelRR.motorTorque = driveMode == DriveMode.Front ? 0.0f : motor;
		wheelRL.motorTorque = driveMode == DriveMode.Front ? 0.0f : motor;
	}
	
	/// <summary>
	/// A wheel that is off the ground counts as fully extended (1.0), so one airborne wheel still
	/// lets the grounded one push.
	/// </summary>
	void DoRollBar(WheelCollider WheelL, WheelCollider WheelR){
		WheelHit hit;
		float travelL = 1.0f;
		float travelR = 1.0f;
		
		bool groundedL = WheelL.GetGroundHit(out hit);
		if (groundedL)
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR)
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		
		// The first wheel is pushed down and the second up by the same amount, and only where each
		// touches ground.
		float antiRollForce = (travelL - travelR) * AntiRoll;
		
		if (groundedL)
			GetComponent<Rigidbody>().AddForceAtPosition(WheelL.transform.up * -antiRollForce,
			                                             WheelL.transform.position);
		if (groundedR)
			GetComponent<Rigidbody>().AddForceAtPosition(WheelR.transform.up * antiRollForce,
			                                             WheelR.transform.position);
	}

	public void SteerRight() {
			wheelFR.steerAngle = 1.0f * turnRadius;
			wheelFL.steerAngle = 1.0f * turnRadius;	
	}

	public void SteerLeft() {
		wheelFR.steerAngle = -1.0f * turnRadius;
		wheelFL.steerAngle = -1.0f * turnRadius;	
	}

	public void NoSteer() {
		wheelFR.steerAngle = 0.0f * turnRadius;
		wheelFL.steerAngle = 0.0f * turnRadius;	
	}

	/// <summary>
	/// Brake torque stays on all four wheels until nobrake clears it.
	/// </summary>
	public void brake() {
		wheelFR.brakeTorque = brakeTorque;
		wheelFL.brakeTorque = brakeTorque;
		wheelRR.brakeTorque = brakeTorque;
		wheelRL.brakeTorque = brakeTorque;	
	}

	public void nobrake() {
		wheelFR.brakeTorque = 0f;
		wheelFL.brakeTorque = 0f;
		wheelRR.brakeTorque = 0f;
		wheelRL.brakeTorque = 0f;
	}

	public void reverse() {
		inputgasbrake = -1;	
	}

	public void noreverse() {
		inputgasbrake = 1;	
	}


	/// <summary>
	/// Reloads the scene that is running now, which resets this component's fields to their scene
	/// values.
	/// </summary>
	public void restart() {
		Application.LoadLevel(Application.loadedLevel);
	}

}
