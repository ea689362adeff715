/*
 * Drives an AI car with WheelCollider physics toward a waypoint Transform and reacts to tagged
 * trigger zones along the track. Start caches the Rigidbody and centre of mass and saves
 * cornerspeed so OnTriggerExit can restore it. Update steers toward target while Navigate is set.
 * When Navigate is cleared, Update disables the helper components and coasts the car down with a
 * fixed slight steer. Trigger callbacks set Brake, brakeInput and FollowIn, which
 * NavigateTowardsWaypoint and FixedUpdate read to turn the inputs into motor torque, steer angle
 * and downforce.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]

public class AiCarControllerBangerLessParameters : MonoBehaviour
{

	[Space(10)]
	[Header("Current Vehicle Wheel Colliders")]

	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;

	[Tooltip("Power of the Vehicle Engine")]
	[Space(10)]
	[Header("Car Performance Settings")]
	public float engineTorque = 600.0f;
	public float brakingPower = 300;
	[Tooltip("Input sensitivity for the sharpness of the steering")]
	public float steeringSensitivity = 20f;
	[Tooltip("Increase for longer suspension, vehicle will ride higher")]
	public float frontSuspHeight = 0.3f;
	public float rearSuspHeight = 0.3f;
	[Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
	public float suspSpring = 35000f;
	[Tooltip("Raise this value to quicken the suspension response")]
	public float suspDamping = 1200f;
	public float suspTarget = 0.5f;

	public float frontForwardGrip = 2f;
	public float frontSideGrip = 1.5f;

	public float rearForwardGrip = 2f;
	public float rearSideGrip = 1.65f;

	public float frontleftbrake = 300f;
	public float frontrightbrake = 300f;
	public float rearleftbrake = 300f;
	public float rearrightbrake = 300f;
	public float downForce = 3f;
	private float force;
	public float speed;
	public float crash;
	/// <summary>
	/// Copy of cornerspeed taken in Start; OnTriggerExit writes it back after Update has zeroed
	/// cornerspeed.
	/// </summary>
	private float recover;
	public float cornerspeed = 30;
	public Text mphText;
	private Rigidbody playerRigidbody;
	private Transform thisTransform;
	public Transform centerOfMassTransform;
	public float verticalInput;
	public float horizontalInput;
	public bool brakeInput;
	public bool maxsteer1;
	public bool maxsteer2;

	[Space(10)]
	public Vector3 RelativeWaypointPosition;
	public Transform target;
	public bool Brake;
	public bool FollowIn;
	public bool Navigate;
	/// <summary>
	/// Used as the throttle while FollowIn is set, and added to engineTorque once on each FollowIn
	/// trigger entry.
	/// </summary>
	public float push;
	public float originalpower;
	public bool rollingstart;
	public float pressure = 1;
	public float rollingpower = 50;

	void Start()
	{
		recover = cornerspeed;

		Physics.defaultSolverIterations = 24;

		thisTransform = transform;
		playerRigidbody = GetComponent<Rigidbody>();
		if (centerOfMassTransform != null)
		{
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
		}
		else if (centerOfMassTransform == null)
		{
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
		}
	}

	void Update()
	{

		if (rollingstart == true)

		{


			// While rollingstart is set, this overrides engineTorque every frame; it ends when the
			// car stays in a startrace trigger with Navigate set.
			engineTorque = rollingpower;

		}

			if (Navigate == true)
		{
			NavigateTowardsWaypoint();
		}

			
        

        if (playerRigidbody != null)
        {
            // Multiplying by 2.237 converts metres per second to miles per hour; FixedUpdate
            // overwrites speed with the signed forward component.
            speed = playerRigidbody.velocity.magnitude * 2.237f;
        }

		if (mphText != null)
		{
			mphText.text = speed.ToString("F0") + " MPH";
		}

        if (Navigate == false)
        {
            GetComponent<RespawnaidragforceBanger>().enabled = false;
            GetComponent<WaypointProgressTrackerBanger>().enabled = false;

            // Idle behaviour: steering is pinned so steer angle is steeringSensitivity times
            // -0.25, which is -5 degrees with the default 20.
            horizontalInput = -0.25f;
			GetComponent<Rigidbody>().drag = 0.6f;
            cornerspeed = 0;
		
			// Both speed branches clear the torque the same way; between 1 and 5 mph neither runs,
			// but FixedUpdate still multiplies by the zeroed engineTorque.
			if (speed > 5)
			{
				engineTorque = 0f;
				verticalInput = -0f;

				frontRightWheel.motorTorque = 0;
				frontLeftWheel.motorTorque = 0;
				rearRightWheel.motorTorque = 0;
				rearLeftWheel.motorTorque = 0;
			}
			if (speed < 1)
			{
				engineTorque = 0;
				verticalInput = 0;
				frontRightWheel.motorTorque = 0;
				frontLeftWheel.motorTorque = 0;
				rearRightWheel.motorTorque = 0;
				rearLeftWheel.motorTorque = 0;

            }
        }

	}

	void FixedUpdate()
	{
		if (Brake == true)
		{
			if (FollowIn == false)
			{
				verticalInput = -1;
			}
			if (FollowIn == true)
			{
				verticalInput = push;
			}

			frontRightWheel.motorTorque = frontrightbrake * verticalInput;
			frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
			rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
			rearRightWheel.motorTorque = rearrightbrake * verticalInput;
		}
		else
		{
			verticalInput = verticalInput;
			frontRightWheel.motorTorque = 0;
			frontLeftWheel.motorTorque = 0;
			rearLeftWheel.motorTorque = 0;
			rearRightWheel.motorTorque = 0;
		}



		// Front-wheel drive: with 600 torque and full throttle, each front wheel gets 600 * 1 * 10
		// = 6000.
		frontLeftWheel.motorTorque = engineTorque * verticalInput * 10;
		frontRightWheel.motorTorque = engineTorque * verticalInput * 10;
		speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;

		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;    //These wheels turn based on input
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;

		ApplyDownForce();

	}

	void ApplyDownForce()
	{
		// Downforce grows with the square of speed, for example 3 * (20 m/s)² = 1200, pushed
		// straight down through the car's position.
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);    //apply downforce from center of car
	}
	void NavigateTowardsWaypoint()
	{
		// The target is flattened to the car's height before the world-to-local conversion, so
		// hills do not affect steering.
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x, transform.position.y, target.position.z));

		// Sine of the heading error, from -1 to 1; a target 10 units right and 10 ahead gives 10 /
		// 14.14 ≈ 0.71.
		horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;

		if (Mathf.Abs(horizontalInput) > 0.9f && FollowIn == false)
		{
			verticalInput = 1;
		}

		// Below 15 mph full throttle is forced, which overrides the 0.3 corner throttle set just
		// below it in this call.
		if (speed < 15)
		{

			verticalInput = 1;
		}
		if (speed > 999)

		{
			verticalInput = 0;


		}


		if (horizontalInput > .7f && speed > 15)
		{
			maxsteer1 = true;
			verticalInput = 0.3f;
			// Every path in both branches sets downForce to 2, so after the first navigation call
			// the inspector value no longer applies.
			downForce = 2;
		}
		else
		{
			downForce = 2;
			verticalInput = verticalInput;
			maxsteer1 = false;
		}
		if (horizontalInput < -.7f && speed > 15)
		{
			maxsteer2 = true;
			verticalInput = 0.3f;
			downForce = 2;
		}
		else
		{
			downForce = 2;
			verticalInput = verticalInput;
			maxsteer2 = false;
		}

		// Brake is released below cornerspeed and engaged above it; a speed exactly equal to
		// cornerspeed leaves it as it was.
		if (brakeInput == true && speed < cornerspeed)
		{
			Brake = false;
		}

		if (brakeInput == true && speed > cornerspeed)
		{
			Brake = true;

		}
	}

	void OnTriggerStay(Collider other) 
	
	
		{

		if (other.GetComponent<Collider>().tag == "Brake" && FollowIn == false)
		{


			brakeInput = true;

			Brake = true;
		}


		if (other.GetComponent<Collider>().tag == "caution")
		{

			verticalInput = 1;
			GetComponent<Rigidbody>().drag = 0.6f;
		}



		if (other.GetComponent<Collider>().tag == "startrace" && Navigate == true)
		{

			rollingstart = false;
		}

	}

	void OnTriggerExit(Collider other)
	{
		// Runs when leaving any trigger, whatever its tag, so all zone effects are undone
		// together.
		cornerspeed = recover;

		brakeInput = false;

		Brake = false;
		FollowIn = false;
		GetComponent<Rigidbody>().drag = 0.01f;
		verticalInput = verticalInput;
		engineTorque = originalpower;

	}

	void OnTriggerEnter(Collider other)
	{


		if (other.GetComponent<Collider>().tag == "FollowIn" && brakeInput == true)
		{
			FollowIn = true;
			// Each FollowIn entry while braking adds push again; the sum persists until the next
			// trigger exit resets it to originalpower.
			engineTorque = engineTorque + push;

		}


	}

}
