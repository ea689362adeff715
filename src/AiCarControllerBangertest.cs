/*
 * Runs an AI banger-race car: a WheelCollider controller that steers toward a waypoint and brakes
 * above a corner speed. It also tracks collision damage and backs out when stuck. Awake reads
 * saved progress from PlayerPrefs to set cornerspeed and labels, then configures suspension and
 * tyre friction. Update picks engine torque from rolling-start, damage, loon and finish states,
 * runs navigation, and starts a reverse coroutine when the car has been slow too long. FixedUpdate
 * converts the shared inputs and the Brake, FollowIn and brakeInput flags into torque and
 * steering. Trigger and collision callbacks feed those flags and carhealth.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]

public class AiCarControllerBangertest : MonoBehaviour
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
	public float cornerspeed = 30;
	public float stucktime = 3;
	public float carefulspeed = 15;
	public float rollingpower = 50;
	private float force;
	public float speed;
	public float crash;
	public Text mphText;
	private Rigidbody playerRigidbody;
	private Transform thisTransform;
	public Transform centerOfMassTransform;
	public float verticalInput;
	public float horizontalInput;
	public bool brakeInput;
	public bool maxsteer1;
	public bool maxsteer2;
	/// <summary>
	/// Guards AddTds so the saved counter is raised at most once per instance.
	/// </summary>
	public bool added = true;
	private string tdsKey = "tds";
	[Space(10)]
	public Vector3 RelativeWaypointPosition;
	public Transform target;
	public bool Reverseie;
	private bool reversing;
	public bool Brake;
	public bool FollowIn;
	public bool Navigate;
	public float push;
	public float originalpower;
	public bool finished;
    public bool damage;
    public int damagelevel1;
    public int damagelevel2;
    public int damagelevel3;
    public int damagelevel4;
    public bool rollingstart;
    public float brakepower = -0.75f;
    public bool bangers = true;
    public float carhealth;
    public float origsteer;
    public float damagenumber;
	public AudioSource bighit;
	/// <summary>
	/// Index into bighitloonSounds chosen at random for each hard hit.
	/// </summary>
	private int whichCue;
	public bool shouldbrake;
	public int racesstarted;
	public int raceswon;
	public float RWP;
	public bool morethan10races;
	public Text skill;
	public int topdogstarted;
	public float wf;
	public bool worldfinal;
	public float time;
	public float timeloon;
	public bool letdadwin;
	public bool survivebool;
	public float randomtime;
	public bool loon;
	public bool wallriding;
	public int damagecount;
	public int maxcrash;
	public AudioSource bighitloon;
	public AudioClip[] bighitloonSounds;
	public GameObject wheels;
	public float random;

	void Awake()
	{
		// Per-car engine torque between 100 and 150. It is restored after collisions, trigger
		// exits and wall riding, so cars differ in pace.
		random = Random.Range(100f, 150f);

		StartCoroutine(WheelCollidersOnOff());

		// Replaced by random at the end of Awake; Update sets rollingpower again every frame while
		// rollingstart is set.
		engineTorque = rollingpower;

		GetComponent<AudioController>().enabled = false;


		randomtime = Random.Range(0.75f, 10);

		


        wf = PlayerPrefs.GetInt("wf", 0);

		topdogstarted = PlayerPrefs.GetInt("tds", 0);

		raceswon = PlayerPrefs.GetInt("rw", 0);

		racesstarted = PlayerPrefs.GetInt("rs", 0);

        RWP = 100;

		if (wf == 1 || wf == 3)
		{
			worldfinal = true;
		}
		else
		{
			worldfinal = false;
		}

		if (letdadwin == false)
		{
			if (racesstarted == 0)
			{

				morethan10races = true;

			}


			// Any non-negative count, including 0, sets the flag, so the flag is set whenever
			// racesstarted is not negative.
			if (racesstarted > -1)

			{

				morethan10races = true;

			}



            // The tiers run from highest to lowest and each clears the flag, so only the first
            // match scales cornerspeed. With RWP fixed at 100, the 50 tier matches and cornerspeed
            // stays at 30.
            if (morethan10races == true  && RWP > 50 && worldfinal == false)
			{

				cornerspeed = cornerspeed;
				morethan10races = false;




			}
			if (morethan10races == true  && RWP > 40 && worldfinal == false)
			{

				cornerspeed = (cornerspeed / 100) * 90;
				morethan10races = false;



			}
			if (morethan10races == true  && RWP > 30 && worldfinal == false)
			{

				cornerspeed = (cornerspeed / 100) * 80;
				morethan10races = false;


			}

			if (morethan10races == true && RWP > 20 && worldfinal == false)
			{

				cornerspeed = (cornerspeed / 100) * 70;
				morethan10races = false;

			}
			if (morethan10races == true  && RWP > 10 && worldfinal == false)
			{

				cornerspeed = (cornerspeed / 100) * 60;
				morethan10races = false;

			}

			if (morethan10races == true  && RWP > -1 && worldfinal == false)
			{

				cornerspeed = (cornerspeed / 100) * 50;
				morethan10races = false;

			}

			// Needs at least one started race in the prefs; the counter coroutine runs only while
			// added is still true.
			if (RWP > 49 && racesstarted > 0 && worldfinal == false)
			{

                skill.text = "World Champ";

                if (added == true)
				{
					StartCoroutine(AddTds());
				}

			}
		}
		if (letdadwin == true)
		{

				skill.text = "Let Dad Win";

			
		}

		GetComponent<Rigidbody>().drag = 0.15f;
		origsteer = steeringSensitivity;
		// The stored value is read with the current field as default; 1 turns damage on, 2 turns
		// it off, and any other value leaves the inspector setting.
		damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
		if (damagenumber == 1) { damage = true; }
		if (damagenumber == 2) { damage = false; }
		engineTorque = random;
        
    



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

		frontLeftWheel.suspensionDistance = frontSuspHeight;
		frontRightWheel.suspensionDistance = frontSuspHeight;
		rearLeftWheel.suspensionDistance = rearSuspHeight;
		rearRightWheel.suspensionDistance = rearSuspHeight;

		// One spring is built once and copied to all four wheels, so the front and rear share
		// damper, rate and target.
		JointSpring spring;
		spring = new JointSpring();

		spring.damper = suspDamping;
		spring.spring = suspSpring;
		spring.targetPosition = suspTarget;

		frontLeftWheel.suspensionSpring = spring;
		frontRightWheel.suspensionSpring = spring;
		rearLeftWheel.suspensionSpring = spring;
		rearRightWheel.suspensionSpring = spring;

		WheelFrictionCurve forwardFriction;
		forwardFriction = new WheelFrictionCurve();
		WheelFrictionCurve sideFriction;
		sideFriction = new WheelFrictionCurve();

		// The front and rear curves share slip shape and differ only in stiffness, taken from the
		// front and rear grip fields.
		WheelFrictionCurve forwardFrictionpress;
		forwardFrictionpress = new WheelFrictionCurve();
		WheelFrictionCurve sideFrictionpress;
		sideFrictionpress = new WheelFrictionCurve();

		forwardFriction.extremumSlip = 0.4f;
		forwardFriction.extremumValue = 1.0f;
		forwardFriction.asymptoteSlip = 0.8f;
		forwardFriction.asymptoteValue = 0.5f;

		sideFriction.extremumSlip = 0.2f;
		sideFriction.extremumValue = 1.0f;
		sideFriction.asymptoteSlip = 0.5f;
		sideFriction.asymptoteValue = 0.75f;

		forwardFrictionpress.extremumSlip = 0.4f;
		forwardFrictionpress.extremumValue = 1.0f;
		forwardFrictionpress.asymptoteSlip = 0.8f;
		forwardFrictionpress.asymptoteValue = 0.5f;

		sideFrictionpress.extremumSlip = 0.2f;
		sideFrictionpress.extremumValue = 1.0f;
		sideFrictionpress.asymptoteSlip = 0.5f;
		sideFrictionpress.asymptoteValue = 0.75f;



		forwardFriction.stiffness = frontForwardGrip;
		sideFriction.stiffness = frontSideGrip;

		forwardFrictionpress.stiffness = rearForwardGrip;
		sideFrictionpress.stiffness = rearSideGrip;

		frontLeftWheel.forwardFriction = forwardFriction;
		frontLeftWheel.sidewaysFriction = sideFriction;

		frontRightWheel.forwardFriction = forwardFriction;
		frontRightWheel.sidewaysFriction = sideFriction;

		rearLeftWheel.forwardFriction = forwardFrictionpress;
		rearLeftWheel.sidewaysFriction = sideFrictionpress;

		rearRightWheel.forwardFriction = forwardFrictionpress;
		rearRightWheel.sidewaysFriction = sideFrictionpress;
	}

	private IEnumerator WheelCollidersOnOff()
	{
		// Keeps the wheels object inactive for the first 1.5 seconds after spawn.
		wheels.SetActive(false);
		yield return new WaitForSeconds(1.5f);
		wheels.SetActive(true);
	}

	private IEnumerator AddTds()
	{
		// The in-memory count rises at once, but it is saved to the same key Awake reads only
		// after 10.5 seconds.
		topdogstarted++;
		added = false;

		yield return new WaitForSeconds(10.5f);

			PlayerPrefs.SetInt(tdsKey, topdogstarted);
					PlayerPrefs.Save();
	}



	private IEnumerator ReverseLeft()
	{
		// Reverseie lasts 0.5 seconds, and the whole manoeuvre, tracked by reversing, lasts 0.75
		// seconds. Update will not start another reverse while reversing is set.
		Reverseie = true;
		reversing = true;
		GetComponent<WaypointProgressTrackerBanger>().enabled = false;
		Navigate = false;
		// Throttle beyond -1 scales the reverse torque: 125 * -4 * 10 = -5000 per front wheel.
		verticalInput = -4;
		horizontalInput = -1;
		yield return new WaitForSeconds(0.5f);
		Reverseie = false;
		yield return new WaitForSeconds(0.25f);
		GetComponent<WaypointProgressTrackerBanger>().enabled = true;
		// Zeroing stucktime at the end means a fresh stuck period must build up before the next
		// reverse.
		stucktime = 0;
		Navigate = true;
		reversing = false;
	}

	private IEnumerator ReverseRight()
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


		// In loon mode, riding the outer wall drops power to 10 until OnCollisionExit clears
		// wallriding.
		if (wallriding == true && loon == true)
		{
			engineTorque = 10;
		}

		if (wallriding == false && loon == true)
		{
			engineTorque = random;
		}



		if (rollingstart == true)

		{
			// The world-final timer accumulates only in world finals; otherwise it resets every
			// frame and never reaches 13, so the rolling start ends only on the startrace trigger.
			if (worldfinal == true)
			{
				time = time + Time.deltaTime;
			} else
			{
				time = 0;
			}
			if (time > 13)
			{
				rollingstart = false;
			}
			


			if (loon == true)
			{
				timeloon = timeloon + Time.deltaTime;
			}
			else
			{
				timeloon = 0;
			}

            if (timeloon > 13)
			{
				rollingstart = false;
			}



			engineTorque = rollingpower;

		}
		else
		{

            // This sets the base torque, but the bangers block below can still override it in the
            // same frame.
            if (carhealth < 300 && finished == false && wallriding == false)
            {
                engineTorque = random;
            }

            // Steering doubles to 40 degrees at full lock below 20 mph, helping manoeuvres at low
            // speed.
            if (speed < 20)
            {
                steeringSensitivity = 40;
            }
            else
            {
                steeringSensitivity = origsteer;
            }
        }

		if (finished == true)

		{

			// After finishing, the car brakes with a gentle reverse throttle and softer steering
			// until under 2 mph, then loses all power.
			if (speed > 2)
			{
				verticalInput = -0.5f;
				steeringSensitivity = 10;
			}
			else
			{
				engineTorque = 0;
				originalpower = 0;
			}

		}



		else{

if (bangers == true)
{
                // Checked from the highest threshold down, so the levels are expected to rise from
                // damagelevel1 to damagelevel4. Above damagelevel4 the car stops and stops
                // navigating.
                if (carhealth > damagelevel4 && wallriding == false)

                {
                    engineTorque = 0;
                    Navigate = false;

                }

                else if (carhealth > damagelevel3 && wallriding == false)

                {
                    engineTorque = 75;

                }


                else if (carhealth > damagelevel2 && wallriding == false)

                {
                    engineTorque = 100;

                }

                else if (carhealth > damagelevel1 && wallriding == false)

                {
                    engineTorque = 125;

                }

}
if (loon == true)
{

	// Loon mode treats carhealth as a one-hit buffer: any hit over 17.5 counts one crash, and the
	// buffer is cleared every frame.
	if (carhealth < 17.5f)
	{
		carhealth = 0;

	}

	if (carhealth > 17.5f)
		{
			damagecount++;
			carhealth = 0;
	}

	if (damagecount > maxcrash)
	{
		engineTorque = 0;
		Navigate = false;
	}
}
		}


        if (Navigate == true)
		{
			NavigateTowardsWaypoint();
		}

		// Below 3 mph, time accumulates as stuck time; any faster frame resets it.
		if (speed < 3)

		{
			stucktime += Time.deltaTime;

		}
		else
		{
			stucktime = 0;
		}


		if (finished == false && reversing == false)
		{
			// Normal cars reverse after 0.75 seconds stuck, once 20 seconds have passed since
			// level load. Survive mode uses the per-car randomtime and a 5 second grace period.
			if (stucktime > 0.75f && Time.timeSinceLevelLoad > 20 && survivebool == false || stucktime > randomtime && Time.timeSinceLevelLoad > 5 && survivebool == true)
			{

				// The reverse steers the same way as the last steering sign from
				// NavigateTowardsWaypoint; exactly one of the two flags is set once navigation has
				// run.
				if (maxsteer1 == true)
				{
					Navigate = false;
					StartCoroutine(ReverseLeft());
				}


				if (maxsteer2 == true)
				{
					Navigate = false;
					StartCoroutine(ReverseRight());
				}
			}
		}









        if (playerRigidbody != null)
        {
            // This is speed as an unsigned magnitude; FixedUpdate replaces it with the signed
            // forward component, so the value depends on which callback last ran.
            speed = playerRigidbody.velocity.magnitude * 2.237f;
        }

		if (mphText != null)
		{
			mphText.text = speed.ToString("F0");
		}

	}

	void FixedUpdate()
	{
		if (FollowIn == true)
		{
			verticalInput = push;
		}

		// With the default cornerspeed of 30, braking is wanted only above 30 mph.
		if (speed > cornerspeed)
		{
			shouldbrake = true;

		}
		else
		{
			shouldbrake = false;
		}

		if (Brake == true && FollowIn == false && shouldbrake == true)


		{

			// brakeInput latches on in a Brake zone and is cleared only when speed drops to
			// cornerspeed or below while navigating and not finished.
			brakeInput = true;
		}





		if (shouldbrake == false && Navigate == true && finished == false)
		{

			brakeInput = false;

			verticalInput = 1;
		}


		if (brakeInput == true && shouldbrake == true && FollowIn == false)
		{
			// With brakepower -0.75, each wheel first gets 300 * -0.75 = -225. The front wheels
			// are then replaced below, for example by 125 * -0.75 * 10 = -937.5.
			verticalInput = brakepower;
			frontRightWheel.motorTorque = frontrightbrake * verticalInput;
			frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
			rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
			rearRightWheel.motorTorque = rearrightbrake * verticalInput;
		}
		else



		{

			if (finished == false)
			{
				// While not navigating and not yet stuck, the car is kept at full throttle.
				if (Navigate == false && stucktime < 0.75f)
				{

					verticalInput = 1;

				}
			}

			frontRightWheel.motorTorque = 0;
			frontLeftWheel.motorTorque = 0;
			rearLeftWheel.motorTorque = 0;
			rearRightWheel.motorTorque = 0;
		}



		frontLeftWheel.motorTorque = engineTorque * verticalInput * 10;
		frontRightWheel.motorTorque = engineTorque * verticalInput * 10;
		speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;

		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;    //These wheels turn based on input
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;

		ApplyDownForce();

	}

	void ApplyDownForce()
	{
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);    //apply downforce from center of car
	}
	void NavigateTowardsWaypoint()
	{
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x, transform.position.y, target.position.z));

		horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;

		if (Mathf.Abs(horizontalInput) > 0.9f && FollowIn == false)
		{
			verticalInput = 1;
		}

		if (speed < 15 && Reverseie == false && Navigate == true && finished == false)
		{

			verticalInput = 1;
		}



		// A heading error of zero counts as a left turn, so maxsteer2 is set.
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

		// other is already a Collider, so this lookup returns a collider on the same object for
		// the tag checks.
		var tmpcol = other.GetComponent<Collider>();

		if (tmpcol.CompareTag("Brake") && FollowIn == false)
		{


			Brake = true;
		}


		if (tmpcol.CompareTag("caution"))
		{

			verticalInput = 1;
			GetComponent<Rigidbody>().drag = 0.6f;
		}



		if (tmpcol.CompareTag("startrace") && Navigate == true)
		{

			rollingstart = false;
		}
	}

	void OnTriggerExit(Collider other)
	{
		// Any trigger exit clears Brake and FollowIn and restores the normal drag of 0.15.
		Brake = false;
		FollowIn = false;
		GetComponent<Rigidbody>().drag = 0.15f;
		verticalInput = verticalInput;
		if (wallriding == false)
		{
			engineTorque = random;
		}
	}

	void OnTriggerEnter(Collider other)
	{


		// FollowIn zones are ignored during the rolling start.
		if (other.GetComponent<Collider>().tag == "FollowIn"  && rollingstart == false)
		{
			FollowIn = true;

		}



	}

	void OnCollisionEnter(Collision otherCollider)
	{

		// The relative speed of the impact, in metres per second, is the damage amount; for
		// example, a 20 m/s hit adds 20 to carhealth.
		float collisionForce = otherCollider.relativeVelocity.magnitude;

        if (damage == true)
        {

            carhealth += collisionForce;

        }

			// Only non-banger cars play the loud hit sound, and only for impacts over 17.5.
			if (bangers == false && collisionForce > 17.5f)
		{

			whichCue = Random.Range(0, bighitloonSounds.Length);
			bighitloon.PlayOneShot(bighitloonSounds[whichCue]);
		}

		 if (otherCollider.transform.gameObject.name == "collisionoutwall")
		{
			wallriding = true;
		}




    }


	void OnCollisionExit(Collision otherCollider)
	{


		// Leaving any collision clears wallriding and restores the per-car torque.
		wallriding = false;
		engineTorque = random;

	}





}
