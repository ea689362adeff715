using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class CarControllerSurvivor : MonoBehaviour
{

	[Header("Current Vehicle Wheel Colliders")]
	[Space(10)]
	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;
	float force;
	public float speed;

	[Header("Car Performance Settings")]
	[Tooltip("Power of the Vehicle Engine")]
	[Space(10)]
	public float engineTorque = 600.0f;
	public float brakingPower = 300.0f;
	[Tooltip("Input sensitivity for the sharpness of the steering")]
	public float steeringSensitivity = 20.0f;
	[Tooltip("Increase for longer suspension, vehicle will ride higher")]
	public float frontSuspHeight = 0.3f;
	public float rearSuspHeight = 0.3f;
	[Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
	public float suspSpring = 35000.0f;
	[Tooltip("Raise this value to quicken the suspension response")]
	public float suspDamping = 1200.0f;
	public float suspTarget = 0.5f;
	public float frontForwardGrip = 2.0f;
	public float frontSideGrip = 1.5f;
	public float rearForwardGrip = 2.0f;
	public float rearSideGrip = 1.65f;
	public float downForce = 3.0f;
	public bool rollingstart = true;
	public float rollingpower = 50f;
	public float trapped = 5f;

	public Text mphText;
	public Text survivedtext;
	public Text totaltimetext;
	private Rigidbody playerRigidbody;
	private Transform thisTransform;
	public Transform centerOfMassTransform;
	public float verticalInput;
	public float horizontalInput;
	public bool steerright1;
	public bool steerleft1;
	public bool brakeInput;
	public bool accelerate;
	public bool reverse;
	public bool finished;
	public float originalpower;
	public bool damage;
	public int damagelevel1;
	public int damagelevel2;
	public int damagelevel3;
	public int damagelevel4;
	public float carhealth;
	public float survived;
	public float survivedtime;
	public Text trappedtext;
	public GameObject damage0;
	public GameObject damage1;
	public GameObject damage2;
	public GameObject damage3;
	public GameObject damage4;
	public GameObject yellowflag;
	public GameObject greenflag;
	public GameObject greensound;
	public float damagenumber;
	public int ScoreSurvivalA;
	public float scoresurvialtopscore;
	public bool gameover;
	public bool gamestarted;
	public float besttime;
	public float gametime;
	public Camera gameoverC;
	public GameObject cameraswap;
	public bool inplay;
	public Camera top;
	public Camera chase;
	public Camera rc;
	public Camera cock;

    private void Awake ()
    {
    }

    // Use this for initialization
    void Start()
	{
		besttime = PlayerPrefs.GetFloat("besttime", besttime);
		damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
		gametime = PlayerPrefs.GetFloat("ScoreSurvival", gametime);
		totaltimetext.text = besttime.ToString("F0");
		
		if(damagenumber == 1) {
			damage = true;
		}
		
		if(damagenumber == 2) {
			damage = false;
		}
		
		
        Physics.defaultSolverIterations = 24;		// Increase solver iterations for a more responsive steering
		
        thisTransform = transform;        // Cache the current vehicle transform
		
        playerRigidbody = GetComponent<Rigidbody>();        // Cache the current vehicle rigidbody
		
		if (centerOfMassTransform != null)
		{
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;        // Hard set the center of mass of the vehicle
		} else if (centerOfMassTransform == null) {
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");        // Display an error message if the center of mass transform is unassigned
		}


		frontLeftWheel.suspensionDistance = frontSuspHeight;        // Front Left Wheel Suspension Instance, Uses the Front Suspension Height Variable
		frontRightWheel.suspensionDistance = frontSuspHeight;        // Front Right Wheel Suspension Instance, Uses the Front Suspension Height Variable
		rearLeftWheel.suspensionDistance = rearSuspHeight;        // Rear Left Wheel Suspension Instance, Uses the Rear Suspension Height Variable
		rearRightWheel.suspensionDistance = rearSuspHeight;        // Rear Right Wheel Suspension Instance, Uses the Rear Suspension Height Variable

		JointSpring suspensionSpring = new JointSpring();        // JointSpring instance to start correctly calculating for the wheel suspension spring

		suspensionSpring.damper = suspDamping;        // Input for the Suspension Damping Variable
		suspensionSpring.spring = suspSpring;        // Input for the Suspension Spring Variable
		suspensionSpring.targetPosition = suspTarget;        // Input for the Suspension Target Position(Use Default, 0.5)

		frontLeftWheel.suspensionSpring = suspensionSpring;        // Front Left
		frontRightWheel.suspensionSpring = suspensionSpring;        // Front Right
		rearLeftWheel.suspensionSpring = suspensionSpring;        // Rear Left
		rearRightWheel.suspensionSpring = suspensionSpring;        // Rear Right
		
        WheelFrictionCurve frontForwardFric = new WheelFrictionCurve();        // Friction curve for the longitudinal forces(Acceleration and Braking)
		WheelFrictionCurve frontSidewaysFric = new WheelFrictionCurve();        // Friction curve for the axial forces(Steering and Cornering)
		WheelFrictionCurve rearForwardFric = new WheelFrictionCurve();        // Friction curve for the longitudinal forces(Acceleration and Braking)
		WheelFrictionCurve rearSidewaysFric = new WheelFrictionCurve();        // Frction curve for the axial forces(Steering and Cornering)

		frontForwardFric.extremumSlip = 0.4f; // UseDefault
		frontForwardFric.extremumValue = 1.0f; // UseDefault
		frontForwardFric.asymptoteSlip = 0.8f; // UseDefault
		frontForwardFric.asymptoteValue = 0.5f; // UseDefault

		frontSidewaysFric.extremumSlip = 0.2f; // UseDefault
		frontSidewaysFric.extremumValue = 1.0f; // UseDefault
		frontSidewaysFric.asymptoteSlip = 0.5f; // UseDefault
		frontSidewaysFric.asymptoteValue = 0.75f; // UseDefault

		rearForwardFric.extremumSlip = 0.4f; // UseDefault
		rearForwardFric.extremumValue = 1.0f; // UseDefault
		rearForwardFric.asymptoteSlip = 0.8f; // UseDefault
		rearForwardFric.asymptoteValue = 0.5f; // UseDefault

		rearSidewaysFric.extremumSlip = 0.2f; // UseDefault
		rearSidewaysFric.extremumValue = 1.0f; // UseDefault
		rearSidewaysFric.asymptoteSlip = 0.5f; // UseDefault
		rearSidewaysFric.asymptoteValue = 0.75f; // UseDefault

		frontForwardFric.stiffness = frontForwardGrip;        // Forward Grip Front
		frontSidewaysFric.stiffness = frontSideGrip;        // Sideways Grip Front
		rearForwardFric.stiffness = rearForwardGrip;         // Forward Grip Rear
		rearSidewaysFric.stiffness = rearSideGrip;        // Sideways Grip Rear

		frontLeftWheel.forwardFriction = frontForwardFric;        // Front Left Wheel Collider, Forward Friction
		frontLeftWheel.sidewaysFriction = frontSidewaysFric;        // Front Left Wheel Collider, Sideways Friction
		frontRightWheel.forwardFriction = frontForwardFric;        // Front Right Wheel Collider, ForwardF riction
		frontRightWheel.sidewaysFriction = frontSidewaysFric;        // Front Right Wheel Collider, Sideways Friction
		rearLeftWheel.forwardFriction = rearForwardFric;        // Rear Left Wheel Collider, Forward Friction
		rearLeftWheel.sidewaysFriction = rearSidewaysFric;        // Rear Left Wheel Collider, Sideways Friction
		rearRightWheel.forwardFriction = rearForwardFric;        // Rear Right Wheel Collider, Forward Friction
		rearRightWheel.sidewaysFriction = rearSidewaysFric;        // Rear Right Wheel Collider, Sideways Friction
	}

	// Update is called once per frame
	void Update()
	{

		CheckInput();
		
		if (rollingstart == true) {
			yellowflag.SetActive(true);
			engineTorque = rollingpower;
			damage0.SetActive(true);
		}
		
		if (speed < 3 && verticalInput == -1 && rollingstart == false) {
			reverse = true;
		}
		
		if (verticalInput == 1 && rollingstart == false) {
			reverse = false;
		}

		if (speed > 50) {
			greenflag.SetActive(false);
		}
		
		if (speed > 2) {
			gamestarted = true;
		}

		if (reverse == true) {
			GetComponent<Rigidbody>().drag = 0.5f;
		}

		if (reverse == false) {
			GetComponent<Rigidbody>().drag = 0.01f;
		}

		
		
		if (rollingstart == false && carhealth < damagelevel1 && finished == false) {
			yellowflag.SetActive(false);
			greensound.SetActive(true);
			engineTorque = originalpower;
			damage0.SetActive(true);
			damage1.SetActive(false);
			damage2.SetActive(false);
			damage3.SetActive(false);
			damage4.SetActive(false);
		}


		if (carhealth > damagelevel1 && finished == false) {
			engineTorque = 125f;
			damage0.SetActive(false);
			damage1.SetActive(true);
			damage2.SetActive(false);
			damage3.SetActive(false);
			damage4.SetActive(false);
		}
		
		if (carhealth > damagelevel2 && finished == false) {
			engineTorque = 100f;
			damage0.SetActive(false);
			damage1.SetActive(false);
			damage2.SetActive(true);
			damage3.SetActive(false);
			damage4.SetActive(false);
		}

		if (carhealth > damagelevel3 && finished == false) {
			engineTorque = 75f;
			damage0.SetActive(false);
			damage1.SetActive(false);
			damage2.SetActive(false);
			damage3.SetActive(true);
			damage4.SetActive(false);
		}

		if (carhealth > damagelevel4) {
			engineTorque = 0;
			gameover = true;
			
			damage0.SetActive(false);
			damage1.SetActive(false);
			damage2.SetActive(false);
			damage3.SetActive(false);
			damage4.SetActive(true);
		}
		
		
		if (finished == true) {
			engineTorque = 0f;
			originalpower = 0;
			verticalInput = 0;
		}






		
		if (playerRigidbody != null)
			speed = playerRigidbody.velocity.magnitude * 2.237f;		// Calculate the speed of the vehicle by using the Rigidbody velocity and converting to miles per hour(2.237), you can change the constant value to convert speed to Kilometers per Hour(3.6)
		
		if (mphText != null)
			mphText.text = speed.ToString("F0") + " MPH";       // Print the speed onto the UI Text instance(Rounded to the nearest whole number)
		
	
	}


	private void CheckInput()
	{
		if (Input.GetKeyDown("w"))
			accelerate = true;
		if (Input.GetKeyUp("w"))
			accelerate = false;

		if (Input.GetKeyDown("s"))
			brakeInput = true;
		if (Input.GetKeyUp("s"))
			brakeInput = false;

		if (Input.GetKeyDown("right"))
			steerright1 = true;
		if (Input.GetKeyUp("right"))
			steerright1 = false;
		
		if (Input.GetKeyDown("left"))
			steerleft1 = true;
		if (Input.GetKeyUp("left"))
			steerleft1 = false;
	}

	void FixedUpdate()
	{
		steeringSensitivity = 630/speed;

		frontLeftWheel.motorTorque = engineTorque * verticalInput * 10;        // Apply torque to the front left wheel
		frontRightWheel.motorTorque = engineTorque * verticalInput * 10;        // Apply torque to the front right wheel


		if (gameover == false && gamestarted == true) {
			survived += Time.deltaTime;
			survivedtext.text = survived.ToString("F0");
		} 



		
		if (gameover == true) {
			survived = survived;
			if (inplay == true) {
				gameoverC.GetComponent<Camera>().enabled = true;
				top.GetComponent<Camera>().enabled = false;
				chase.GetComponent<Camera>().enabled = false;
				rc.GetComponent<Camera>().enabled = false;
				cock.GetComponent<Camera>().enabled = false;
				cameraswap.SetActive(false);
			}
		}

		if (speed < 10 && gamestarted == true && gameover == false) {
			trapped -= Time.deltaTime;
			
			if (trapped > 3) {
				trappedtext.text = string.Empty;
				
			}
			
			if (trapped < 3) {
				trappedtext.text = trapped.ToString("F0");
			}
		}	
		
		if (trapped <= 0) {
			gameover = true;
			trappedtext.text = "Game Over";
			
			
			PlayerPrefs.SetFloat("ScoreSurvival", survived);
			
		}
		
		
		if (gameover == true && survived > besttime) {
			PlayerPrefs.SetFloat("besttime", survived);
		}
		
		if (inplay == false) {
			gameover = true;
		}
		
		
		if (speed > 10) {
			trapped = 5f;
			trappedtext.text = string.Empty;
		}





		
		if (steerright1 == false && steerleft1 == false)
			horizontalInput = 0;
		
		if (steerright1 == true && steerleft1 == false) {
			horizontalInput = 1;
			steerleft1 = false;
		}

		if (steerright1 == false && steerleft1 == true) {
			horizontalInput = -1;
			steerright1 = false;
		}

		if (brakeInput == true)
			verticalInput = -1;
		
		if (brakeInput == false && accelerate == false)
			verticalInput = 0;
		
		if (accelerate == true)
			verticalInput = 1;

		if (steeringSensitivity > 20)
			steeringSensitivity = 20;

		if (steeringSensitivity < 7)
			steeringSensitivity = 7;
		
		speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;
		




		
		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;        // Apply steering angle to the front left wheel
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;        // Apply steering angle to the front right wheel
		ApplyDownForce();        // Call the ApplyDownForce function every physics update
	}
	
	void ApplyDownForce()
	{
		force = downForce * playerRigidbody.velocity.sqrMagnitude;        // The higher the velocity squared magnitude the more downforce applied to the vehicle
		playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);        // Add the downward force to the vehicle according to its transform
	}


	
	void OnTriggerStay(Collider other){
		if (other.GetComponent<Collider>().tag == "inplay") {
			inplay = true;
		}
		
		if (other.GetComponent<Collider>().tag == "startrace") {
			rollingstart = false;
		}
		
		
	}
	
	void OnCollisionEnter (Collision otherCollider) {
		if (damage) {       //trying to damage health points if health amounter is true
			carhealth += otherCollider.relativeVelocity.magnitude ; //Relative velocity is how hard the car hits the object, this is equal to how much damage needs to be taken to the car.
		}
	}
	
	
	void OnTriggerExit(Collider other) {
		if (other.GetComponent<Collider>().tag == "inplay") {
			inplay = false;
		}
	}
	
	public void steerright () {
		steerright1 = true;
	}
	
	public void steerleft () {
		steerleft1 = true;
	}
	
	public void nosteerleft() {
		steerleft1 = false;
	}
	
	public void nosteerright() {
		steerright1 = false;
	}
	
	public void brake () {
		brakeInput = true;
	}
	
	public void nobrake () {
		brakeInput = false;
	}
	
	public void accel () {
		accelerate = true;
	}
	
	public void noaccel () {
		accelerate = false;
	}

}
