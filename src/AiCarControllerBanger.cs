/*
 * Drives an AI car toward a target transform using four wheel colliders on a rigidbody. Start
 * applies the inspector suspension and tyre settings once. Update turns the target into steering
 * and throttle values and shows the speed. FixedUpdate then applies those values to the front
 * wheels, together with downforce that grows with the square of speed. Trigger volumes tagged
 * Brake or FollowIn set the Brake and FollowIn flags that NavigateTowardsWaypoint reads, and
 * leaving any trigger clears Brake.
 */
using UnityEngine.UI;
using UnityEngine;







[RequireComponent (typeof (Rigidbody))]




public class AiCarControllerBanger : MonoBehaviour
{



	[Header("Current Vehicle Wheel Colliders")]
	[Space(10)]
	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;

 	[Tooltip("Power of the Vehicle Engine")]
	[Header("Car Performance Settings")]
	[Space(10)]
	public float engineTorque = 600.0f;                 

	public float brakingPower = 300.0f;

	[Tooltip("Input sensitivity for the sharpness of the steering")]
	public float steeringSensitivity = 20.0f;       

    [Tooltip("Increase for longer suspension, vehicle will ride higher")]
    public float frontSuspHeight = 0.3f;

	public float rearSuspHeight = 0.3f;


	[Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
	public float suspSpring = 35000;
 
	[Tooltip("Raise this value to quicken the suspension response")]
	public float suspDamping = 1200;

	public float suspTarget = 0.5f;

	public float frontForwardGrip = 2.0f;

    public float frontSideGrip = 1.5f;

	public float rearForwardGrip = 2.0f;

	public float rearSideGrip = 1.65f;
    
	public float downForce = 3.0f;

	/// <summary>
	/// Compared against speed in miles per hour, so 30 is about 13.4 metres per second.
	/// </summary>
	public float cornerspeed= 30;

	public float pressure= 1;

	float force;

	/// <summary>
	/// Update writes the total speed in mph, and FixedUpdate overwrites it with the forward
	/// component, which is negative when rolling backwards.
	/// </summary>
	public float speed;
    
	public Text mphText;

	Rigidbody playerRigidbody;                             
    
	Transform thisTransform;

    public Transform centerOfMassTransform;

    /// <summary>
    /// Throttle factor that CheckMotor multiplies into the front motor torque;
    /// NavigateTowardsWaypoint sets it to values such as -1, 0 or 1.
    /// </summary>
    public float verticalInput = 0.0f;

    /// <summary>
    /// Sine of the heading error toward the target, from -1 when it is fully left to 1 when it is
    /// fully right.
    /// </summary>
    public float horizontalInput;

    public bool brakeInput;
    
    [Space(10)]
    public Vector3 RelativeWaypointPosition;

	public Transform target;

	public bool Brake;

	public bool FollowIn;

	public bool maxsteer1;
    
	public bool maxsteer2;







	void Start ()
	{


	    // This is a global physics setting, so it affects every rigidbody in the scene, not only
	    // this car.
	    Physics.defaultSolverIterations = 24;


		thisTransform = transform;
		playerRigidbody = GetComponent<Rigidbody> ();



        if (centerOfMassTransform != null)
        {
            // localPosition is relative to the object's parent, so the centre of mass lands
            // correctly only when that object is a direct child of the car.
            playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
        }
        else if (centerOfMassTransform == null)
        {

            Debug.LogError ("You need to find the Center Of Mass object and assign it to the CarController.cs script");
        }
        
	
		frontLeftWheel.suspensionDistance = frontSuspHeight;
		frontRightWheel.suspensionDistance = frontSuspHeight;

		rearLeftWheel.suspensionDistance = rearSuspHeight;
		rearRightWheel.suspensionDistance = rearSuspHeight;

        
		// JointSpring is a struct, so each wheel receives its own copy, and later edits to this
		// local do not reach the wheels.
		JointSpring suspensionSpring = new JointSpring();

		suspensionSpring.damper = suspDamping;
		suspensionSpring.spring = suspSpring;

		suspensionSpring.targetPosition = suspTarget;

		frontLeftWheel.suspensionSpring = suspensionSpring;
		frontRightWheel.suspensionSpring = suspensionSpring;
		rearLeftWheel.suspensionSpring = suspensionSpring;
		rearRightWheel.suspensionSpring = suspensionSpring;
        
		WheelFrictionCurve frontForwardFriction = new WheelFrictionCurve ();
		WheelFrictionCurve frontSideFriction = new WheelFrictionCurve ();
		WheelFrictionCurve rearForwardFriction = new WheelFrictionCurve ();
		WheelFrictionCurve rearSideFriction = new WheelFrictionCurve ();

        // Each curve rises to extremumValue at extremumSlip and settles at asymptoteValue past
        // asymptoteSlip; front and rear use the same shape and differ only in stiffness.
        frontForwardFriction.extremumSlip = 0.4f;
		frontForwardFriction.extremumValue = 1;
		frontForwardFriction.asymptoteSlip = 0.8f;
		frontForwardFriction.asymptoteValue = 0.5f;

		frontSideFriction.extremumSlip = 0.2f;
		frontSideFriction.extremumValue = 1;
		frontSideFriction.asymptoteSlip = 0.5f;
		frontSideFriction.asymptoteValue = 0.75f;

		rearForwardFriction.extremumSlip = 0.4f;
		rearForwardFriction.extremumValue = 1;
		rearForwardFriction.asymptoteSlip = 0.8f;
		rearForwardFriction.asymptoteValue = 0.5f;

		rearSideFriction.extremumSlip = 0.2f;
		rearSideFriction.extremumValue = 1;
		rearSideFriction.asymptoteSlip = 0.5f;
		rearSideFriction.asymptoteValue = 0.75f;

        
		// Stiffness scales the whole curve, so a frontSideGrip of 1.5 raises the sideways peak
		// from 1 to 1.5.
		frontForwardFriction.stiffness = frontForwardGrip;
		frontSideFriction.stiffness = frontSideGrip;
		rearForwardFriction.stiffness = rearForwardGrip;
		rearSideFriction.stiffness = rearSideGrip;
                
        
		frontLeftWheel.forwardFriction = frontForwardFriction;
		frontLeftWheel.sidewaysFriction = frontSideFriction;

		frontRightWheel.forwardFriction = frontForwardFriction;
		frontRightWheel.sidewaysFriction = frontSideFriction;

		rearLeftWheel.forwardFriction = rearForwardFriction;
		rearLeftWheel.sidewaysFriction = rearSideFriction;

		rearRightWheel.forwardFriction = rearForwardFriction;
		rearRightWheel.sidewaysFriction = rearSideFriction;


	}
    
	void Update ()
	{


	NavigateTowardsWaypoint ();

	if (playerRigidbody != null)
	{
		// 2.237 converts metres per second to miles per hour; for example, 10 m/s gives 22.37,
		// which "F0" shows as "22 MPH".
		speed = playerRigidbody.velocity.magnitude * 2.237f;
	}
    
	if (mphText != null)
	{
		mphText.text = speed.ToString ("F0") + " MPH";
	}

	}
    
	void FixedUpdate ()
	{



	speed = Vector3.Dot (GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;

	
		// For example, a horizontalInput of 0.5 with a sensitivity of 20 steers both front wheels
		// by 10 degrees.
		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;
        


	ApplyDownForce ();
	CheckMotor ();

	}

void CheckMotor ()
{
        // Only the front wheels are driven; at full throttle with a torque of 600, each receives
        // 6000.
        frontLeftWheel.motorTorque = engineTorque * verticalInput * 10;
        frontRightWheel.motorTorque = engineTorque * verticalInput * 10;
}


	void ApplyDownForce ()
	{

		// With downForce 2 at 20 m/s, the force is 2 × 400 = 800 N, pushed along the car's local
		// down axis at its pivot.
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		playerRigidbody.AddForceAtPosition ((force * -thisTransform.up), thisTransform.position);

	}

//Software for the movement controller	
void NavigateTowardsWaypoint ()
        {
            // The target is moved to the car's own height, so the local vector lies flat and only
            // the heading difference affects steering.
            RelativeWaypointPosition = transform.InverseTransformPoint (new Vector3 (target.position.x, transform.position.y, target.position.z));
            horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;

            if (Mathf.Abs (horizontalInput) > 0.2f && !FollowIn)
            {
                // z divided by magnitude is the cosine of the heading error; the absolute value of
                // the previous throttle is then subtracted from it.
                verticalInput = (RelativeWaypointPosition.z / RelativeWaypointPosition.magnitude) - (Mathf.Abs(verticalInput));
            }

        else
            {
                verticalInput = 0;
            }

// These speed checks run in order and a later match wins; for instance, any speed below 15 mph
// ends this section at full throttle.
if (Brake && speed > cornerspeed)
{
    verticalInput = -1;
}

if (Brake && speed < cornerspeed)
{
    verticalInput = 1;
}

if (!Brake)
{
    verticalInput = 1;
}

if (speed < 15)
{
    verticalInput = 1;
}

if (speed > 999)
{
    verticalInput = 0;
}

        //Handbrake for drifting into corners##############
        if (horizontalInput > 0.3 && brakeInput == true)
        {
            // This branch leaves verticalInput at -1 only for a right turn sharper than 0.3 with
            // brakeInput held, and at 1 otherwise.
            maxsteer1 = true;
            downForce = 2;
            verticalInput = -1;
        }

        else
        {
            downForce = 2;
            maxsteer1 = false;
            verticalInput = 1;
        }


        if (horizontalInput < -0.3)
        {
            // maxsteer2 marks left turns sharper than -0.3; this side does not change the
            // throttle.
            maxsteer2 = true;
            downForce = 2;
        }

        else
        {
            downForce = 2 ;
            maxsteer2 = false;
        }
    }

    void OnTriggerEnter (Collider other)
	{

		// This check reads FollowIn before the same call updates it, so a Brake trigger entered
		// while following leaves Brake unchanged.
		if (other.GetComponent<Collider>().tag == "Brake" && !FollowIn)
		{
			Brake = true;
		}

        if (other.GetComponent<Collider>().tag == "FollowIn")  

        {
                                     
            FollowIn = true;
            Brake = false;

        }

		else
        {

            // Any trigger not tagged FollowIn, including a Brake trigger, clears FollowIn.
            FollowIn = false;


        }
        }


    void OnTriggerExit(Collider other)
	{

		// Leaving any trigger, whatever its tag, clears Brake.
		Brake = false;

	}

}
