/*
 * FixedUpdate turns the throttle and steering fields into wheel torque and steer angles, scales
 * the torque by the rear-left wheel's rpm, and counters body roll on each axle. Speed also sets
 * the engine audio pitch and fills an optional label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarControllerBasic : MonoBehaviour {




	public enum DriveMode{Front,Rear,All};
	public float idealRPM = 500f;
	public float maxRPM = 1000f;
	public float turnRadius = 6f;
	public float torque = 25f;
	public float brakeTorque=100f;
	public float AntiRoll = 20000f;
	public DriveMode driveMode = DriveMode.Rear;
	public float steerinput;
	public bool accelerate;
	public Transform centerOfGravity;
	public WheelCollider wheelFR,wheelFL,wheelRR,wheelRL;
	public float inputgasbrake;
	public float carspeed;
	
	public Text speedText;
	
	void Start(){
		GetComponent<Rigidbody>().centerOfMass = centerOfGravity.localPosition;
	}
	
	public float Speed(){
	// Worked example: radius 0.5 and rpm 500 give 0.5·π·500·60/1000 ≈ 47.1.
	float kmh = ((wheelRR.radius*Mathf.PI*wheelRR.rpm)*60)/1000;
	return kmh;
	}
	
	public float Rpm(){
	return wheelRL.rpm;
	}
	
	void FixedUpdate () {



		carspeed = ((wheelRR.radius*Mathf.PI*wheelRR.rpm)*60)/1000;
		//Engine
		GetComponent<AudioSource>().pitch = carspeed / 30;
		
		if(speedText!=null){
		speedText.text = "Speed: "+Speed().ToString("f0")+" km/h";
		}
		
		float inputTorque = inputgasbrake *  torque;
		
		// Below idealRPM, torque ramps from a tenth of the input up to the full input. For
		// example, rpm 250 with idealRPM 500 gives 55%. Above idealRPM it fades to zero at maxRPM;
		// Mathf.Lerp clamps t, so it stays zero past maxRPM.
		if(wheelRL.rpm<idealRPM){
			inputTorque = Mathf.Lerp(inputTorque/10,inputTorque,wheelRL.rpm/idealRPM);
		}else{
			inputTorque =  Mathf.Lerp(inputTorque,0,(wheelRL.rpm-idealRPM)/(maxRPM-idealRPM));
		}
		
		DoRollBar(wheelFR,wheelFL);
		DoRollBar(wheelRR,wheelRL);
		
		wheelFR.steerAngle = steerinput * turnRadius;
		wheelFL.steerAngle = steerinput * turnRadius;

			// Rear drive gives the front wheels no torque, Front drive gives the rear wheels none,
			// and All sends the same torque to all four.
			wheelFR.motorTorque=(driveMode==DriveMode.Rear)?0:inputTorque;
			wheelFL.motorTorque=(driveMode==DriveMode.Rear)?0:inputTorque;
			wheelRR.motorTorque=(driveMode==DriveMode.Front)?0:inputTorque;
			wheelRL.motorTorque=(driveMode==DriveMode.Front)?0:inputTorque;
		
	}

	void DoRollBar(WheelCollider WheelL, WheelCollider WheelR)	{
		WheelHit hit;
		float travelL = 1.0f;
		float travelR = 1.0f;
		
		bool groundedL = WheelL.GetGroundHit(out hit);
		
		if (groundedL){
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		}
		
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR){
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		}
		
		// Each wheel's travel comes from its ground hit and defaults to 1 when airborne. The
		// difference between the two travels, times AntiRoll, pushes the two sides in opposite
		// directions, and force goes only to grounded wheels.
		var antiRollForce = (travelL - travelR) * AntiRoll;
		
		if (groundedL){
			GetComponent<Rigidbody>().AddForceAtPosition(WheelL.transform.up * -antiRollForce,WheelL.transform.position);
		}
		if (groundedR){
			GetComponent<Rigidbody>().AddForceAtPosition(WheelR.transform.up * antiRollForce,WheelR.transform.position);
		}
	}
}
