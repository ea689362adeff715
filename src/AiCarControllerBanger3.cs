/*
 * Drives an AI car toward a target Transform. Start tunes wheels, suspension and the center of
 * mass once. Each frame, Update reloads engineTorque, steers toward the target and picks throttle
 * or brake. FixedUpdate applies rear drive, steering and downforce. Braking is cancelled by
 * comparing speed with cornerspeed directly, and carhealth uses wider thresholds. Triggers set
 * brake requests, caution throttle, rolling-start release and FollowIn state, while collisions
 * raise carhealth until navigation stops and the car slows in a left turn.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerBanger3 : MonoBehaviour
{
    [Space(10)]
    [Header("Current Vehicle Wheel Colliders")]
    public WheelCollider frontLeftWheel;
    public WheelCollider frontRightWheel;
    public WheelCollider rearLeftWheel;
    public WheelCollider rearRightWheel;

    float force;
    /// <summary>
    /// Signed forward speed in mph from FixedUpdate, replaced by the unsigned magnitude in Update
    /// while Navigate is true.
    /// </summary>
    public float speed;

    [Space(10)]
    [Tooltip("Power of the Vehicle Engine")]
    [Header("Car Performance Settings")]
    public float engineTorque = 600.0f;
    /// <summary>
    /// Holds the inspector cornerspeed from Start; every hard turn ends by restoring it.
    /// </summary>
    float savecornerspeed;
    public float frontleftbrake = 300f;
    public float frontrightbrake = 300f;
    public float rearleftbrake = 300f;
    public float rearrightbrake = 300f;
    /// <summary>
    /// A small factor chosen from carhealth. It drives all four wheels while braking in a FollowIn
    /// zone, and it is added to engineTorque on entry.
    /// </summary>
    public float push;
    /// <summary>
    /// Accumulates impact speed from collisions; higher means more damage.
    /// </summary>
    public float carhealth;
    public float crash;
    /// <summary>
    /// Start value of cornerspeed, restored on any trigger exit.
    /// </summary>
    float recover;

    [Tooltip("Input sensitivity for the sharpness of the steering")]
    public float steeringSensitivity = 20f;
    [Tooltip("Increase for longer suspension, vehicle will ride higher")]
    public float frontSuspHeight = 0.3f;
    public float rearSuspHeight = 0.3f;
    [Tooltip("Raise this value to tighten the suspension, " +
        "Lower the value to loosen the suspension")]
    public float suspSpring = 35000;
    [Tooltip("Raise this value to quicken the suspension response")]
    public float suspDamping = 1200;
    public float suspTarget = 0.5f;

    public float frontForwardGrip = 2.0f;
    public float frontSideGrip = 1.5f;
    public float rearForwardGrip = 2.0f;
    public float rearSideGrip = 1.65f;

    public Text mphText;
    public float fakebrake = 300000f;
    public float downForce = 3f;
    public float cornerspeed = 30f;
    public float recoveryspeed = 10f;

    Rigidbody playerRigidbody;
    Transform thisTransform;
    public Transform centerOfMassTransform;

    public float verticalInput;
    public float horizontalInput;
    public bool brakeInput;
    public bool maxsteer1;
    public bool maxsteer2;
    /// <summary>
    /// Becomes engineTorque every frame once rollingstart is false.
    /// </summary>
    public float originalpower;
    public bool rollingstart;
    public float rollingpower = 50f;

    [Space(10)]
    public Vector3 RelativeWaypointPosition;
    public Transform target;
    public bool Navigate;
    public bool FollowIn;
    /// <summary>
    /// Not read by the methods below.
    /// </summary>
    public float pressure = 1f;
       

    void Start()
    {
        savecornerspeed = cornerspeed;
        recover = cornerspeed;
        // A static setting that applies scene-wide.
        Physics.defaultSolverIterations = 24;

        thisTransform = transform;
        playerRigidbody = GetComponent<Rigidbody>();

        if (centerOfMassTransform != null)
        {
            // The local position becomes the center of mass, so the marker must sit directly under
            // the car.
            playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
        }
        else if (centerOfMassTransform == null)
        {
            Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
        }

        frontLeftWheel.suspensionDistance = frontSuspHeight;
        frontRightWheel.suspensionDistance = frontSuspHeight;
        rearLeftWheel.suspensionDistance = rearSuspHeight;
        rearRightWheel.suspensionDistance = rearSuspHeight;

        JointSpring customSpring = new JointSpring();
        customSpring.damper = suspDamping;
        customSpring.spring = suspSpring;
        customSpring.targetPosition = suspTarget;

        frontLeftWheel.suspensionSpring = customSpring;
        frontRightWheel.suspensionSpring = customSpring;
        rearLeftWheel.suspensionSpring = customSpring;
        rearRightWheel.suspensionSpring = customSpring;

        // Front wheels get frLe and fsLe and rear wheels get rfLe and rsLe. The pairs share slip
        // shapes and differ only by the grip stiffness below.
        WheelFrictionCurve frLe = new WheelFrictionCurve();
        WheelFrictionCurve fsLe = new WheelFrictionCurve();
        WheelFrictionCurve rfLe = new WheelFrictionCurve();
        WheelFrictionCurve rsLe = new WheelFrictionCurve();

        frLe.extremumSlip = 0.4f;
        frLe.extremumValue = 1.0f;
        frLe.asymptoteSlip = 0.8f;
        frLe.asymptoteValue = 0.5f;

        fsLe.extremumSlip = 0.2f;
        fsLe.extremumValue = 1.0f;
        fsLe.asymptoteSlip = 0.5f;
        fsLe.asymptoteValue = 0.75f;

        rfLe.extremumSlip = 0.4f;
        rfLe.extremumValue = 1.0f;
        rfLe.asymptoteSlip = 0.8f;
        rfLe.asymptoteValue = 0.5f;

        rsLe.extremumSlip = 0.2f;
        rsLe.extremumValue = 1.0f;
        rsLe.asymptoteSlip = 0.5f;
        rsLe.asymptoteValue = 0.75f;

        frLe.stiffness = frontForwardGrip;
        fsLe.stiffness = frontSideGrip;
        rfLe.stiffness = rearForwardGrip;
        rsLe.stiffness = rearSideGrip;

        frontLeftWheel.forwardFriction = frLe;
        frontLeftWheel.sidewaysFriction = fsLe;
        frontRightWheel.forwardFriction = frLe;
        frontRightWheel.sidewaysFriction = fsLe;
        rearLeftWheel.forwardFriction = rfLe;
        rearLeftWheel.sidewaysFriction = rsLe;
        rearRightWheel.forwardFriction = rfLe;
        rearRightWheel.sidewaysFriction = rsLe;
    }

    void Update()
    {
        // Between them, these two tests cover every case, so engineTorque is rewritten every frame
        // and the push added on entering a FollowIn trigger lasts only until the next Update.
        if (rollingstart == true)
        {
            engineTorque = rollingpower;
        }

        if (rollingstart == false)
        {
            engineTorque = originalpower;
        }

        if (Navigate == true)
        {
            NavigateTowardsWaypoint();
            
            if (playerRigidbody != null)
            {
                // This overwrites the signed forward speed with the magnitude; 2.237 converts m/s
                // to mph.
                speed = playerRigidbody.velocity.magnitude * 2.237f;
            }

            if (mphText != null)
            {
                mphText.text = speed.ToString("F0") + " MPH";
            }
        }

        // This runs after navigation in the same call, so retirement takes effect at once.
        if (Navigate == false)
        {
            // Both components must be present on this object, because there is no null check.
            GetComponent<RespawnaidragforceBanger>().enabled = false;
            GetComponent<WaypointProgressTrackerBanger>().enabled = false;

            horizontalInput = -0.25f;
            GetComponent<Rigidbody>().drag = 0.6f;
            cornerspeed = 0f;

            // Above 5 mph, FixedUpdate turns 50 × -0.3 × 10 into -150 on each rear wheel, slowing
            // the car. Below 1 mph the drive stops, and between the two the last values remain.
            if (speed > 5f)
            {
                engineTorque = 50f;
                verticalInput = -0.3f;
                frontRightWheel.motorTorque = 0;
                frontLeftWheel.motorTorque = 0;
                rearRightWheel.motorTorque = 0;
                rearLeftWheel.motorTorque = 0;
            }

            if (speed < 1f)
            {
                engineTorque = 0;
                verticalInput = 0f;
                frontRightWheel.motorTorque = 0;
                frontLeftWheel.motorTorque = 0;
                rearRightWheel.motorTorque = 0;
                rearLeftWheel.motorTorque = 0;
            }
        }
    }

    void FixedUpdate()
    {
        // Runs every physics step, replacing whatever rear torque Update set, braking values
        // included.
        rearLeftWheel.motorTorque = (engineTorque * verticalInput) * 10;
        rearRightWheel.motorTorque = (engineTorque * verticalInput) * 10;

        speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;

        // A horizontalInput of -0.25 after retirement gives -5 degrees with the default
        // sensitivity.
        frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
        frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;

        ApplyDownForce();
    }

    void ApplyDownForce()
    {
        // Force rises with the square of speed: 3 × (20 m/s)² = 1200 N downward at the transform
        // origin.
        force = downForce * playerRigidbody.velocity.sqrMagnitude;
        playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
    }

    void NavigateTowardsWaypoint()
    {
        // The target is flattened to the car's height; x over magnitude is the sine of the
        // bearing, so 10 m ahead and 10 m left gives about -0.71.
        RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x, transform.position.y, target.position.z));

        horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
             

        if (Mathf.Abs(horizontalInput) > 0.9f && FollowIn == false)
        {
            verticalInput = 1f;
        }

        // The highest threshold passed wins: carhealth 2700 gives 0.5, 3200 gives 0.1, and 50 or
        // less keeps the previous value.
        if (carhealth > 50f)
        {
            push = 0.1f;
        }

        if (carhealth > 1000f)
        {
            push = 0.2f;
        }

        if (carhealth > 2000f)
        {
            push   = 0.3f;
        }

        if (carhealth > 2500f)
        {
            push = 0.5f;
        }

        if (carhealth > 3000f)
        {
            push = 0.1f;
        }

        if (carhealth > 3600f)
        {
            Navigate = false;
        }

        // This applies inside FollowIn zones too, though the turn tests below can zero it again.
        if (speed < 15f)
        {
            verticalInput = 1f;
        }

        if (speed > 999f)
        {
            verticalInput = 0f;
        }

        // Past 0.5 (about 30 degrees) either way, the car coasts and cornerspeed drops to
        // recoveryspeed.
        if (horizontalInput > 0.5f)
        {
            maxsteer1 = true;
            cornerspeed = recoveryspeed;
            verticalInput = -0f;
        }
        else
        {
            maxsteer1 = false;
        }

        if (horizontalInput < -0.5f)
        {
            maxsteer2 = true;
            cornerspeed = recoveryspeed;
            verticalInput = -0f;
        }
        else
        {
            maxsteer2 = false;
        }

        // horizontalInput cannot be above 0.5 and below -0.5 at once, so one of these holds after
        // any hard turn and cornerspeed leaves at savecornerspeed. With no hard turn, it keeps its
        // previous value.
        if (maxsteer1 == true && maxsteer2 == false)
        {
            cornerspeed = savecornerspeed;
        }

        if (maxsteer1 == false && maxsteer2 == true)
        {
            cornerspeed = savecornerspeed;
        }

        // A brake request drops once speed falls below cornerspeed; at an exactly equal speed it
        // is kept.
        if (brakeInput == true && speed < cornerspeed)
        {
            brakeInput = false;
        }

        if (brakeInput == true && speed > cornerspeed)
        {
            brakeInput = true;
        }

        // Braking uses motorTorque: -1 drives each wheel backward by its brake value, while in a
        // FollowIn zone push gives mild forward drive, e.g. 300 × 0.2 = 60.
        if (brakeInput == true)
        {
            if (FollowIn == false)
            {
                verticalInput = -1f;
            }

            if (FollowIn == true)
            {
                verticalInput = push;
            }

            // The rear values last only until FixedUpdate recomputes them from engineTorque.
            frontRightWheel.motorTorque = frontrightbrake * verticalInput;
            frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
            rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
            rearRightWheel.motorTorque = rearrightbrake * verticalInput;
        }

        // The front wheels roll freely; the rear wheels get the same drive formula as FixedUpdate.
        if (brakeInput == false)
        {
            verticalInput = verticalInput;

            frontRightWheel.motorTorque = 0;
            frontLeftWheel.motorTorque = 0;
            rearLeftWheel.motorTorque = (engineTorque * verticalInput) * 10;
            rearRightWheel.motorTorque = (engineTorque * verticalInput) * 10;
        }
    }

    void OnTriggerStay(Collider other)
    {
        // This is renewed every step during the overlap, even inside a FollowIn zone.
        if (other.GetComponent<Collider>().tag == "Brake")
        {
            brakeInput = true;
        }

        // The drag stays at 0.6 until any trigger exit sets 0.01.
        if (other.GetComponent<Collider>().tag == "caution")
        {
            verticalInput = 1f;
            GetComponent<Rigidbody>().drag = 0.6f;
        }
    }

    void OnTriggerExit(Collider other)
    {
        // This fires for every tag. engineTorque is left to Update, which reloads it each frame.
        cornerspeed = recover;
        GetComponent<Rigidbody>().drag = 0.01f;
        verticalInput = verticalInput;
    }

    void OnTriggerEnter(Collider other)
    {

        // Entering any trigger not tagged FollowIn clears FollowIn, a startrace trigger included.
        if (other.GetComponent<Collider>().tag == "FollowIn")
        {
            FollowIn = true;
            engineTorque = engineTorque + push;
        }
        else
        {
            FollowIn = false;
        }

        // Once this clears rollingstart, Update switches engineTorque to originalpower on the next
        // frame.
        if (other.GetComponent<Collider>().tag == "startrace" && Navigate == true)
        {
            rollingstart = false;
        }
    }

    void OnCollisionEnter(Collision otherCollider)
    {

        // Impact speeds in m/s add up: hits at 20 and 35 raise carhealth by 55.
        carhealth = carhealth + otherCollider.relativeVelocity.magnitude;

    }


}
