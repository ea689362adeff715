/*
 * Each physics step, sets both front wheels' steer angle to steerinput times turnRadius.
 */
using UnityEngine;
public class CarSteer : MonoBehaviour {

	public WheelCollider wheelFR,wheelFL;
	public float steerinput,turnRadius = 6f;

	void Start(){

	}
	
	void FixedUpdate () {
		wheelFR.steerAngle = steerinput * turnRadius;
		wheelFL.steerAngle = steerinput * turnRadius;
	}
}
