using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerFone2shale : MonoBehaviour {
	[Header("Current Vehicle Wheel Colliders")]
	[Space (10)]	
	public WheelCollider frontLeftWheel; 		// Assign Front Left Wheel Collider
	public WheelCollider frontRightWheel;		// Assign Front Right Wheel Collider
	public WheelCollider rearLeftWheel;			// Assign Rear Left Wheel Collider
	public WheelCollider rearRightWheel;		// Assign Rear Right Wheel Collider
	private float force;
	public float  speed;
	public float  crash;
	private float recover;
	public Text mphText;					// Assign UI Component to display MPH (Miles Per Hour) to UI
	private Rigidbody playerRigidbody;  	// Vehicle Rigidbody for analysing and calculating vehicle forces
	private Transform thisTransform;		// Reference to the transfrom of this gameobject.
	public Transform centerOfMassTransform;		// Reference to center of mass of actual vehicle, attach to object in front of vehicle
	public float verticalInput;				// Public variable for cars to be controlled by external scripts, set to private on Player vehicles
	public float horizontalInput; 			// Public variable for cars to be controlled by external scripts, set to private on Player vehicles
	public bool brakeInput;		
	public bool maxsteer1; 			// Public variable for cars to be controlled by external scripts, set to private on Player vehicles
	public bool maxsteer2;		
	[Space(10)]
	public Vector3 RelativeWaypointPosition;	// position of target relivtive to the AI vehicle
	public Transform target;
	public bool Brake;
	public bool FollowIn;
	
	[Header("Car Performance Settings")]
	[Space (10)]	
	[Tooltip("Power of the Vehicle Engine")]
	public float engineTorque = 600;			// Amount of torque to be applied to wheels, pushes car forward.
	public float brakingPower = 300;			// Amount of force applied when braking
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
	public float rearSideGrip = 1.65f;					// Relative stiffness of wheels, lower for more drift
	public float  fakebrake = 300000f;
	public float  downForce = 3f;
	public float  cornerspeed = 30;
	public float pressure = 1;
	void Start() {
		
		recover  = cornerspeed;

		// Set maximum amount of calculation iterations to increase calculation accuracy (also increases CPU usage)
		Physics.defaultSolverIterations = 24;	// increased so tyre forces work properly
		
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
		RRfrictionSettings.stiffness = rearSideGrip;
		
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
	
	void Update(){
		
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

	// Physics code is FixedUpdate since it updates on the same refresh rate as the physics update frame (Update occurs every graphical frame refresh).
	void FixedUpdate() {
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
		if (Mathf.Abs(horizontalInput) > 0.9f && !FollowIn){
			verticalInput = 1;
		GetComponent<Rigidbody>().AddForce(transform.forward * Time.deltaTime * -fakebrake * verticalInput);
					}

		if (speed < 15){

	verticalInput = 1;
		}
					if (speed > 999){

	verticalInput = 0;
		}
					if (horizontalInput > 0.8f) {

		maxsteer1 = true;
		downForce = 2;

		verticalInput = 0;

		}
		else
		{
	
			downForce = 2 ;
			maxsteer1 = false;

			verticalInput = 1;	
		}
					if (horizontalInput < -0.8f) {

		maxsteer2 = true;

		downForce = 2;
		verticalInput = 0;

		}
		else
		{
		
			downForce = 2 ;
			maxsteer2 = false;

			verticalInput = maxsteer1 ? 0 : 1;	
		}
		if (Brake && speed < cornerspeed){

		Brake = false;

		}
		if (brakeInput && !FollowIn && speed > cornerspeed){
		verticalInput = -0.5f;
		GetComponent<Rigidbody>().AddForce(transform.forward * Time.deltaTime * fakebrake * verticalInput);
		}
		
	}

	void OnTriggerStay(Collider other) 
	{ 
		if (other.GetComponent<Collider>().tag == "Brake"){
		brakeInput = true;
		}

	}
	void OnTriggerExit(Collider other)
	{		

	cornerspeed = recover;
	brakeInput = false;
	FollowIn = false;
	}
	void OnTriggerEnter(Collider other)
	{
	if (other.GetComponent<Collider>().tag == "FollowIn") {
	cornerspeed = crash;
	brakeInput = false;
	FollowIn = true;
	verticalInput = 0;
	}
	
	}

}
