/*
 * Drives a player car through Unity WheelColliders. Start writes the suspension and friction
 * curves once. Update reads keyboard or on-screen buttons into verticalInput and horizontalInput,
 * and handles rolling-start flags, reverse drag and the speed readout. FixedUpdate turns those
 * inputs into steer angles, braking torque, downforce, motor torque and a yaw-torque assist.
 * Update and FixedUpdate share speed, slideSpeed and the input fields, so each physics step uses
 * whatever the latest frame left in them. Collision and trigger callbacks set rollingstart and
 * wallriding, which change engineTorque, and public tuning methods step three values for testing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The attribute guarantees a Rigidbody is present, so the GetComponent&lt;Rigidbody&gt;() calls
/// below always find one.
/// </summary>
[RequireComponent(typeof (Rigidbody))]
public class CarControllerVelrotia : MonoBehaviour {
	[Space(10)]
	[Header("Current Vehicle Wheel Colliders")]

	//Wheel Colliders for each wheel
	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;

	//Mobile buttons gameobjects and script objects
	private GameObject gasButton, brakeButton, leftTurnButton, rightTurnButton;
	/// <summary>
	/// Each CheckInput exposes isButtonPressed, which CheckInput() reads every frame when
	/// mobileInput is on.
	/// </summary>
	private CheckInput gasButtonScriptObject, brakeButtonScriptObject, leftTurnButtonScriptObject, rightTurnButtonScriptObject;
    /// <summary>
    /// Holds the downforce magnitude from the latest ApplyDownForce call.
    /// </summary>
    float force;
	/// <summary>
	/// Miles per hour: Update writes the unsigned speed, and FixedUpdate the signed speed along
	/// transform.forward, so each reader sees whichever of the two ran last.
	/// </summary>
	public float speed;
	//Text object for MPH if you create one
	public Text mphText;

	private Rigidbody playerRigidbody; //Reference to vehicle Rigidbody
	private Transform thisTransform; //Reference to vehicle Transform

	//This variable is the designated Center of Mass Transform for the vehicle
	//This Transform will be setup so the vehicle is more stable at high speed
	//and can more easily flip over
	public Transform centerOfMassTransform;

	//variables used to keep track of steering and turning input
	public float verticalInput, horizontalInput;
	//This variable keeps track of input regarding the brakes
	public bool brakeInput, reverse, finished;

	//This variable allows you to enable and disable Mobile Input in the editor
	[Header("Enable Mobile Input Control")]
	[Space(10)]
	public bool mobileInput;
	/// <summary>
	/// True when the sampled wheel's sideways slip exceeds extradrivenumber, and this gates the
	/// yaw-torque assist in CheckBrakes.
	/// </summary>
	public bool extradrive;
	/// <summary>
	/// The torque engineTorque returns to once the rolling start is over and the car is not
	/// wallriding.
	/// </summary>
	public float originalpower;
	public GameObject yellowflag;
	public GameObject greenflag;
	public GameObject greensound;
	/// <summary>
	/// The single wheel whose ground hit supplies slideSpeed for the skid effect and the extradrive
	/// test.
	/// </summary>
	public WheelCollider wheelCollider;
	public float slideSpeed;
	public WheelHit correspondingGroundHit;
	/// <summary>
	/// Magnitude of the yaw torque added while extradrive is active, stepped by 100 through oppoup
	/// and oppodown.
	/// </summary>
	public int oppolockforce;
	public bool testing;
	public Text oppopower;
	public float AngularDrag;
	public Text Angular;
	public Text extradrivetext;
	public GameObject extradrivecube;
	/// <summary>
	/// Grows by the relative speed of every collision, so larger values mean more or harder
	/// impacts.
	/// </summary>
	public float carhealth;
	public float crash;
	/// <summary>
	/// Chooses which rear side grip and angular drag Start applies, and which brake torques
	/// CheckBrakes uses.
	/// </summary>
	public bool shale;
	public bool wallriding;
	/// <summary>
	/// When shale is also set, Start takes the rigidbody's angular drag from angular, and forward
	/// drag becomes 0.1 instead of 0.05.
	/// </summary>
	public bool nz;
	public float angular;
	public GameObject skid;
	public AudioSource BrakeAudio;




	[Header("Car Performance Settings")]
	[Tooltip("Power of the Vehicle Engine")]
	[Space(10)]
	public float engineTorque = 600.0f; //used to control the speed and acceleration of the vehicle

    /// <summary>
    /// Per-wheel braking values, applied as negative motorTorque on all four wheels when shale is
    /// set.
    /// </summary>
    public float frontleftbrake = 300.0f;
    public float frontrightbrake = 300.0f;
    public float rearleftbrake = 300.0f;
    public float rearrightbrake = 300.0f;

    public float brakingPower = 300.0f;
	[Tooltip("Input sensitivity for the sharpness of the steering")]
	public float steeringSensitivity = 20.0f; // The wheel's steer angle, the higher the number is, the faster the vehicle will turn



	[Tooltip("Increase for longer suspension, vehicle will ride higher")]
	public float frontSuspHeight = 0.3f;
    public float rearSuspHeight = 0.3f;

    [Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
	public float suspSpring = 35000f;

	[Tooltip("Raise this value to quicken the suspension response")]
	public float suspDamping = 1200f;
	public float suspTarget = 0.5f;


    public float frontForwardGrip = 2f;     //The car's grip in the forward direction, the higher the number is, the faster the vehicle will drive 
	public float frontSideGrip = 1.5f;        //Drifting characteristics, the higher the number is, the less the vehicle will drift

    public float rearForwardGrip = 2f;     //The car's grip in the forward direction, the higher the number is, the faster the vehicle will drive's 
	public float rearSideGrip = 1.65f;        //Drifting characteristics, the higher the number is, the less the vehicle will drift
    /// <summary>
    /// The rear sideways stiffness Start uses when shale is false, in place of rearSideGrip.
    /// </summary>
    public float rearSideGripTar = 1.65f;        //Drifting characteristics, the higher the number is, the less the vehicle will drift

    /// <summary>
    /// FixedUpdate overwrites this with speed / 50 every step, so the inspector value only lasts
    /// until the first physics step.
    /// </summary>
    public float downForce = 3.0f; //The amount of downforce to apply to the vehicle, the faster it goes, the more downforce
	public bool rollingstart = true;
	/// <summary>
	/// Engine torque used during the rolling start and while wallriding.
	/// </summary>
	public float rollingpower = 50.0f;
	public float steersensi= 750.0f;
	/// <summary>
	/// Sideways-slip threshold for extradrive; at the default 0.4, a slip of 0.5 turns the assist
	/// on and 0.3 does not.
	/// </summary>
	public float extradrivenumber= 0.4f;


	void Awake() {
		// Buttons have to be looked up before the null checks below can report which ones are
		// missing.
		FindControlButtons();
		if(mobileInput) {
			if(gasButton == null) { //Checks for null reference
				Debug.LogError("Please Assign the Gas Button object", gasButton); //If no Gas Button is found then this error will be sent to the console
			}
			if(brakeButton == null) {//Checks for null reference
				Debug.LogError("Please Assign the Brake Button object", brakeButton);//If no Brake Button object is found then this error will be sent to the console
			}
			if(leftTurnButton == null) {//Checks for null reference
				Debug.LogError("Please Assign the Left Turn Button object", leftTurnButton);//If no Left Turn Button object is found then this error will be sent to the console
			}
			if(rightTurnButton == null) {//Checks for null reference
				Debug.LogError("Please Assign the Right Turn Button object", rightTurnButton);//If no Right Turn Button object is found then this error will be sent to the console
			}

		}
	}

	/* ---------------
	 * This function is used to Find Each UI element from the object tree menu
	 * The purpose is to make the variable gasButton, brakeButton, leftTurnButton,
	 * and rightTurnButton all become active buttons instead of null reference variables.
	 * ORDER OF OPERATIONS: Runs in Awake()
	 */
	void FindControlButtons() {
		if(mobileInput) {
			// Buttons are found by their exact scene object names, so renaming one in the scene
			// breaks this lookup.
			gasButton = GameObject.Find("GasButton");
			brakeButton = GameObject.Find("BrakeButton");
			leftTurnButton = GameObject.Find("LeftTurnButton");
			rightTurnButton = GameObject.Find("RightTurnButton");

			gasButtonScriptObject = gasButton.GetComponent<CheckInput>();
			brakeButtonScriptObject = brakeButton.GetComponent<CheckInput>();
			leftTurnButtonScriptObject = leftTurnButton.GetComponent<CheckInput>();
			rightTurnButtonScriptObject = rightTurnButton.GetComponent<CheckInput>();
		}
	}

	//Initialization
	void Start() {
		//Adjust the solver iteraations of the physics engine
		Physics.defaultSolverIterations = 24;

		//Set the reference frame of this vehicle
		thisTransform = transform;
		playerRigidbody = GetComponent<Rigidbody>();
		// localPosition is used as the centre of mass, which matches the Rigidbody's local space
		// only if the transform is a direct child of the car.
		if (centerOfMassTransform != null) {
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
		}
		else if (centerOfMassTransform == null) {
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
		}


		//setup the suspension distances and height
		frontLeftWheel.suspensionDistance = frontSuspHeight;
		// The front and rear axles take their own suspension travel, so their ride heights can
		// differ.
		frontRightWheel.suspensionDistance = frontSuspHeight;

		rearLeftWheel.suspensionDistance = rearSuspHeight;
		rearRightWheel.suspensionDistance = rearSuspHeight;

		//Adjust the suspension spring tightness of each wheel
		JointSpring suspensionSpring = new JointSpring();

		// targetPosition is a fraction of suspensionDistance from 0 to 1, so 0.5 rests the wheel
		// halfway along its travel.
		suspensionSpring.damper = suspDamping;
		suspensionSpring.spring = suspSpring;
		suspensionSpring.targetPosition = suspTarget;

		// JointSpring is a struct, so all four wheels receive the same copied settings.
		frontLeftWheel.suspensionSpring = suspensionSpring;
		frontRightWheel.suspensionSpring = suspensionSpring;

		rearLeftWheel.suspensionSpring = suspensionSpring;
		rearRightWheel.suspensionSpring = suspensionSpring;

		//Setup the Forward and Rotational Grip(friction) for each wheel
		WheelFrictionCurve frontLeftWheelForwardFriction = new WheelFrictionCurve();
		WheelFrictionCurve frontLeftWheelSideFriction = new WheelFrictionCurve();
		WheelFrictionCurve frontRightWheelForwardFriction = new WheelFrictionCurve();
		WheelFrictionCurve frontRightWheelSideFriction = new WheelFrictionCurve();

		// The forward curve peaks at force 1.0 at slip 0.4, then falls to 0.5 by slip 0.8. Grip
		// therefore drops once a wheel spins past its peak.
		frontLeftWheelForwardFriction.extremumSlip = 0.4f;
		frontLeftWheelForwardFriction.extremumValue = 1.0f;
		frontLeftWheelForwardFriction.asymptoteSlip = 0.8f;
		frontLeftWheelForwardFriction.asymptoteValue = 0.5f;

		// The sideways curve peaks earlier, at slip 0.2, and settles at 0.75 by slip 0.5, so
		// cornering grip fades sooner than drive grip.
		frontLeftWheelSideFriction.extremumSlip = 0.2f;
		frontLeftWheelSideFriction.extremumValue = 1.0f;
		frontLeftWheelSideFriction.asymptoteSlip = 0.5f;
		frontLeftWheelSideFriction.asymptoteValue = 0.75f;

		frontRightWheelForwardFriction.extremumSlip = 0.4f;
		frontRightWheelForwardFriction.extremumValue = 1.0f;
		frontRightWheelForwardFriction.asymptoteSlip = 0.8f;
		frontRightWheelForwardFriction.asymptoteValue = 0.5f;

		frontRightWheelSideFriction.extremumSlip = 0.2f;
		frontRightWheelSideFriction.extremumValue = 1.0f;
		frontRightWheelSideFriction.asymptoteSlip = 0.5f;
		frontRightWheelSideFriction.asymptoteValue = 0.75f;

		WheelFrictionCurve rearLeftWheelForwardFriction = new WheelFrictionCurve();
		WheelFrictionCurve rearLeftWheelSideFriction = new WheelFrictionCurve();
		WheelFrictionCurve rearRightWheelForwardFriction = new WheelFrictionCurve();
		WheelFrictionCurve rearRightWheelSideFriction = new WheelFrictionCurve();

		rearLeftWheelForwardFriction.extremumSlip = 0.4f;
		rearLeftWheelForwardFriction.extremumValue = 1.0f;
		rearLeftWheelForwardFriction.asymptoteSlip = 0.8f;
		rearLeftWheelForwardFriction.asymptoteValue = 0.5f;

		rearLeftWheelSideFriction.extremumSlip = 0.2f;
		rearLeftWheelSideFriction.extremumValue = 1.0f;
		rearLeftWheelSideFriction.asymptoteSlip = 0.5f;
		rearLeftWheelSideFriction.asymptoteValue = 0.75f;

		rearRightWheelForwardFriction.extremumSlip = 0.4f;
		rearRightWheelForwardFriction.extremumValue = 1.0f;
		rearRightWheelForwardFriction.asymptoteSlip = 0.8f;
		rearRightWheelForwardFriction.asymptoteValue = 0.5f;

		rearRightWheelSideFriction.extremumSlip = 0.2f;
		rearRightWheelSideFriction.extremumValue = 1.0f;
		rearRightWheelSideFriction.asymptoteSlip = 0.5f;
		rearRightWheelSideFriction.asymptoteValue = 0.75f;



		// Stiffness scales the whole curve, so a front grip of 2 doubles every force value set
		// above.
		frontLeftWheelForwardFriction.stiffness = frontForwardGrip;
		frontLeftWheelSideFriction.stiffness = frontSideGrip;

		frontRightWheelForwardFriction.stiffness = frontForwardGrip;
		frontRightWheelSideFriction.stiffness = frontSideGrip;

		rearLeftWheelForwardFriction.stiffness = rearForwardGrip;
        // Exactly one of the three shale/nz branches runs for each wheel, and each branch also
        // sets the rigidbody's angular drag.
        if (shale && !nz) { rearLeftWheelSideFriction.stiffness = rearSideGrip; GetComponent<Rigidbody>().angularDrag =2.1f; }
        if (shale && nz) { rearLeftWheelSideFriction.stiffness = rearSideGrip; GetComponent<Rigidbody>().angularDrag = angular; }
        if (!shale) { rearLeftWheelSideFriction.stiffness = rearSideGripTar; GetComponent<Rigidbody>().angularDrag = 2.5f; }
		rearRightWheelForwardFriction.stiffness = rearForwardGrip;
        if (shale && !nz) { rearRightWheelSideFriction.stiffness = rearSideGrip;  GetComponent<Rigidbody>().angularDrag = 2.1f; }
        if (shale && nz) { rearRightWheelSideFriction.stiffness = rearSideGrip; GetComponent<Rigidbody>().angularDrag = angular; }
        if (!shale) { rearRightWheelSideFriction.stiffness = rearSideGripTar; GetComponent<Rigidbody>().angularDrag = 2.5f; }

        // WheelFrictionCurve is a struct, so edits only take effect once the curves are assigned
        // back to the wheels here.
        frontLeftWheel.forwardFriction = frontLeftWheelForwardFriction;
		frontLeftWheel.sidewaysFriction = frontLeftWheelSideFriction;

		frontRightWheel.forwardFriction = frontRightWheelForwardFriction;
		frontRightWheel.sidewaysFriction = frontRightWheelSideFriction;

		rearLeftWheel.forwardFriction = rearLeftWheelForwardFriction;
		rearLeftWheel.sidewaysFriction = rearLeftWheelSideFriction;

		rearRightWheel.forwardFriction = rearRightWheelForwardFriction;
		rearRightWheel.sidewaysFriction = rearRightWheelSideFriction;
	}

	void Update() 
	{
		// The skid object shows whenever the sampled wheel slides sideways by more than 0.01,
		// whether left or right.
		wheelCollider.GetGroundHit(out correspondingGroundHit);
		slideSpeed = Mathf.Abs(correspondingGroundHit.sidewaysSlip);
		if (slideSpeed > 0.01f) { skid.SetActive(true); }
		else {skid.SetActive(false);}
		// In testing mode the three tuning values are shown each frame so the button presses can
		// be seen.
		if (testing) { oppopower.text = oppolockforce.ToString("F0");
			Angular.text = AngularDrag.ToString("F2");
			extradrivetext.text = extradrivenumber.ToString("F2");

		}
		wheelCollider.GetGroundHit(out correspondingGroundHit);
		slideSpeed = Mathf.Abs(correspondingGroundHit.sidewaysSlip);
		CheckInput();

		// The wallriding check runs first, and the rolling-start line below comes later in the
		// frame, so a rolling start always overrides it.
		if (wallriding) { engineTorque = rollingpower; }
		if (!wallriding) { engineTorque = originalpower; }

		if (rollingstart) { yellowflag.SetActive(true); engineTorque = rollingpower; }
		// The reverse flag latches: below 3 on speed with full brake it turns on, and it stays on
		// until full throttle is pressed again.
		if (speed < 3 && verticalInput == -1 && !rollingstart) { reverse = true; }
		if (verticalInput == 1 && !rollingstart) { reverse = false; }
		if (speed > 50) { greenflag.SetActive(false); }
		// Reverse raises the linear drag to 0.5 from 0.05, or from 0.1 when nz is set.
		if (reverse) { GetComponent<Rigidbody> ().drag = 0.5f; }
		if (!reverse && !nz) { GetComponent<Rigidbody> ().drag = 0.05f; }
		if (!reverse && nz) { GetComponent<Rigidbody> ().drag = 0.1f; }

		// Once the start trigger has cleared rollingstart, every frame hides the yellow flag and
		// enables the green sound until finished is set.
		if(!rollingstart && !finished) {  yellowflag.SetActive(false); greensound.SetActive(true); if (!wallriding) { engineTorque = originalpower; } }

		//Update speed of the vehicle
		if(playerRigidbody != null) {
			// 2.237 converts metres per second to miles per hour, so 20 m/s reads as about 44.7
			// MPH.
			speed = playerRigidbody.velocity.magnitude * 2.237f;
		}
		//Update the text display if the Text Object is not null
		if(mphText != null) {
			mphText.text = speed.ToString("F0") + " MPH";
		}
	}

	//This function will check for input regarding Mobile Controls and Local Controls
	void CheckInput() {
		// The buttons are read in a fixed order. Brake is applied after gas and right after left,
		// so brake wins over gas and right wins over left when both are held.
		if (mobileInput) {

			//Check Gas button
			ControlGas(gasButtonScriptObject.isButtonPressed);
			//Check Brake Button 
			ControlBrakes(brakeButtonScriptObject.isButtonPressed);
			//Check Left Turn Button
			ControlLeftTurn(leftTurnButtonScriptObject.isButtonPressed);
			//Check Right Turn Button
			ControlRightTurn(rightTurnButtonScriptObject.isButtonPressed);
		}
		else {
			// GetAxis is smoothed, so values ramp between -1 and 1. The brake test in CheckBrakes
			// only fires once the axis reaches exactly -1.
			verticalInput = Input.GetAxis("Vertical"); //Controls the movement of the Player Vehicle
			horizontalInput = Input.GetAxis("Horizontal"); //Controls the movement of the Player Vehicle

		}
	}

	//Input to handle left steering
	void ControlLeftTurn(bool pressed) {
		if(pressed) {
			horizontalInput = -1;
		}
		else {
			// Releasing left clears steering, and ControlRightTurn then sets it to 1 if its button
			// is held.
			horizontalInput = 0;
		}
	}

	//Input to handle right steering
	void ControlRightTurn(bool pressed) {
		if(pressed) {
			horizontalInput = 1;
		}
	}

	//Input to handle gas acceleration
	void ControlGas(bool pressed) {
		if(pressed) {
			verticalInput = 1;
		}
		else {
			// Releasing gas clears throttle, and ControlBrakes then sets it to -1 if its button is
			// held.
			verticalInput = 0;
		}
	}

	//Input to handle brake
	void ControlBrakes(bool pressed) {
		if(pressed) {
			verticalInput = -1;
		}

	}

	/*
	 * This function handles any physic related effect regarding 
	 * updating the perspective physics and modifying wheel properties
	 * This is called every fixed physics update
	 * 
	 * This controls how the vehicle is driving by modifying the rigidbody
	 * and wheelcollider components using Forces and Torque
	 */
	void FixedUpdate () {
        // Downforce rises with speed and is multiplied by squared velocity in ApplyDownForce. For
        // example, speed 25 gives 0.5, and at 10 m/s the force is 0.5 × 100 = 50.
        downForce = speed / 50f;
        // Steering angle falls as speed rises. At speed 50 it is 500 / 50 = 10. At 21 it is about
        // 23.8. At 100 it is 5, which is raised to the minimum of 7. Below 20, including zero and
        // negative speed, it is fixed at 40, so there is never a division by zero.
        if (shale) { steeringSensitivity = 500 / speed; }
        if(!shale) { steeringSensitivity = 500 / speed; }
        if (speed < 20) { steeringSensitivity = 40; }
        if (steeringSensitivity > 25 && speed > 20) { steeringSensitivity = 25; }
        if (steeringSensitivity < 7) { steeringSensitivity = 7; }
        
        speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;

        //Control the Turning of this Vehicle
        frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;
		

		//Check for Braking
		CheckBrakes();

		//Apply a downward force for better grip
		ApplyDownForce();

		//Control the Acceleration of this vehicle
		CheckMotor();

		// extradrive is set after CheckBrakes has already run, so the assist acts on the next
		// physics step.
		if (slideSpeed > extradrivenumber) {  extradrive = true; }   else { extradrive = false; }



    }

    /// <summary>
    /// Only the rear wheels are driven. With the default 600 torque, full throttle gives 600 × 1 ×
    /// 10 = 6000, and full brake gives -6000.
    /// </summary>
    void CheckMotor()
    {
	rearLeftWheel.motorTorque = engineTorque * verticalInput *10;
		rearRightWheel.motorTorque = engineTorque * verticalInput*10;
	}

    /// <summary>
    /// Braking is done by driving the wheels backwards through motorTorque rather than brakeTorque,
    /// and brakeInput is set only when verticalInput is exactly -1.
    /// </summary>
    void CheckBrakes() {

		if(verticalInput == -1) {
			brakeInput = true;

		}
		else {
			brakeInput = false;
		}




		


		if (shale)
		{
			if (brakeInput)
			{
                // With full brake, a brake value of 300 becomes a motor torque of -300.
                frontRightWheel.motorTorque = frontrightbrake * verticalInput;
				frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
				rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
				rearRightWheel.motorTorque = rearrightbrake * verticalInput;
			}
            else {
                frontRightWheel.motorTorque = 0;
				frontLeftWheel.motorTorque = 0;
				rearLeftWheel.motorTorque = 0;
				rearRightWheel.motorTorque = 0;

			}
		}

		if (!shale)
		{
			if (brakeInput)
			{
				// Without shale, both front wheels get a fixed -1000 under full brake, while the
				// rear values come from the per-wheel fields.
				frontRightWheel.motorTorque = 1000 * verticalInput;
				frontLeftWheel.motorTorque = 1000 * verticalInput;
				rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
				rearRightWheel.motorTorque = rearrightbrake * verticalInput;
			}
			else
			{
				frontRightWheel.motorTorque = 0;
				frontLeftWheel.motorTorque = 0;
				rearLeftWheel.motorTorque = 0;
				rearRightWheel.motorTorque = 0;

			}
		}

		// The assist applies only with full right input, so a partly ramped keyboard axis does not
		// trigger it.
		if (extradrive && horizontalInput == 1)
		{
			if (testing && extradrive)
			{
				extradrivecube.SetActive(true);

			}

			// Torque about the car's own up axis yaws it, and a positive oppolockforce turns the
			// nose toward the right.
			GetComponent<Rigidbody>().AddTorque(transform.up * oppolockforce);
		}

		else
		{
			// This branch hides the debug cube even when testing is off, so the cube is shown only
			// while the assist is firing.
			extradrivecube.SetActive(false);


		}
	}

	void ApplyDownForce() {
		// Force equals downForce times squared speed, so it grows with roughly the cube of the
		// car's speed.
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		// apply the downforce according to the car's current local up-vector
		playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
	}

	void OnTriggerStay(Collider other) {
		// Staying inside the trigger tagged startrace ends the rolling start, and Update then
		// restores originalpower and shows the green flag state.
		if (other.GetComponent<Collider>().tag == "startrace") { rollingstart = false; }
		
	}

	void OnCollisionEnter(Collision otherCollider)
	{
		// Impact strength is the magnitude of the relative velocity, so a 10 m/s hit adds 10.
		carhealth = carhealth + otherCollider.relativeVelocity.magnitude;

		// Only the object named Node-20 starts wallriding, which drops engineTorque to
		// rollingpower in Update.
		if (otherCollider.transform.gameObject.name == "Node-20") { wallriding = true; }
	}
	void OnCollisionExit(Collision collisionInfo)
	{
		// Ending contact with any collider clears wallriding, not only Node-20.
		wallriding = false;
	}

	/// <summary>
	/// Tuning buttons step values for testing. oppolockforce changes by 100 and feeds the yaw
	/// torque, and AngularDrag changes by 0.1 and is shown in the Angular text.
	/// </summary>
	public void oppoup() { oppolockforce = oppolockforce + 100; }
	public void oppodown() { oppolockforce = oppolockforce - 100; }
	public void angup() { AngularDrag = AngularDrag +0.1f; }
	public void angdown() { AngularDrag = AngularDrag - 0.1f; }

	/// <summary>
	/// Each press moves the extradrive slip threshold by 0.05; raising it makes the assist need
	/// more sideways slip before it fires.
	/// </summary>
	public void extradriveup() { extradrivenumber = extradrivenumber + 0.05f; }
	public void extradrivedown() { extradrivenumber = extradrivenumber - 0.05f; }
}
