/*
 * Drives a computer-controlled, rear-wheel-drive car toward target. Start tunes the four wheel
 * colliders. Each frame, Update calls NavigateTowardsWaypoint to set steering and throttle and
 * refreshes the speed readout. FixedUpdate turns those inputs into rear motor torque, front steer
 * angle and downforce. Slowing never uses wheel brake torque; it pushes the Rigidbody backwards
 * with a force scaled by fakebrake. Trigger callbacks switch brakeInput, FollowIn and cornerspeed,
 * which navigation reads on the next frame.
 */
using UnityEngine.UI;
using UnityEngine;

// Make sure all Vehicles have a Rigidbody Component otherwise the centre of mass won't work
[RequireComponent(typeof (Rigidbody))]
public class AiCarControllerFone2 : MonoBehaviour
{
    // You need to drag and drop all four wheel colliders into the corrisponding fields
    [Space(10)]
    [Header("Current Vehicle Wheel Colliders")]
    public WheelCollider frontLeftWheel;
    public WheelCollider frontRightWheel;
    public WheelCollider rearLeftWheel;
    public WheelCollider rearRightWheel;

    float force;

    public float speed;

    /// <summary>
    /// Entering a FollowIn trigger copies this into cornerspeed.
    /// </summary>
    public float crash;

    /// <summary>
    /// Scale of the force used to slow the car; it is multiplied by Time.deltaTime and the input
    /// sign.
    /// </summary>
    public float fakebrake = 300000f;

    /// <summary>
    /// Copy of cornerspeed taken in Start, written back on every trigger exit.
    /// </summary>
    float recover;

    public Text mphText;

    // If you ever want to get a hold of the vehicle Rigidbody you should use this
    Rigidbody playerRigidbody;

    Transform thisTransform;

    // Allows us to see the middle point of the vehicle Rigidbody, 
    // for example if you vehicle is rolling like crazy then the CoM is too low 
    // and you should raise it by moving this transform upwards
    public Transform centerOfMassTransform;

    // Power of the Vehicle Engine
    [Space(10)]
    [Tooltip("Power of the Vehicle Engine")]
    [Header("Car Performance Settings")]
    public float engineTorque = 600;
    public float brakingPower = 300.0f;


    // Input sensitivity for the sharpness of the steering
    [Tooltip("Input sensitivity for the sharpness of the steering")]
    public float steeringSensitivity = 20f;

    // Increase for longer suspension, vehicle will ride higher
    [Tooltip("Increase for longer suspension, vehicle will ride higher")]
    public float frontSuspHeight = 0.3f;
    public float rearSuspHeight = 0.3f;

    // Raise this value to tighten the suspension, Lower the value to loosen the suspension
    [Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
    public float suspSpring = 35000;

    // Raise this value to quicken the suspension response
    [Tooltip("Raise this value to quicken the suspension response")]
    public float suspDamping = 1200;


    public float verticalInput;
    public float horizontalInput;
    public bool brakeInput;

    public float suspTarget = 0.5f;

    public float frontForwardGrip = 2.0f;
    public float frontSideGrip = 1.5f;
    public float rearForwardGrip = 2.0f;
    public float rearSideGrip = 1.65f;

    /// <summary>
    /// maxsteer1 marks a target far to the right (horizontalInput &gt; 0.8) and maxsteer2 one far
    /// to the left (below -0.8).
    /// </summary>
    public bool maxsteer1;
    public bool maxsteer2;



    public float downForce = 3f;

    /// <summary>
    /// Speed above which the braking force applies inside a "Brake" zone; trigger callbacks swap it
    /// between recover and crash.
    /// </summary>
    public float cornerspeed = 30f;

    public bool Brake;

    public bool FollowIn;

    [Space(10)]
    public Vector3 RelativeWaypointPosition;

    public Transform target;

    public float pressure = 1;

    void Start()
    {

        // Saved so OnTriggerExit can restore cornerspeed after a FollowIn zone changes it.
        recover = cornerspeed;

        // This is a global physics default, not a setting for this car only.
        Physics.defaultSolverIterations = 24;

        thisTransform = transform;

        playerRigidbody = GetComponent<Rigidbody>();

        if (centerOfMassTransform != null)
        {
            playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
        }
        else if (centerOfMassTransform == null)
        {
            // Without the transform the Rigidbody keeps its own centre of mass and setup
            // continues.
            Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
        }


        // Setting Suspension Values on each wheel
        frontLeftWheel.suspensionDistance = frontSuspHeight;
        frontRightWheel.suspensionDistance = frontSuspHeight;
        rearLeftWheel.suspensionDistance = rearSuspHeight;
        rearRightWheel.suspensionDistance = rearSuspHeight;

        // Temporary variable to set suspension spring

        JointSpring carWheelSuspensionSpring = new JointSpring();
        carWheelSuspensionSpring.damper = suspDamping;
        carWheelSuspensionSpring.spring = suspSpring;
        carWheelSuspensionSpring.targetPosition = suspTarget;

        // Set vehicle wheels with new spring values
        frontLeftWheel.suspensionSpring = carWheelSuspensionSpring;
        frontRightWheel.suspensionSpring = carWheelSuspensionSpring;
        rearLeftWheel.suspensionSpring = carWheelSuspensionSpring;
        rearRightWheel.suspensionSpring = carWheelSuspensionSpring;

        // Temporary wheel friction curves for vehicle wheels
        WheelFrictionCurve frontForwardCurveGrip = new WheelFrictionCurve();
        WheelFrictionCurve frontSideCurveGrip = new WheelFrictionCurve();
        WheelFrictionCurve rearForwardCurveGrip = new WheelFrictionCurve();
        WheelFrictionCurve rearSideCurveGrip = new WheelFrictionCurve();

        // Wheel friction curve variables, edit this to make the car grip more or less, you can change the setting on each wheel or all wheels.
        // Sorry for all the work, but unfortunately because WheelFrictionCurve is a struct it can't be edited directly!
        frontForwardCurveGrip.extremumSlip = 0.4f;
        frontForwardCurveGrip.extremumValue = 1;
        frontForwardCurveGrip.asymptoteSlip = 0.8f;
        frontForwardCurveGrip.asymptoteValue = 0.5f;

        frontSideCurveGrip.extremumSlip = 0.2f;
        frontSideCurveGrip.extremumValue = 1;
        frontSideCurveGrip.asymptoteSlip = 0.5f;
        frontSideCurveGrip.asymptoteValue = 0.75f;

        rearForwardCurveGrip.extremumSlip = 0.4f;
        rearForwardCurveGrip.extremumValue = 1;
        rearForwardCurveGrip.asymptoteSlip = 0.8f;
        rearForwardCurveGrip.asymptoteValue = 0.5f;

        rearSideCurveGrip.extremumSlip = 0.2f;
        rearSideCurveGrip.extremumValue = 1;
        rearSideCurveGrip.asymptoteSlip = 0.5f;
        rearSideCurveGrip.asymptoteValue = 0.75f;

        // Stiffness scales each curve and is the only grip value that differs between axles.
        frontForwardCurveGrip.stiffness = frontForwardGrip;
        frontSideCurveGrip.stiffness = frontSideGrip;
        rearForwardCurveGrip.stiffness = rearForwardGrip;
        rearSideCurveGrip.stiffness = rearSideGrip;

        // Set new friction curves on wheels
        frontLeftWheel.forwardFriction = frontForwardCurveGrip;
        frontLeftWheel.sidewaysFriction = frontSideCurveGrip;
        frontRightWheel.forwardFriction = frontForwardCurveGrip;
        frontRightWheel.sidewaysFriction = frontSideCurveGrip;
        rearLeftWheel.forwardFriction = rearForwardCurveGrip;
        rearLeftWheel.sidewaysFriction = rearSideCurveGrip;
        rearRightWheel.forwardFriction = rearForwardCurveGrip;
        rearRightWheel.sidewaysFriction = rearSideCurveGrip;
    }


    void Update()
    {


        // Runs every frame with no guard, so target must be assigned before the first Update.
        NavigateTowardsWaypoint();

        if (playerRigidbody != null)
        {
            // Converts metres per second to MPH with 2.237; 30 m/s shows as "67 MPH".
            speed = playerRigidbody.velocity.magnitude * 2.237f;
        }

        if (mphText != null)
        {
            mphText.text = speed.ToString("F0") + " MPH";
        }
    }

    void FixedUpdate()
    {

        // Normal wheel torque calculations
        rearLeftWheel.motorTorque = engineTorque * verticalInput * 10;
        rearRightWheel.motorTorque = engineTorque * verticalInput * 10;



        // Setting speed variable
        speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;

        // Rotating front wheels around to steer vehicle
        frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
        frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;



        // Adding downforce to press the car down toward the ground
        ApplyDownForce();
    }

    void ApplyDownForce()
    {

        // Force grows with the square of speed: downForce 2 at 20 m/s gives 800.
        force = downForce * playerRigidbody.velocity.sqrMagnitude;

        playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
    }


    void NavigateTowardsWaypoint()
    {
        // Moves the target to the car's own height before converting it into local space, so only
        // the horizontal bearing counts.
        RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x, transform.position.y, target.position.z));


        // Sideways offset divided by distance, in -1 to 1; a target 10 ahead and 10 right gives
        // about 0.707.
        horizontalInput = (RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude);

        // For a very sharp bearing outside a FollowIn zone, adds a backward force; at deltaTime
        // 0.016 it is 300000 × 0.016 = 4800.
        if (Mathf.Abs(horizontalInput) > 0.9f && FollowIn == false)
        {
            verticalInput = 1;
            GetComponent<Rigidbody>().AddForce(transform.forward * Time.deltaTime * -fakebrake * verticalInput);
        }

        if (speed < 15)
        {
            verticalInput = 1;
        }

        if (speed > 999)
        {
            verticalInput = 0;
        }


        // The two blocks below always end by setting verticalInput, which replaces the values
        // above. It ends at 0 when horizontalInput is beyond 0.8 either way, and at 1 otherwise.
        if (horizontalInput > 0.8f)
        {
            maxsteer1 = true;
            // Every branch sets downForce to 2, so the inspector value lasts only until the first
            // Update.
            downForce = 2;
            verticalInput = 0;
        }
        else
        {
            downForce = 2;
            maxsteer1 = false;
            verticalInput = 1;
        }


        if (horizontalInput < -0.8f)
        {
            maxsteer2 = true;
            downForce = 2;
            verticalInput = 0;

        }
        else
        {
            downForce = 2;
            maxsteer2 = false;
            verticalInput = maxsteer1 ? 0 : 1;

        }

        // Clears Brake once speed falls below cornerspeed.
        if (Brake && speed < cornerspeed)
        {
            Brake = false;

        }





        if (brakeInput)
        {
            if (FollowIn == false)
            {
                // In a "Brake" zone outside FollowIn, a car above cornerspeed gets input -0.5 and
                // a backward force of 2400 at deltaTime 0.016.
                if (speed > cornerspeed)
                {
                    verticalInput = -0.5f;
                    GetComponent<Rigidbody>().AddForce(transform.forward * Time.deltaTime * fakebrake * verticalInput);
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        // brakeInput stays set until the car leaves any trigger.
        if (other.GetComponent<Collider>().tag == "Brake")
        {
            brakeInput = true;
        }

    }

    void OnTriggerExit(Collider other)
    {

        // Runs when leaving any trigger, whatever its tag, and clears all zone effects at once.
        cornerspeed = recover;
        brakeInput = false;
        FollowIn = false;

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "FollowIn")
        {
            // In a FollowIn zone, the corner speed becomes crash and zone braking is turned off.
            // The zero throttle lasts only until the next NavigateTowardsWaypoint call.
            cornerspeed = crash;
            brakeInput = false;
            FollowIn = true;
            verticalInput = 0;
        }

    }

}
