/*
 * Drives a computer-controlled car. Start tunes the four wheel colliders and reads the damage
 * setting. Each frame, Update sets engine power from the rolling-start, finishing and damage
 * rules, steers toward target, and starts a short timed reverse when the car stays slow.
 * FixedUpdate turns verticalInput and horizontalInput into wheel torque, steer angle and
 * downforce. Trigger and collision callbacks change shared state (FollowIn, drag, engineTorque,
 * carhealth) that the next Update or FixedUpdate reads. Update rewrites engineTorque from
 * originalpower, rollingpower and carhealth every frame, so tune those fields rather than
 * engineTorque.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

// Make sure all Vehicles have a Rigidbody Component otherwise the centre of mass won't work
[RequireComponent(typeof (Rigidbody))]
public class AiCarControllerDemolition : MonoBehaviour
{
    // You need to drag and drop all four wheel colliders into the corrisponding fields
    [Header("Current Vehicle Wheel Colliders")]
    [Space(10)]
    public WheelCollider frontLeftWheel;
    public WheelCollider frontRightWheel;
    public WheelCollider rearLeftWheel;
    public WheelCollider rearRightWheel;

    /// <summary>
    /// Last downforce magnitude from ApplyDownForce; nothing else reads it.
    /// </summary>
    float force;

    public float speed;

    public float crash;

    /// <summary>
    /// Per-wheel factors that FixedUpdate multiplies by verticalInput while Brake is set; the rear
    /// two are also multiplied by 4.
    /// </summary>
    public float frontleftbrake = 300;
    public float frontrightbrake = 300;
    public float rearleftbrake = 300;
    public float rearrightbrake = 300;

    /// <summary>
    /// Copy of cornerspeed taken in Start, written back to cornerspeed on every trigger exit.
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
    [Tooltip("Power of the Vehicle Engine")]
    [Space(10)]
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
    /// <summary>
    /// While FollowIn is set, this becomes verticalInput in the braking branch; entering a FollowIn
    /// trigger also adds it to engineTorque.
    /// </summary>
    public float push;

    public float suspTarget = 0.5f;

    public float frontForwardGrip = 2.0f;
    public float frontSideGrip = 1.5f;
    public float rearForwardGrip = 2.0f;
    public float rearSideGrip = 1.65f;

    /// <summary>
    /// maxsteer1 is true when the target lies to the right (horizontalInput &gt; 0) and selects
    /// ReverseLeft; maxsteer2 covers the other side and selects ReverseRight.
    /// </summary>
    public bool maxsteer1;
    public bool maxsteer2;
    public bool handbrakeR;
    public bool handbrakeL;

    public float downForce = 3f;

    public float cornerspeed = 30f;

    /// <summary>
    /// Seconds spent below speed 3; Update compares it with randomtime to decide when to reverse.
    /// </summary>
    public float stucktime = 3f;

    public float carefulspeed = 15f;

    public bool Reverseie;

    bool reversing;

    public bool Brake;

    public bool FollowIn;

    public bool Navigate;

    /// <summary>
    /// Base engine power that Start, Update and OnTriggerExit copy into engineTorque.
    /// </summary>
    public float originalpower;

    public bool finished;

    /// <summary>
    /// Drawn once in Start from 0.75 to 10 seconds, so each car waits a different time before
    /// reversing.
    /// </summary>
    public float randomtime;

    [Space(10)]
    public Vector3 RelativeWaypointPosition;

    public Transform target;

    public bool damage;

    /// <summary>
    /// Thresholds checked in this order against carhealth; each later check that passes overrides
    /// the one before, so ascending values give falling power.
    /// </summary>
    public int damagelevel1;
    public int damagelevel2;
    public int damagelevel3;
    public int damagelevel4;

    /// <summary>
    /// Sum of impact speeds from OnCollisionEnter while damage is on.
    /// </summary>
    public float carhealth;

    public bool rollingstart;

    public float rollingpower = 50f;

    public float damagenumber;

    void Start()
    {
        randomtime = Random.Range(0.75f, 10f);

        // Reads the stored "damage" setting, falling back to the current field value. 1 turns
        // damage on, 2 turns it off, and any other value leaves the inspector setting unchanged.
        damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);

        if (damagenumber == 1)
        {
            damage = true;
        }

        if (damagenumber == 2)
        {
            damage = false;
        }


        // Replaces the inspector engineTorque with originalpower.
        engineTorque = originalpower;

        // Saved so OnTriggerExit can restore cornerspeed.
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

        // Stiffness scales the whole curve; this is the only per-axle grip value, and the slip
        // shape is the same front and rear.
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

    /// <summary>
    /// Backs up while steering left for 0.5 s, then waits 0.25 s before resuming. Clearing Navigate
    /// stops NavigateTowardsWaypoint from overwriting these inputs, and the tracker component stays
    /// disabled until the end.
    /// </summary>
    IEnumerator ReverseLeft()
    {
        Reverseie = true;
        reversing = true;
        GetComponent<WaypointProgressTrackerBanger>().enabled = false;
        Navigate = false;
        verticalInput = -4;
        horizontalInput = -1;
        yield return new WaitForSeconds(0.5f);
        Reverseie = false;
        yield return new WaitForSeconds(0.25f);
        GetComponent<WaypointProgressTrackerBanger>().enabled = true;
        // Reset here so the stuck timer starts again only after recovery.
        stucktime = 0;
        Navigate = true;
        reversing = false;
    }

    /// <summary>
    /// Same sequence as ReverseLeft, but with the steering reversed.
    /// </summary>
    IEnumerator ReverseRight()
    {
        Reverseie = true;
        reversing = true;
        GetComponent<WaypointProgressTrackerBanger>().enabled = false;
        Navigate = false;
        verticalInput = -4;
        horizontalInput = 1;
        yield return new WaitForSeconds(0.5f);
        Reverseie = false;
        yield return new WaitForSeconds(0.25f);
        GetComponent<WaypointProgressTrackerBanger>().enabled = true;
        stucktime = 0;
        Navigate = true;
        reversing = false;
    }


    void Update()
    {

        // The damage checks below run later in this method, so they override rollingpower.
        if (rollingstart == true)
        {
            engineTorque = rollingpower;
        }

        // 300 is a fixed limit that is separate from the damagelevel fields.
        if (rollingstart == false && carhealth < 300 && !finished)
        {
            engineTorque = originalpower;
        }

        // After finishing, the car coasts with a gentle reverse input and softer steering until
        // speed drops to 2.
        if (finished && speed > 2)
        {
            verticalInput = -.5f;
            steeringSensitivity = 10;

        }

        if (speed < 2 && finished)
        {
            engineTorque = 0;
            // Zeroing originalpower as well keeps later restores, such as OnTriggerExit, from
            // giving power back.
            originalpower = 0;
        }

        // Example with levels 100, 150, 200 and 250 and carhealth 160: torque becomes 125, then
        // 100, and the last two checks fail, so 100 remains.
        if (carhealth > damagelevel1 && !finished)
        {
            engineTorque = 125;
        }

        if (carhealth > damagelevel2 && !finished)
        {
            engineTorque = 100;
        }

        if (carhealth > damagelevel3 && !finished)
        {
            engineTorque = 75;
        }

        if (carhealth > damagelevel4 && !finished)
        {
            // The car loses power and stops steering itself, since NavigateTowardsWaypoint no
            // longer runs.
            engineTorque = 0;
            Navigate = false;
        }

        if (Navigate)
        {
            NavigateTowardsWaypoint();
        }

        // speed here is whatever Update or FixedUpdate wrote last.
        if (speed < 3)
        {
            stucktime += Time.deltaTime;
        }
        else
        {
            stucktime = 0;
        }



        // Recovery is blocked for the first 9 seconds after the level loads. After that, maxsteer1
        // or maxsteer2 picks which way to back out.
        if (stucktime > randomtime && Time.timeSinceLevelLoad > 9 && maxsteer1 == true && !finished && !reversing)
        {
            StartCoroutine(ReverseLeft());
        }

        if (stucktime > randomtime && Time.timeSinceLevelLoad > 9 && maxsteer2 == true && !finished && !reversing)


            StartCoroutine(ReverseRight());

        if (playerRigidbody != null)
        {
            // Converts metres per second to MPH with 2.237; for example, 20 m/s gives 44.74, which
            // the readout shows as "45 MPH".
            speed = playerRigidbody.velocity.magnitude * 2.237f;
        }

        if (mphText != null)
        {
            mphText.text = speed.ToString("F0") + " MPH";
        }
    }

    void FixedUpdate()
    {

        // Sets Brake for a sharp steering input (magnitude over 0.75) above speed 50.
        if ((horizontalInput > 0.75 && speed > 50) || (horizontalInput < -0.75 && speed > 50))
        {
            Brake = true;
        }
        else
        {
            Brake = false;
        }

        if (Brake)
        {
            if (!FollowIn)
            {
                verticalInput = -1;
            }
            if (FollowIn)
            {
                verticalInput = push;
            }
            // brake wheel torque calculations
            frontRightWheel.motorTorque = frontrightbrake * verticalInput;
            frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
            rearLeftWheel.motorTorque = rearleftbrake * verticalInput * 4;
            rearRightWheel.motorTorque = rearrightbrake * verticalInput * 4;


        }
        else
        {
            frontRightWheel.motorTorque = 0;
            frontLeftWheel.motorTorque = 0;
            rearLeftWheel.motorTorque = 0;
            rearRightWheel.motorTorque = 0;
        }


        // Normal wheel torque calculations
        frontLeftWheel.motorTorque = engineTorque * verticalInput * 10;
        frontRightWheel.motorTorque = engineTorque * verticalInput * 10;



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

        // Force grows with the square of speed: downForce 3 at 20 m/s gives 1200, pushing along
        // the car's down axis at its origin.
        force = downForce * playerRigidbody.velocity.sqrMagnitude;

        playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
    }


    void NavigateTowardsWaypoint()
    {
        // Moves the target to the car's own height before converting it into local space, so slope
        // does not affect steering.
        RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x, transform.position.y, target.position.z));


        // Sideways offset divided by distance: a target 10 ahead and 10 right gives 10 / 14.14 ≈
        // 0.707, within -1 to 1. If the target is at the car's position the distance is 0 and the
        // result is NaN.
        horizontalInput = (RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude);

        // Only sets full throttle below 15; above that, verticalInput keeps its last value.
        if (speed < 15 && Reverseie == false && Navigate == true && !finished)
        {
            verticalInput = 1;
        }

        if (horizontalInput > 0)
        {
            maxsteer1 = true;
            maxsteer2 = false;
        }
        else
        {
            maxsteer2 = true;
            maxsteer1 = false;
        }
    }


    void OnTriggerStay(Collider other)
    {
        // Heavy drag slows the car while inside a "caution" zone; OnTriggerExit sets it back to
        // 0.01.
        if (other.GetComponent<Collider>().tag == "caution")
        {
            GetComponent<Rigidbody>().drag = 0.6f;
        }

        if (other.GetComponent<Collider>().tag == "startrace")
        {
            // The rolling start ends only if the car is still navigating when it reaches the start
            // trigger.
            if (Navigate == true)
            {
                rollingstart = false;
            }
        }



    }

    void OnTriggerExit(Collider other)
    {

        // Runs when leaving any trigger, whatever its tag, and resets the zone effects.
        cornerspeed = recover;
        FollowIn = false;
        GetComponent<Rigidbody>().drag = 0.01f;
        engineTorque = originalpower;

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "FollowIn")
        {
            FollowIn = true;
            // push raises power once on entry; OnTriggerExit resets engineTorque to originalpower.
            engineTorque = (engineTorque + push);

        }

    }

    void OnCollisionEnter(Collision otherCollider)
    {
        if (damage == true)
        {
            // A hit at a relative speed of 12 adds 12 to carhealth.
            carhealth = carhealth + otherCollider.relativeVelocity.magnitude;
        }

    }

}
