/*
 * Drives a race car from keyboard keys and screen touches, applying motor torque, braking,
 * steering and speed-squared downforce through four wheel colliders each physics step, while
 * Update tracks speed, skids, the animated steering wheel, wreck counting and damage. Impacts
 * raise carhealth, and Update compares it with four thresholds, which Start raises for drivers
 * whose share of races won is low; activateDamageMode then swaps the visible body models and
 * engine torque. A rolling start holds torque at rollingpower until a start trigger or a timer
 * ends it. In survival mode a countdown ends the game when the car stays slow too long, leaves the
 * play area or is wrecked, and best times are stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and the physics methods read the Rigidbody on this object, so the attribute keeps one
/// present.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CarControllerTest : MonoBehaviour
{
    [Space(10)]
    [Header("Current Vehicle Wheel Colliders")]
    public WheelCollider frontLeftWheel;
    public WheelCollider frontRightWheel;
    public WheelCollider rearLeftWheel;
    public WheelCollider rearRightWheel;

    [Space(10)]
    [Header("Car Performance Settings")]
    [Tooltip("Power of the Vehicle Engine")]
    public float engineTorque = 600.0f;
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

    private float force;
    /// <summary>
    /// Speed in mph: Update writes the unsigned speed, while FixedUpdate overwrites it with the
    /// signed forward speed, so each check reads whichever was written last.
    /// </summary>
    public float speed;
    
	public Text mphText;
    															// make sure to put a Canvas Text object in the UnityInspector
    private Rigidbody playerRigidbody;												// on the front of the CarController script.
    private Transform thisTransform;
    public Transform centerOfMassTransform;

    [Space(10)]
    [Header("Vertical / Horizontal Inputs")]
    public float verticalInput;
    public float horizontalInput;

    public bool steerright1, steerleft1, brakeInput, accelerate, reverse;

    
	[Space(10)]
	public bool finished;
	/// <summary>
	/// Torque restored by damage mode 0, and by FixedUpdate outside a rolling start and when a
	/// collision ends while the car is undamaged; finishing zeroes it.
	/// </summary>
	public float originalpower;
    public float downForce = 3.0f;
    public bool rollingstart = true;
    /// <summary>
    /// Torque used while rollingstart is true; Start replaces it with 51 in bangers mode.
    /// </summary>
    public float rollingpower = 50.0f;

    [Space(10)]
    [Header("Damage Levels")]
    public bool damage = false;
    /// <summary>
    /// Stays at -1 until the green flag switches to mode 0; the guarded checks in Update only ever
    /// move it upward, to at most 4.
    /// </summary>
    public int damageMode = -1;
    /// <summary>
    /// Thresholds on carhealth for damage modes 1 to 4; the first also bounds the switch to mode 0,
    /// and all four rise together through addToDamageLevel.
    /// </summary>
    public int damagelevel1;
    public int damagelevel2;
    public int damagelevel3;
    public int damagelevel4;

    /// <summary>
    /// In bangers mode this accumulates impact speeds; in rebel mode it holds only the latest
    /// impact speed until Update counts it.
    /// </summary>
    public float carhealth;

    public float damagenumber;

    [Space(10)]
    [Header("All Game Objects")]
    public GameObject damage0;
    public GameObject damage1;
    public GameObject damage2;
    public GameObject damage3;
    public GameObject damage4;
    public GameObject yellowflag;
    public GameObject greenflag;
    public GameObject greensound;

    public AudioSource wheelSlipAudio;

    public GameObject skid;
    public AudioSource BrakeAudio;
    public WheelCollider wheelCollider;

    /// <summary>
    /// Absolute sideways slip of wheelCollider, refreshed each frame to toggle the skid object.
    /// </summary>
    public float slideSpeed;
    public WheelHit correspondingGroundHit;

    public AudioSource scrapeAudio;
    public AudioSource failAudio;

    public GameObject cameraswap;

    public GameObject night;
    public GameObject day;

    [Space(10)]
    public float steerWheelAngle;
    public float steerWheelRotateFactor = 1.0f;
    public Transform steerWheel;
    public float steerAngle = 0.0f;
    private float oldAngle;
    private float newAngle;
    /// <summary>
    /// Grows by ten times the frame time and is used as the lerp fraction for the steering wheel,
    /// so the wheel closes a larger share of the gap on each frame until it snaps to the target.
    /// </summary>
    private float timer = 0.0f;
    private float angleChangeTimer = 0.0f;
    private float steerwheelOffset;
    private int i;
    private Quaternion rot;

    /// <summary>
    /// Seconds left before a slow survival car is declared trapped; refilled to 5 whenever speed
    /// climbs above 10.
    /// </summary>
    public float trapped = 5.0f;
  
    public bool wrecked, bangers = true;
    public bool addwrecked;
    public int wreckedC;
    public float AngularDrag;
    public Text Angular;
    public bool tarmac;
    public bool shale;

    /// <summary>
    /// Percentage of races won, used to pick the damage threshold band; 100 when no races are
    /// recorded or in survival mode.
    /// </summary>
    public float RWP;

    /// <summary>
    /// Stored PlayerPrefs choice; values 1 and 3 select the night scene and the timed end of the
    /// rolling start in Update.
    /// </summary>
    public float wf;

    public int racesstarted = 0;
    public int raceswon = 0;
    public int topdogstarted = 0;

    public bool damageset;

    public bool worldfinal;

    public float time;

    public bool letdadwin;

    public bool followin;

    [Space(10)]
    [Header("Survival Game Objects")]
    public int ScoreSurvivalA;
    public float scoresurvialtopscore;
    public bool gameover;
    public bool gamestarted;
    public float besttime;
    public float gametime;
    public bool inplay;
    public bool survivebool;
    public Text survivedtext;
    public Text totaltimetext;
    public float survived;
    public float survivedtime;
    public Text trappedtext;
    public bool ki;
    public bool be;
    public bool st;

    public float squeal;
    private bool squealing;

    [Space(10)]
    [Header("Survival Game Objects")]
    public Camera gameoverC;
    public GameObject restartsurvive;
    public GameObject menu;
    public Camera top, chase, rc, cock;


    // Rebels Damage
    public bool keys;
    public bool rebel;
    public int damagecount;
    public bool test;

    private void Awake()
    {
        // Captured before any steering so the Y rotation in Update is always applied on top of the
        // wheel's starting pose.
        rot = Quaternion.Euler(steerWheel.transform.localEulerAngles);
    }
    private void Start()
    {
        keys = true;
        // A stored value of 1 enables the brake squeal sound; the default of 1 leaves it on.
        squeal = PlayerPrefs.GetFloat("squeal",1);

        if (survivebool)
        {
            restartsurvive.SetActive(false);
            damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
            gametime = PlayerPrefs.GetFloat("ScoreSurvival", gametime);
            if (ki)
            {
                besttime = PlayerPrefs.GetFloat("besttimeki", besttime);
            }

            if (be)
            {
                besttime = PlayerPrefs.GetFloat("besttimebe", besttime);
            }

            if (st)
            {
                besttime = PlayerPrefs.GetFloat("besttimest", besttime);
            }
            totaltimetext.text = besttime.ToString("F0");

        }

        topdogstarted = PlayerPrefs.GetInt("tds", 0);
        raceswon = PlayerPrefs.GetInt("rw", 0);
        racesstarted = PlayerPrefs.GetInt("rs", 0);

        if (racesstarted > 0 && !survivebool)
        {
            // The division is done on integers before the result is stored, so the percentage is
            // truncated: 3 wins from 8 starts gives 300 / 8 = 37.
            RWP = (100 * raceswon) / racesstarted;
        }
        else { RWP = 100; }
     

        if (bangers)
        {
            wf = PlayerPrefs.GetInt("wf", 0);

            if (wf == 1f || wf == 3f)
            {
                worldfinal = true;
                night.SetActive(true);
                day.SetActive(false);
            }
            else
            {
                worldfinal = false;
                night.SetActive(false);
                day.SetActive(true);
            }

        }


        // Must run after RWP and worldfinal are set above, because it reads both to choose the
        // threshold increase.
        initialiseDamageLevels();

        if (tarmac) { AngularDrag = 2.3f; }

        if (shale) { AngularDrag = 2.10f; }

        if (bangers)
        {
            rollingpower = 51f;
        }

        wreckedC = PlayerPrefs.GetInt("wrecked", 0);

        damagenumber = PlayerPrefs.GetFloat("damage",damagenumber);

        // Only 1 and 2 change the damage flag; any other stored value keeps the setting from the
        // Inspector.
        if (damagenumber == 1)
        {
            damage = true;
        }

        if (damagenumber == 2)
        {
            damage = false;
        }

        // Raises the solver iteration count for every rigidbody in the scene, not only this car.
        Physics.defaultSolverIterations = 24;

        thisTransform = transform;
        playerRigidbody = GetComponent<Rigidbody>();

        if (centerOfMassTransform != null)
        {												// Caches the ridgidbody and hardcores the centre of mass of the vehicle 
            playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;	// using the transfrom of the 'Center of Mass' object in the editor.

        }
        else if (centerOfMassTransform == null)
        {
            Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
        }

        																				// Vehicle Suspension Settings
        frontLeftWheel.suspensionDistance = frontSuspHeight;							// Sets the vehicle's suspension height for the front vehicle wheel colliders
        frontRightWheel.suspensionDistance = frontSuspHeight;

        rearLeftWheel.suspensionDistance = rearSuspHeight;								// Sets the vehicle's suspension height for the rear vehicle wheel colliders
        rearRightWheel.suspensionDistance = rearSuspHeight;

        // One spring is shared by all four wheels, so the front and rear differ only in suspension
        // distance.
        JointSpring jSpring = new JointSpring();										    // Declares a new spring for the properties of the suspension
        jSpring.damper = suspDamping;													    // Inputs the spring damping number from the Inspector to the created spring damper.
        jSpring.spring = suspSpring;													// Inputs the spring strength number from the Inspector to the created spring damper.
        jSpring.targetPosition = suspTarget;
        frontLeftWheel.suspensionSpring = jSpring;									    // Puts the created spring configuration to each suspension spring on the wheel colliders
        frontRightWheel.suspensionSpring = jSpring;
        rearLeftWheel.suspensionSpring = jSpring;
        rearRightWheel.suspensionSpring = jSpring;


																						// Vehicle Tyre Friction Settings
		WheelFrictionCurve tyreFriction_Fw_Fr = new WheelFrictionCurve();				// Declare a new wheel friction curve for frontal wheel collider drag
        WheelFrictionCurve tyreFriction_Fw_Si = new WheelFrictionCurve();				// Declare a new wheel friction curve for side wheel collider drag
        WheelFrictionCurve tyreFriction_Rw_Fr = new WheelFrictionCurve();				// Declare a new wheel friction curve for rear wheel colliders drag
        WheelFrictionCurve tyreFriction_Rw_Si = new WheelFrictionCurve();				// Declare a new wheel friction curve for side wheel colliders drag

        // Front and rear curves share the same slip shape; only the stiffness values from the
        // Inspector below set the grip difference between axles.
        tyreFriction_Fw_Fr.extremumSlip = 0.4f;										    // Configure the front tyre forward grip settings 
        tyreFriction_Fw_Fr.extremumValue = 1.0f;
        tyreFriction_Fw_Fr.asymptoteSlip = 0.8f;
        tyreFriction_Fw_Fr.asymptoteValue = 0.5f;

        tyreFriction_Fw_Si.extremumSlip = 0.2f;											// Configure the front tyre sideways grip settings  
        tyreFriction_Fw_Si.extremumValue = 1.0f;
        tyreFriction_Fw_Si.asymptoteSlip = 0.5f;
        tyreFriction_Fw_Si.asymptoteValue = 0.75f;

        tyreFriction_Rw_Fr.extremumSlip = 0.4f;											// Configure the rear tyre forward grip settings
        tyreFriction_Rw_Fr.extremumValue = 1.0f;
        tyreFriction_Rw_Fr.asymptoteSlip = 0.8f;
        tyreFriction_Rw_Fr.asymptoteValue = 0.5f;

        tyreFriction_Rw_Si.extremumSlip = 0.2f;											// Configure the rear tyre sideways grip settings
        tyreFriction_Rw_Si.extremumValue = 1.0f;
        tyreFriction_Rw_Si.asymptoteSlip = 0.5f;
        tyreFriction_Rw_Si.asymptoteValue = 0.75f;

        tyreFriction_Fw_Fr.stiffness = frontForwardGrip;								// Apply settings from Inspector directly
        tyreFriction_Fw_Si.stiffness = frontSideGrip;

        tyreFriction_Rw_Fr.stiffness = rearForwardGrip;
        tyreFriction_Rw_Si.stiffness = rearSideGrip;

        frontLeftWheel.forwardFriction = tyreFriction_Fw_Fr;							// Apply tyre settings to each wheel collider
        frontLeftWheel.sidewaysFriction = tyreFriction_Fw_Si;

        frontRightWheel.forwardFriction = tyreFriction_Fw_Fr;
        frontRightWheel.sidewaysFriction = tyreFriction_Fw_Si;

        rearLeftWheel.forwardFriction = tyreFriction_Rw_Fr;
        rearLeftWheel.sidewaysFriction = tyreFriction_Rw_Si;

        rearRightWheel.forwardFriction = tyreFriction_Rw_Fr;
        rearRightWheel.sidewaysFriction = tyreFriction_Rw_Si;

    }

    /// <summary>
    /// Raises all four damage thresholds once: by 250 when letdadwin is set, or otherwise by a band
    /// chosen from RWP outside the world final, so lower win rates make the car harder to wreck.
    /// </summary>
    private void initialiseDamageLevels()
    {
        if (letdadwin)
        {
            addToDamageLevel(250);
        }
        if (!damageset)
        {


            // Example: RWP 37 fails the first band, matches 30 to 41 and adds 150; RWP 55 or
            // higher matches no band and adds nothing.
            if (!worldfinal)
            {
                if (RWP > 40f && RWP < 51f)
                {
                    addToDamageLevel(100);
                }
                else if (RWP > 30f && RWP < 41f)
                {
                    addToDamageLevel(150);
                }
                else if (RWP > 20f && RWP < 31f)
                {
                    addToDamageLevel(200);
                }
                else if (RWP > 10f && RWP < 21f)
                {
                    addToDamageLevel(300);
                }
                else if (RWP < 11f)
                {
                    addToDamageLevel(450);
                }
            }
        }
    }

    /// <summary>
    /// Adds the same amount to every threshold and marks the levels as set, which stops
    /// initialiseDamageLevels from adding a win-rate band after the letdadwin increase.
    /// </summary>
    private void addToDamageLevel(int increase)
    {
        Debug.Log("Increasing DamageLevels by: " + increase);
        damagelevel1 += increase;
        damagelevel2 += increase;
        damagelevel3 += increase;
        damagelevel4 += increase;
        damageset = true;
    }

    private void Update()
    {

        // One touch steers by screen half: left gives 1 and right gives -1, while a touch exactly
        // at the centre leaves the last value; lifting the finger centres the steering.
        if (Input.touchCount == 1)
        {
            Touch touch1 = Input.touches[0];
            if (touch1.position.x < Screen.width / 2) { horizontalInput = 1; test = true; }
            else if (touch1.position.x > Screen.width / 2) { horizontalInput = -1; }
            if (touch1.phase == TouchPhase.Ended) { horizontalInput = 0; }
        }

        // During world final events the rolling start ends on its own once 13 seconds have
        // accumulated; in other events the timer stays at zero.
        if (wf == 1 || wf ==3)
        {
            time += Time.deltaTime;
            if (time > 13)
            {
                rollingstart = false;
            }
        }
        else { time = 0f; }

        wheelCollider.GetGroundHit(out correspondingGroundHit);
        this.slideSpeed = Mathf.Abs(correspondingGroundHit.sidewaysSlip);
        
		if(this.slideSpeed > 0.10f)
		{
			this.skid.SetActive(true);
		}
		else
		{
			this.skid.SetActive(false);
		}
		

		// Also checked inside CheckInput, so turning off keys stops both the call and the key
		// handling.
		if (keys)
		{
			CheckInput();											// Checks for driver input on the current control scheme.
	    }

	    // The addwrecked flag makes the fail sound and the stored wreck count happen once per
	    // wreck rather than every frame.
	    if (wrecked && !survivebool && !addwrecked)
        {
            if (!letdadwin)
            {
                failAudio.Play();
                wreckedC++;
                PlayerPrefs.SetInt("wrecked", wreckedC);
                PlayerPrefs.Save();
                addwrecked = true;
            }
        }

        // While rolling, torque is pinned to rollingpower every frame and the undamaged body is
        // shown.
        if (rollingstart)
        {
			if (!survivebool)
			{
				yellowflag.SetActive(true);
			}
			engineTorque = rollingpower;
			damage0.SetActive(true);
        }
        else
        {
            // Braking writes -0.75 into verticalInput, so this detects the brake held near
            // standstill and marks reverse, which raises drag; full throttle clears it.
            if (speed < 3f && verticalInput == (-0.75f)) { reverse = true; }

            if(verticalInput == 1f) { reverse = false; }            
        }

        setPlayerCarDrag(reverse);

        if (!finished)
        {
            if (!rollingstart)
            {
                // The first frame after the rolling start ends with carhealth below the first
                // threshold sets mode 0, which restores originalpower and plays the green flag
                // sound.
                if (damageMode < 0 && carhealth < damagelevel1)
                {
                    yellowflag.SetActive(false);
                    greensound.SetActive(true);
                    activateDamageMode(0);
                }
            }

            if (bangers)
            {
                // Checks run in order within one frame, so a single large hit can step from mode 0
                // through 1, 2 and 3 at once.
                if (damageMode < 1 && carhealth > damagelevel1) { activateDamageMode(1); }

                if (damageMode < 2 && carhealth > damagelevel2) { activateDamageMode(2); }

                if (damageMode < 3 && carhealth > damagelevel3) { activateDamageMode(3); }
            }

            if(rebel)
            {
                // In rebel mode each impact above 17.5 counts once and is cleared, and the body
                // model changes on the 3rd, 5th, 7th and 9th counted hit; the 9th also stops the
                // engine and marks the car wrecked.
                if(carhealth <17.5){ carhealth = 0; }

                if (carhealth > 17.5)
                {
                    damagecount++;
                    carhealth = 0;
                }
                if (damagecount > 2) { damage0.SetActive(false); damage1.SetActive(true);  }
                if (damagecount > 4) { damage1.SetActive(false); damage2.SetActive(true); }
                if (damagecount > 6) { damage2.SetActive(false); damage3.SetActive(true);  }
                if (damagecount > 8) { damage3.SetActive(false); damage4.SetActive(true); engineTorque = 0; wrecked = true;  }

            }
        }

        // Checked even after finishing, so passing the last threshold always wrecks the car and,
        // in survival mode, ends the game.
        if (damageMode < 4 && carhealth > damagelevel4)
        {
            activateDamageMode(4);
            wrecked = true;
            if(survivebool)
            {
                gameover = true;
            }
        }

        if (finished)
        {
			engineTorque = 0f;
			originalpower = 0;
			verticalInput = 0f;
        }

        if (playerRigidbody != null)
        {
            // 2.237 converts metres per second to mph: 10 m/s reads as 22.37 and shows as "22
            // MPH".
            speed = playerRigidbody.velocity.magnitude * 2.237f;
            																// Find the vehicle's todal speed in MPH and assigns to speed variable.
        }

        if (mphText != null)
        {
            mphText.text = speed.ToString("F0") + " MPH";
        }													            // Sets the speedometer canvas text variable to integer into a MPH string

        float value = Mathf.Lerp(10f, 10, 110f);
        if (horizontalInput == 1) { value = 60; }
        if (horizontalInput == -1) { value = -60; }
        if (horizontalInput == 0) { value = 0; }

        this.timer += Time.deltaTime * 10.0f;
        // Example at 60 frames per second: timer is about 0.17 on the first frame, so the wheel
        // covers about 17 percent of the way to 60 degrees, and the fraction grows each frame
        // until it reaches 1.
        this.newAngle = Mathf.Lerp(this.oldAngle, value, timer);
        this.steerWheelAngle = this.newAngle;

        steerWheel.transform.localRotation = rot * Quaternion.Euler(new Vector3(0, steerWheelAngle, 0));
        this.oldAngle = this.steerWheelAngle;
        // Resets the lerp fraction only once the wheel has stopped moving, so a new turn starts
        // slowly again.
        if (this.oldAngle == this.newAngle) { this.timer = 0.0f; }

        this.angleChangeTimer -= Time.deltaTime;
    }

    /// <summary>
    /// Hides all five body models and shows only the one for the new mode; bangers modes 1 to 3 set
    /// torque to 125, 100 and 175, while rebel modes keep originalpower until mode 4 stops the
    /// engine.
    /// </summary>
    private void activateDamageMode(int newMode)
    {
        if (bangers)
        {
            Debug.Log("Set the Active Objects and damageMode to " + newMode);
             damageMode = newMode;

            damage0.SetActive(false);
            damage1.SetActive(false);
            damage2.SetActive(false);
            damage3.SetActive(false);
            damage4.SetActive(false);

            switch (damageMode)
            {
                case 0:
                    damage0.SetActive(true);
                    engineTorque = originalpower;
                    break;
                case 1:
                    damage1.SetActive(true);
                    engineTorque = 125;
                    break;
                case 2:
                    damage2.SetActive(true);
                    engineTorque = 100;
                    break;
                case 3:
                    damage3.SetActive(true);
                    engineTorque = 175;
                    break;
                case 4:
                    damage4.SetActive(true);
                    engineTorque = 0;
                    break;
                default:
                    Debug.LogError("Error setting damageMode ... Trying to set to :- " + damageMode);
                    break;
            }
        }

        if (rebel)
        {
            Debug.Log("Set the Active Objects and damageMode to " + newMode);
            damageMode = newMode;

            damage0.SetActive(false);
            damage1.SetActive(false);
            damage2.SetActive(false);
            damage3.SetActive(false);
            damage4.SetActive(false);

            switch (damageMode)
            {
                case 0:
                    damage0.SetActive(true);
                    engineTorque = originalpower;
                    break;
                case 1:
                    damage1.SetActive(true);
                    engineTorque =  originalpower;
                    break;
                case 2:
                    damage2.SetActive(true);
                    engineTorque = originalpower;
                    break;
                case 3:
                    damage3.SetActive(true);
                    engineTorque = originalpower;
                    break;
                case 4:
                    damage4.SetActive(true);
                    engineTorque = 0;
                    break;
                default:
                    Debug.LogError("Error setting damageMode ... Trying to set to :- " + damageMode);
                    break;
            }
        }

    }

    /// <summary>
    /// Key-down sets a flag and key-up clears it, so the flags stay set between frames and
    /// FixedUpdate sees a held key whenever it runs.
    /// </summary>
    private void CheckInput()
    {
        if (keys)
        {
           if (Input.GetKeyDown("w")) { accelerate = true; }
            if (Input.GetKeyUp("w")) { accelerate = false; }

            if (Input.GetKeyDown("s")) { brakeInput = true; }
            if (Input.GetKeyUp("s")) { brakeInput = false; }

            if (Input.GetKeyDown("right")) { steerright1 = true; horizontalInput = 1; }
            if (Input.GetKeyUp("right")) { steerright1 = false; horizontalInput = 0; }

            if (Input.GetKeyDown("left")) { steerleft1 = true; horizontalInput = -1; }
            if (Input.GetKeyUp("left")) { steerleft1 = false; horizontalInput = 0; }

        }
    }

    private void FixedUpdate()
	{
        // Once the rolling start is over, these lines set engineTorque on every physics step, 60
        // while following in and originalpower otherwise, until damage cuts the torque or the
        // car is wrecked.
        if (followin && !rollingstart && !wrecked) { engineTorque = 60; }

        if (!followin && !rollingstart && damageMode < 1 && !wrecked) { engineTorque = originalpower; }

        if (survivebool)
        {
            fixedUpdateSurvival();
        }



        if (bangers)
        {
            // Example: at speed 10 this gives 80, which the cap further down cuts to 40; at speed
            // 50 it gives 16, inside the 7 to 20 range.
            steeringSensitivity = 800 / speed;
        }
        if (rebel)
        {
            // Example: at speed 30 this gives 300 / 30 + 10 = 20, then the result is held between
            // 15 and 30.
            steeringSensitivity = (300 / speed) + 10;
            if (steeringSensitivity > 30) { steeringSensitivity = 30; }
            if (steeringSensitivity < 15) { steeringSensitivity = 15; }
        }

        // Applied before this step's brake and throttle handling below, so the torque uses the
        // verticalInput left from the previous step; with engineTorque 600 and full throttle each
        // front wheel gets 6000.
        frontLeftWheel.motorTorque = engineTorque * verticalInput * 10;				    // Adds motor torque to the front wheel colliders and times by 10 for performance increase
        frontRightWheel.motorTorque = engineTorque * verticalInput * 10;
																						// Braking / Reversing
		if(brakeInput)
		{
			this.greenflag.SetActive(false);
            if (bangers)
            {
                // A negative input turns the motor torque backwards, which both slows the car and
                // reverses it once stopped.
                verticalInput = -0.75f;
            }
            if(rebel)
            {
                verticalInput = -0.75f;
            }
            if (squeal == 1)
            {
                if (speed > 20 && !squealing)
                {
                    this.BrakeAudio.Play(); squealing = true;
                }
            }
		}

		if (!brakeInput && !accelerate)
		{
			this.verticalInput = 0.0f;
            if (squeal == 1)
            {
                this.BrakeAudio.Stop(); squealing = false;
            }
		}
		
		if(accelerate)
		{
			this.verticalInput = 1.0f;
            if (squeal == 1)
            {
                this.BrakeAudio.Stop(); squealing = false;
            }
		}
		
		// Adds steering angle to the wheel collider
		if (speed < 20f && !rollingstart)
        {
            if(steeringSensitivity > 40)
            steeringSensitivity = 40;
        }
        else { steeringSensitivity = Mathf.Clamp(steeringSensitivity, 7, 20); }// Makes the steering sharper at lower speeds

		// Forward speed is negative when the car moves backwards.
		speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;      

        frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
        frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;
        ApplyDownForce();
	}

	/// <summary>
	/// Runs inside FixedUpdate in survival mode: starts the clock once the car moves after two
	/// seconds, counts survival time, runs the trapped countdown and saves the score and best time
	/// when the game ends.
	/// </summary>
	private void fixedUpdateSurvival()
	{
        yellowflag.SetActive(false);
		if(speed > 2 && Time.timeSinceLevelLoad > 2f)
		{
			gamestarted = true;
            rollingstart = false;
			greenflag.SetActive(false);
		}

		if(!gameover && gamestarted)
		{
			survived = survived + Time.deltaTime;
			survivedtext.text = survived.ToString("F0");
		}

		if(gameover || wrecked)
		{
			// The cameras switch to the game-over view only while the car is inside the play area.
			if(inplay)
			{
                wrecked = true;
				gameoverC.GetComponent<Camera>().enabled = true;
                top.GetComponent<Camera>().enabled = false;
				chase.GetComponent<Camera>().enabled = false;
				rc.GetComponent<Camera>().enabled = false;
				cock.GetComponent<Camera>().enabled = false;
				cameraswap.SetActive(false);
			}
			trappedtext.text = "Game Over";
			restartsurvive.SetActive(true);
			menu.SetActive(false);
			survived = survived;
		}

		// The countdown is shown only in its final seconds; above 3 the text stays blank.
		if(speed < 10f && gamestarted && !gameover)
		{
			trapped = trapped - Time.deltaTime;
			if(trapped > 3)
			{
				trappedtext.text = string.Empty;
			}

			if(trapped <3)
			{
				trappedtext.text = trapped.ToString("F0");
			}
		}

		// Saves the score on every step while trapped is at or below zero, so the stored value
		// matches the final survived time.
		if(trapped <= 0)
		{
			gameover = true;
			trappedtext.text = "Game Over";
			PlayerPrefs.SetFloat("ScoreSurvival", survived);
		}

		// Each best-time key belongs to one of the ki, be and st flags, and Start reads the
		// matching key back.
		if (gameover && survived > besttime)
		{
			if (ki)
			{
				PlayerPrefs.SetFloat("besttimeki", survived);
			}
			if (be)
			{
				PlayerPrefs.SetFloat("besttimebe", survived);
			}
			if (st)
			{
				PlayerPrefs.SetFloat("besttimest", survived);
			}
		 }
          // Leaving the play area ends the game at once, because OnTriggerExit clears inplay.
          if(!inplay)
          {
            gameover = true;
          }
          // Driving above 10 refills the trapped timer and clears the countdown text.
          if (speed > 10 && !gameover)
          {
             trapped = 5f;
             trappedtext.text = string.Empty;
          }
	}

	/// <summary>
	/// Reverse gets ten times the normal drag, 0.5 against 0.05.
	/// </summary>
	private void setPlayerCarDrag(bool backwards)
	{													// This method checks if the player is in reverse, if so changes the vehicle rigidbody drag accordingly 
		if(backwards)
		{
			GetComponent<Rigidbody>().drag = 0.50f;
		}
		else
		{
			GetComponent<Rigidbody>().drag = 0.05f;
		}
	}

	private void ApplyDownForce()
	{
		// Grows with the square of speed: at 20 m/s with downForce 3 the push is 3 × 400 = 1200,
		// applied at the car's origin along its local down direction.
		force = downForce * playerRigidbody.velocity.sqrMagnitude;							// Applys a downwards force based on the velocity of the player
		playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
	}

	private void OnTriggerStay(Collider other)
	{
        // Stay triggers are re-checked on every physics step, so these flags are re-asserted while
        // the car remains inside.
        if (other.GetComponent<Collider>().tag == "inplay" && survivebool) { inplay = true; }
		if(other.GetComponent<Collider>().tag == "startrace") {rollingstart = false; }
        // Reaching the finish line while still in the rolling start sets carhealth to 1000, which
        // trips every damage threshold below that value on the next Update.
        if (other.GetComponent<Collider>().tag == "finishline" && rollingstart) { carhealth = 1000; }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "FollowIn" && rebel) { followin = true;  }
    }

    private void OnTriggerExit(Collider other)
	{
        // Exiting the follow-in or play-area trigger clears its flag.
        if (rebel && other.GetComponent<Collider>().tag == "FollowIn") { followin = false; }
        if (survivebool && other.GetComponent<Collider>().tag == "inplay") { inplay = false;  }
    }

	private void OnCollisionEnter(Collision otherCollider)
	{
        if (damage)
        {
            if (bangers)
            {
                // Bangers damage adds up every impact's relative speed, while rebel damage keeps
                // only the latest impact for Update to count.
                carhealth = carhealth + otherCollider.relativeVelocity.magnitude;
            }
            if (rebel)
            {
                carhealth = otherCollider.relativeVelocity.magnitude;
            }
        }
        if (otherCollider.relativeVelocity.magnitude > 1f)
		{
			scrapeAudio.Play();
		}
	}

	private void OnCollisionExit(Collision otherCollider)
	{
		this.scrapeAudio.Stop();
		// Ending any contact restores full engine torque unless damage has cut it.
		if (damageMode < 1 && !wrecked) { this.engineTorque = originalpower; }
    }
}
