using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerFone3shale : MonoBehaviour {
	[Space (10)]	
	[Header("Current Vehicle Wheel Colliders")]
	
	public WheelCollider frontLeftWheel; 		// Assign Front Left Wheel Collider
	public WheelCollider frontRightWheel;		// Assign Front Right Wheel Collider
	public WheelCollider rearLeftWheel;			// Assign Rear Left Wheel Collider
	public WheelCollider rearRightWheel;		// Assign Rear Right Wheel Collider
	private float force;
	public float speed;
	private float savecornerspeed;
	public float push;
	public float carhealth;
	public float crash;
	private float recover;
	public Text mphText;					// Assign UI Component to display MPH (Miles Per Hour) to UI
	private Rigidbody playerRigidbody;  	// Vehicle Rigidbody for analysing and calculating vehicle forces
	private Transform thisTransform;		// Reference to the transfrom of this gameobject.
	public Transform centerOfMassTransform;		// Reference to center of mass of actual vehicle, attach to object in front of vehicle
	public float verticalInput;				// Public variable for cars to be controlled by external scripts, set to private on Player vehicles
	public float horizontalInput; 			// Public variable for cars to be controlled by external scripts, set to private on Player vehicles
	public bool brakeInput;
	public bool brake;
	public bool maxsteer1; 			// Public variable for cars to be controlled by external scripts, set to private on Player vehicles
	public bool maxsteer2; 
	public bool steeringright;	
	public bool steeringleft;	
    public float originalpower;
	public bool rollingstart;
	public bool finished;
	[Space(10)]
	public Vector3 RelativeWaypointPosition;	// position of target relivtive to the AI vehicle
	public Transform target;
	public bool Navigate;
	public bool FollowIn;
	public GameObject tarmacwing;
	public GameObject shalewing;
	public bool shale;
	public int oppolockpower;
	public bool Reverseie;
	private bool reversing;
	public float understeer;
	public bool panic;
	
	public float push1;
	public float push2;
	public float push3;
	public float impact;
		public bool nz;
	public float angular;
	public AudioSource bighitloon;
	public AudioClip[] bighitloonSounds;
	private int whichCue;
	[Header("Car Performance Settings")]
	[Space (10)]	
	[Tooltip("Power of the Vehicle Engine")]
	public float engineTorque = 600;			// Amount of torque to be applied to wheels, pushes car forward.
	public float frontleftbrake = 300;	
	public float frontrightbrake = 300;	
	public float rearleftbrake = 300;	
	public float rearrightbrake = 300;			// Amount of force applied when braking
	[Tooltip("Input sensitivity for the sharpness of the steering")] 
	public float steeringSensitivity = 20;			// Range of steering
	[Tooltip("Increase for longer suspension, vehicle will ride higher")]public float frontSuspHeight = 0.3f;	// Suspension distance (longer suspension by raising value)
	public float rearSuspHeight = 0.3f;			// Suspension distance (longer suspension by raising value)
	[Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]public float suspSpring = 35000f;	// Strength of Spring
	[Tooltip("Raise this value to quicken the suspension response")]public float suspDamping = 1200f;	// Amount of damping of spring
	public float suspTarget = 0.5f;				// Target position of spring, causes vehicle left center, >=0.0f <=1.0f
	public float frontForwardGrip = 2f;			// Relative stiffness of wheels forward force 
	public float frontSideGrip = 1.5f;					// Relative stiffness of wheels sideways traction
	public float rearForwardGrip = 2f;				// Relative stiffness of wheels forward force
	public float rearSideGrip = 1.65f;
	public float rearSideGripTar = 1.65f;				// Relative stiffness of wheels, lower for more drift
	public float downForce = 3f; 
	public float cornerspeed = 30;
	public float recoveryspeed = 10;
	public float rollingpower = 50;
	public float pressure = 1;
	public float  extradownforce = 4;
	public float  rotateright = 3000;
	public float  rotateleft = -3000;
	public float  steeramounttobackoff = 0.4f;
	public float  stucktime = 3;
	
	void Start() {
		
		savecornerspeed = cornerspeed;
		recover  = cornerspeed;

		thisTransform = transform;		// get relevant transform
		playerRigidbody = GetComponent<Rigidbody>();	// get relevant rigidbody

		// Assigns new center of mass using the difference between the vehicle and an assigned centerOfMassTransform game object
		if (centerOfMassTransform != null){
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;	
		} else if (centerOfMassTransform == null){
			// Displays an error if there is no centerOfMass gameobject assigned or custom center of mass set.
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
		}
		
		// Assign suspension height
		frontLeftWheel.suspensionDistance = frontSuspHeight;	// push suspension down to make vehicle sit lower
		frontRightWheel.suspensionDistance = frontSuspHeight;	// used when initialising wheelcolliders
		rearLeftWheel.suspensionDistance = rearSuspHeight;
		rearRightWheel.suspensionDistance = rearSuspHeight;
		
		// Store spring settings in JointSpring with relevant values
		JointSpring wheelSpring = new JointSpring();
		wheelSpring.damper = suspDamping;	// sets damping values, suspDamping is a variable ref
		wheelSpring.spring = suspSpring;	// sets spring amount
		wheelSpring.targetPosition = suspTarget;	// sets suspTarget which is a variable ref
		
		// Assign wheel spring with JointSpring wheelSpring values
		frontLeftWheel.suspensionSpring = wheelSpring;		// used when initialising wheelcolliders
		frontRightWheel.suspensionSpring = wheelSpring;
		rearLeftWheel.suspensionSpring = wheelSpring;
		rearRightWheel.suspensionSpring = wheelSpring;
		
		// Store friction curve settings in WheelFrictionCurve for future assignment.
		// Front friction
		WheelFrictionCurve FLfrictionSettings = new WheelFrictionCurve();
		WheelFrictionCurve FRfrictionSettings = new WheelFrictionCurve();
		
		// Rear Friction
		WheelFrictionCurve RLfrictionSettings = new WheelFrictionCurve();
		WheelFrictionCurve RRfrictionSettings = new WheelFrictionCurve();

		// Front
		FLfrictionSettings.extremumSlip = 0.4f;
		FLfrictionSettings.extremumValue = 1.0f;
		FLfrictionSettings.asymptoteSlip = 0.8f;
		FLfrictionSettings.asymptoteValue = 0.5f;
		
		FRfrictionSettings.extremumSlip = 0.2f;
		FRfrictionSettings.extremumValue = 1.0f;
		FRfrictionSettings.asymptoteSlip = 0.5f;
		FRfrictionSettings.asymptoteValue = 0.75f;
		
		// Rear
		RLfrictionSettings.extremumSlip = 0.4f;
		RLfrictionSettings.extremumValue = 1.0f;
		RLfrictionSettings.asymptoteSlip = 0.8f;
		RLfrictionSettings.asymptoteValue = 0.5f;
		
		RRfrictionSettings.extremumSlip = 0.2f;
		RRfrictionSettings.extremumValue = 1.0f;
		RRfrictionSettings.asymptoteSlip = 0.5f;
		RRfrictionSettings.asymptoteValue = 0.75f;

		// Set the new friction stiffness settings to the values of the grip variables.
		FLfrictionSettings.stiffness = frontForwardGrip;
		FRfrictionSettings.stiffness = frontSideGrip;
		RLfrictionSettings.stiffness = rearForwardGrip;
		
		if (shale && !nz){
		RRfrictionSettings.stiffness = rearSideGrip;
		GetComponent<Rigidbody>().angularDrag = 2.1f;
		}
		if (shale && nz){
		RRfrictionSettings.stiffness = rearSideGrip;
		GetComponent<Rigidbody>().angularDrag = angular;
		
		}
		if (!shale ){
		RRfrictionSettings.stiffness = rearSideGripTar;
		GetComponent<Rigidbody>().angularDrag = 2.5f;
		}
		// Apply wheel collider settings
		frontLeftWheel.forwardFriction = FLfrictionSettings;
		frontLeftWheel.sidewaysFriction = FRfrictionSettings;
		frontRightWheel.forwardFriction = FLfrictionSettings;
		frontRightWheel.sidewaysFriction = FRfrictionSettings;
		rearLeftWheel.forwardFriction = RLfrictionSettings;
		rearLeftWheel.sidewaysFriction = RRfrictionSettings;
		rearRightWheel.forwardFriction = RLfrictionSettings;
		rearRightWheel.sidewaysFriction = RRfrictionSettings;
	}
	IEnumerator ReverseLeft(){
	panic = false;
	Reverseie = true;
	reversing = true;
	engineTorque = originalpower;
	GetComponent<WaypointProgressTrackerBanger>().enabled = false;
	Navigate = false;
	verticalInput = -4;
	horizontalInput = 0;
	yield return new WaitForSeconds (0.75f);
	Reverseie = false;
	verticalInput = 4;
	yield return new WaitForSeconds (0.55f);
	GetComponent<WaypointProgressTrackerBanger>().enabled = true;
	Navigate = true;
	yield return new WaitForSeconds (0.5f);
	stucktime = -1;
	reversing = false;

	}
	IEnumerator ReverseRight(){
	panic = false;
Reverseie = true;
	reversing = true;
	engineTorque = originalpower;
	GetComponent<WaypointProgressTrackerBanger>().enabled = false;
	Navigate = false;
	verticalInput = -4;
	horizontalInput = 0;
	yield return new WaitForSeconds (0.75f);
	Reverseie = false;
	verticalInput = 4;
	yield return new WaitForSeconds (0.55f);
	GetComponent<WaypointProgressTrackerBanger>().enabled = true;
	Navigate = true;
	yield return new WaitForSeconds (0.5f);
	stucktime = -1;
	reversing = false;

	}
	IEnumerator ReverseCentre(){
	panic = false;
	Reverseie = true;
	reversing = true;
	engineTorque = originalpower;
	GetComponent<WaypointProgressTrackerBanger>().enabled = false;
	Navigate = false;
	verticalInput = -4;
	horizontalInput = 0;
	yield return new WaitForSeconds (2.75f);
	Reverseie = false;
	verticalInput = 4;
	yield return new WaitForSeconds (0.55f);
	GetComponent<WaypointProgressTrackerBanger>().enabled = true;
	Navigate = true;
	yield return new WaitForSeconds (0.5f);
	stucktime = -1;
	reversing = false;
	
	}


	void Update(){
	
	if (Navigate) {
	NavigateTowardsWaypoint();
	}
	// track how long the vehicle has been nearly stationary
	if(speed < 3 ){
	stucktime = stucktime + Time.deltaTime;
	}
	else{
	stucktime = 0;
	}
	if(stucktime > 0.75f && Time.timeSinceLevelLoad > 20 && maxsteer1 && !finished && !reversing ){
	Navigate = false;
	StartCoroutine(ReverseLeft ());

	}
	if(stucktime > 0.75f && Time.timeSinceLevelLoad > 20 && maxsteer2 && !finished && !reversing){
	Navigate = false;
	StartCoroutine(ReverseRight ());

	}
	if(stucktime > 0.75f && Time.timeSinceLevelLoad > 20 && !maxsteer1 && !maxsteer2 && !finished && !reversing ){
	Navigate = false;
	StartCoroutine(ReverseCentre());

	}
	if (rollingstart){
	engineTorque = rollingpower;
	}
	if (!rollingstart){
	engineTorque = originalpower;
	}
	if (panic && speed > 20){
	engineTorque = rollingpower;
	}
	if (!panic){
	engineTorque = originalpower;
	}
	if (finished && speed > 2) {
		GetComponent<Rigidbody>().drag = 0.6f;
	Navigate = false;
	steeringSensitivity = 10;
	}
	if (speed < 2 && finished) {
	engineTorque = 0;
	originalpower = 0;
	}
	if (Navigate) {
	NavigateTowardsWaypoint();
	
	// if there's a Rigidbody attached, get the vehicle velocity using the Unity Rigidbody calculations
	if (playerRigidbody != null) {
		speed = playerRigidbody.velocity.magnitude * 2.237f;
	}
	// If there's a Text object assigned, display the vehicle velocity in MPH + a MPH text string.
	if (mphText != null) {
		mphText.text = speed.ToString( "F0" ) + " MPH" ;
	}
	}
	if (!Navigate && !Reverseie && !reversing){
		GetComponent<WaypointProgressTrackerBanger>().enabled = false;
	horizontalInput = -0.25f;
	GetComponent<Rigidbody>().drag = 0.6f;
	cornerspeed = 0;
	if (speed > 5){
	engineTorque = 50;
	verticalInput = -0.3f;
	
	frontRightWheel.motorTorque = 0;
	frontLeftWheel.motorTorque = 0;
	rearRightWheel.motorTorque = 0;
	rearLeftWheel.motorTorque = 0;
	
	}
	if (speed < 1){
	engineTorque = 0;
	verticalInput = 0;

	frontRightWheel.motorTorque = 0;
	frontLeftWheel.motorTorque = 0;
	rearRightWheel.motorTorque = 0;
	rearLeftWheel.motorTorque = 0;	
	}
	}
	
	
	}

	// Physics code is FixedUpdate since it updates on the same refresh rate as the physics update frame (Update occurs every graphical frame refresh).
	void FixedUpdate() {
	downForce = speed /50;
	 	
	if (!rollingstart && horizontalInput > -0.7f && horizontalInput < 0.7f){
	panic = false;
	}
	else {
	panic = true;
		}
	if (shale && horizontalInput > 0.2){
				GetComponent<Rigidbody>().AddTorque(transform.up * oppolockpower);
			}
	if (horizontalInput < -0.5 && !FollowIn){
	verticalInput = understeer;
	}
	
	if (!brakeInput){
	brake = false;
	}
	if (brakeInput && speed < cornerspeed){

	brake = false;

	}
	if (brakeInput && speed > cornerspeed){
	brake = true;
	}

	// Apply torque to rear wheels to move car forward.
	rearLeftWheel.motorTorque = engineTorque * verticalInput *10;
	rearRightWheel.motorTorque = engineTorque * verticalInput *10;
	

	// calculate the speed of the vehicle from the rigidbody velocity along forward vector
	speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;

	// To turn the vehicle, steer the working forward facing wheels.
	frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;	// Degrees, input into CarController.cs will be -1 to 1.  Front Left Wheel
	frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;	// Degrees, input into CarController.cs will be -1 to 1.  Front Right Wheel
	

	// Apply downward force.
	ApplyDownForce();

}

void ApplyDownForce(){
	// Pushes vehicle onto the road at higher speeds to avoid floating.
	// Vehicle velocity squared
	force = downForce * playerRigidbody.velocity.sqrMagnitude;
	// Apply downward force
	playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
}



void NavigateTowardsWaypoint()
{

	RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x, transform.position.y, target.position.z));
	horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude; 
	if (Mathf.Abs(horizontalInput) > 1.9f && !FollowIn && !finished){
			verticalInput = 1;
		}
				if (speed < 15 && !Reverseie && Navigate && !finished){

	verticalInput = 1;
		}

	
		if (Time.timeSinceLevelLoad < 240 && impact < 2){

	push = push1;
		}
				if (Time.timeSinceLevelLoad < 240 && impact > 2){

	push = push2;
		}
					if (Time.timeSinceLevelLoad > 240) {

	push = push2;
		}
				if (carhealth > 1200) {

	push = push3;
		}
						if (carhealth > 1400 && speed > 52 || carhealth > 1400 && speed < -1) {

	Navigate = false;
		}
		if (speed < 15){

	verticalInput = 1;
		}
					if (speed > 999){

	verticalInput = 0;
		}
					if (horizontalInput > 0.2f) {

		maxsteer1 = true;

		verticalInput = 1;

		}
		else
		{
	
			
			maxsteer1 = false;

			verticalInput = 1;	
		}
					if (horizontalInput < -0.2f) {

		maxsteer2 = true;

		verticalInput = 1;

		}
		else
		{
		
			
			maxsteer2 = false;

			verticalInput = 1;	
		}
		
	if(shale){
	if (brake) {  
		if (!FollowIn){
		verticalInput =-1;
		}
		if (FollowIn){
		verticalInput = push;
		}
		frontRightWheel.motorTorque = frontrightbrake * verticalInput; 
		frontLeftWheel.motorTorque = frontleftbrake * verticalInput; 
		rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
		rearRightWheel.motorTorque = rearrightbrake * verticalInput; 
	}
	else{
		brake = false;
		verticalInput =  verticalInput;
		frontRightWheel.motorTorque = 0; 
		frontLeftWheel.motorTorque = 0; 
		rearLeftWheel.motorTorque = engineTorque * verticalInput *10;
		rearRightWheel.motorTorque = engineTorque * verticalInput *10;
	}
}
if(!shale){
	if (brake) {  
		if (!FollowIn){
		verticalInput =-1;
		}
		if (FollowIn){
		verticalInput = push;
		}
		frontRightWheel.motorTorque = 1000 * verticalInput; 
		frontLeftWheel.motorTorque = 1000 * verticalInput;
		
		rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
		rearRightWheel.motorTorque = rearrightbrake * verticalInput; 
	}
	else{
		brake = false;
		verticalInput =  verticalInput;
		frontRightWheel.motorTorque = 0; 
		frontLeftWheel.motorTorque = 0; 
		rearLeftWheel.motorTorque = engineTorque * verticalInput *10;
		rearRightWheel.motorTorque = engineTorque * verticalInput *10;
	}
}
}
void OnTriggerStay(Collider other) 
	{ 
		if (other.GetComponent<Collider>().tag == "Brake"){
		brakeInput = true;
		}
		if (other.GetComponent<Collider>().tag == "caution"){
		verticalInput = 1;
		GetComponent<Rigidbody>().drag = 0.6f;
		}
	}
void OnTriggerExit(Collider other)
	{		

	cornerspeed = recover;
	brakeInput = false;
	FollowIn = false;
	if (!nz){
	GetComponent<Rigidbody>().drag = 0.05f;
	}
	if (nz){
	GetComponent<Rigidbody>().drag = 0.1f;
	}
	verticalInput = verticalInput ;
	}
	void OnTriggerEnter(Collider other)
	{
	if (other.GetComponent<Collider>().tag == "FollowIn") {
	FollowIn = true;
	engineTorque = engineTorque + push;
	}
	if (other.GetComponent<Collider>().tag == "startrace" && Navigate) {
	rollingstart = false;
	}
	}
	void OnCollisionEnter(Collision otherCollider) {
	carhealth = carhealth + otherCollider.relativeVelocity.magnitude;
	impact = otherCollider.relativeVelocity.magnitude;
	float hitForce = otherCollider.relativeVelocity.magnitude;
	if (hitForce > 17.5f){
    whichCue = Random.Range(0,bighitloonSounds.Length);
    bighitloon.PlayOneShot(bighitloonSounds[whichCue]);
		}
	}
}
