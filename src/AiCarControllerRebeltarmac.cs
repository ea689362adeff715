/*
 * Drives a second AI car that follows one waypoint transform, sets its cornering threshold from a
 * saved difficulty level, tracks crash damage and backs out when stuck. Start reads saved progress
 * from PlayerPrefs to choose a skill label and scale cornerspeed, then copies the tuning fields
 * into the wheel colliders. Update handles the rolling start, the finished state and damage, and
 * calls NavigateTowardsWaypoint while Navigate holds. When speed stays low, Update starts
 * ReverseLeft or ReverseRight, which take over the inputs and return control after 0.75 seconds.
 * FixedUpdate turns the inputs into front-wheel torque and steering, while trigger and collision
 * callbacks set the Brake, FollowIn and carhealth values it reads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerRebeltarmac : MonoBehaviour {
	
	[Header("Car Performance Settings")]
	[Space(10)]
	[Tooltip("Power of the Vehicle Engine")]
	public float engineTorque = 600f;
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
	
	
	private float force;
	public float speed = 0; 
	/// <summary>
	/// Written into verticalInput at each physics step while FollowIn is set.
	/// </summary>
	public float push;
	public float crash;
	public Text mphText;
	
	/// <summary>
	/// The torque restored by Start, Update and OnTriggerExit. It is set to zero once a finished
	/// car has stopped, so later restores also give zero.
	/// </summary>
	public float originalpower;
	public bool finished; 
	
    [Header("Current Vehicle Wheel Colliders")]
    [Space(10)]
    public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;
	private Rigidbody playerRigidbody; 
	private Transform thisTransform;
	

	/// <summary>
	/// Taken from the saved "damage" value: 1 turns it on and 2 turns it off, while any other value
	/// leaves the inspector setting. Collisions add to carhealth only when it is true.
	/// </summary>
	public bool damage;
	public int damagelevel1;
	public int damagelevel2;
	public int damagelevel3;
	public int damagelevel4;
	public bool rollingstart;
	public float rollingpower = 50;
	public bool added = true;
	/// <summary>
	/// Sum of impact speeds within one frame. Update discards totals below 17.5 and counts larger
	/// ones as a single crash, so hits of 10 and 9 in the same frame count once.
	/// </summary>
	public float carhealth;

	public float origsteer;
	public float damagenumber;
	
	public AudioSource bighit;  
    public AudioClip[] bighitSounds;
	public bool shouldbrake = false;
	
	public int racesstarted;
	public int raceswon;
	/// <summary>
	/// Percent of races won, computed with integer division before the result is stored as a float.
	/// </summary>
	public float RWP;
	public bool morethan10races;
	public Text skill;
	
	public int topdogstarted;
	public float wf;
	public bool worldfinal;
	
	/// <summary>
	/// Same key that Start reads into topdogstarted.
	/// </summary>
	private string tdsKey = "tds";  
	public float time; 
	public bool letdadwin;
	
	public Transform centerOfMassTransform;

    public float verticalInput = 0f;
	public float horizontalInput = 0f;
	public bool brakeInput = false;
	public bool maxsteer1 = false;
	public bool maxsteer2 = false;
	public bool survivebool; 
	/// <summary>
	/// Braking verticalInput. With brake values of 300 it gives -225 on the rear wheels.
	/// </summary>
	public float brakepower = -0.75f; 

    [Space(10)]
    public Vector3 RelativeWaypointPosition;
	
    public Transform target;
	public bool Reverseie = false;
	private bool reversing = false;
	public bool Brake = false;
	public bool FollowIn = false;
	public bool Navigate = false;
	/// <summary>
	/// Seconds spent below 3 mph. ReverseLeft and ReverseRight reset it to zero.
	/// </summary>
	public float stucktime = 3f;
	public float carefulspeed = 15; 
	public float randomtime;
	public int damagecount;
	public int maxcrash;
	public int level;
	private int whichCue;  

	// Use this for initialization
	void Start(){
		// Disables a sibling AudioController at startup. GetComponent returning null would make
		// this line throw.
		this.GetComponent<AudioController>().enabled=false; 
		randomtime = Random.Range(0.75f, 10f);
		
		wf = PlayerPrefs.GetInt("wf",0);
		
		level = PlayerPrefs.GetInt("level", 0);
		
		topdogstarted = PlayerPrefs.GetInt("tds",0);
		raceswon = PlayerPrefs.GetInt("rw",0);
		racesstarted = PlayerPrefs.GetInt("rs",0);
			 // Integer arithmetic: 3 wins from 8 starts gives 300/8 = 37. When racesstarted is 0
			 // and raceswon is at least 1, the division throws DivideByZeroException.
			 if(raceswon >=1)
			 RWP = 100 * raceswon/racesstarted;
		else if(raceswon <=0)
		RWP = 0f;
		
		if(wf == 1 || wf == 3)
		worldfinal = true;
		else 
		worldfinal = false;
	
	// Difficulty scaling applies only when letdadwin is false and, for the level checks, at least
	// one race has started. At level 2 a cornerspeed of 30 becomes 30/100×80 = 24. A wf of 5
	// leaves worldfinal false, so a level block can also apply before the ×100 step.
	if(letdadwin == false){
	if(level == 0 && racesstarted >0 && worldfinal == false){
		
		skill.text = "Kindergarten";
		cornerspeed = (cornerspeed / 100) * 60f; 
		}
		
		if(level == 1 && racesstarted >0 && worldfinal == false){
		skill.text = "Grass Roots";
		cornerspeed = (cornerspeed / 100) * 70f;
		}
		
			if(level == 2 && racesstarted >0 && worldfinal == false){
		skill.text = "Semi-Pro";
		cornerspeed = (cornerspeed / 100) * 80f;
		}
		if(level == 3 && racesstarted >0 && worldfinal == false){
		skill.text = "Superstar";
		cornerspeed = (cornerspeed / 100) * 90f;
		}
		
			if(level == 4 && racesstarted >0 && worldfinal == false){
		skill.text = "World Champ";
		cornerspeed = (cornerspeed / 100) * 100f;
		}
		
		if(wf == 5){
		skill.text = "World Final";
		cornerspeed = (cornerspeed / 100) * 100f;
		}
		
	}
		this.GetComponent<Rigidbody>().drag = 0.05f;
		origsteer = steeringSensitivity;
		// The current field value is passed as the default, so a missing key leaves damagenumber
		// unchanged.
		damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
	if(damagenumber == 1)
		damage= true;
	if(damagenumber == 2)
		damage = false;
		
		// The inspector engineTorque is replaced by originalpower here.
		engineTorque = originalpower; 
		// Global setting shared with the other controller, so whichever Start runs last decides
		// its value.
		Physics.defaultSolverIterations = 24;
		
		
		thisTransform = transform;
		playerRigidbody = this.GetComponent<Rigidbody>();
		

		if(centerOfMassTransform != null){
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition; 	
		}
		else if(centerOfMassTransform == null)
		{
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
		}
		
		frontLeftWheel.suspensionDistance  = frontSuspHeight;
		frontRightWheel.suspensionDistance = frontSuspHeight;
		rearLeftWheel.suspensionDistance   = rearSuspHeight;
		rearRightWheel.suspensionDistance  = rearSuspHeight;

		JointSpring   suspensionSpring = new JointSpring();
		suspensionSpring.damper = suspDamping;
		suspensionSpring.spring = suspSpring;
		suspensionSpring.targetPosition = suspTarget;
		frontLeftWheel.suspensionSpring  = suspensionSpring;
		frontRightWheel.suspensionSpring = suspensionSpring;
		rearLeftWheel.suspensionSpring   = suspensionSpring;
		rearRightWheel.suspensionSpring  = suspensionSpring;

        WheelFrictionCurve ffL = new WheelFrictionCurve();
		WheelFrictionCurve ssL = new WheelFrictionCurve();
		WheelFrictionCurve ffR = new WheelFrictionCurve();
		WheelFrictionCurve ssR = new WheelFrictionCurve();
		ffL.extremumSlip   = 0.4f;
		ffL.extremumValue  = 1.0f;
		ffL.asymptoteSlip  = 0.8f;
		ffL.asymptoteValue = 0.5f;
		ssL.extremumSlip   = 0.2f;
		ssL.extremumValue  = 1.0f;
		ssL.asymptoteSlip  = 0.5f;
		ssL.asymptoteValue = 0.75f;
		ffR.extremumSlip   = 0.4f;
		ffR.extremumValue  = 1.0f;
		ffR.asymptoteSlip  = 0.8f;
		ffR.asymptoteValue = 0.5f;
		ssR.extremumSlip   = 0.2f;
		ssR.extremumValue  = 1.0f;
		ssR.asymptoteSlip  = 0.5f;
		ssR.asymptoteValue = 0.75f;
		ffL.stiffness = frontForwardGrip;
		ssL.stiffness = frontSideGrip;
		ffR.stiffness = rearForwardGrip;
		ssR.stiffness = rearSideGrip;
		frontLeftWheel.forwardFriction  = ffL;
		frontLeftWheel.sidewaysFriction = ssL;
		frontRightWheel.forwardFriction  = ffL;
		frontRightWheel.sidewaysFriction = ssL;
		rearLeftWheel.forwardFriction  = ffR;
		rearLeftWheel.sidewaysFriction = ssR;
		rearRightWheel.forwardFriction  = ffR;
		rearRightWheel.sidewaysFriction = ssR;
		
	}
	
/// <summary>
/// Counts the start immediately but saves only after 10.5 seconds. If the object is disabled or
/// destroyed first, the coroutine stops and nothing is written.
/// </summary>
IEnumerator AddTds (){  
 topdogstarted = topdogstarted +1;
		added = false; 
		yield return new WaitForSeconds(10.5f);
	
		PlayerPrefs.SetInt(tdsKey, topdogstarted); 
	
PlayerPrefs.Save();
 
	}
	
	
	
	/// <summary>
	/// Hands control to a fixed reverse. At 600 torque, a verticalInput of -4 sends 600 × -4 × 10 =
	/// -24000 to each front wheel for 0.5 seconds. The steering flag clears first, and navigation
	/// resumes 0.25 seconds later. The reversing flag keeps Update from starting another reverse
	/// meanwhile.
	/// </summary>
	IEnumerator ReverseLeft(){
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
			stucktime = 0;
			Navigate = true;
			reversing = false;
		
		
		}
		
		/// <summary>
		/// Mirror of ReverseLeft, with the front wheels turned the other way.
		/// </summary>
		IEnumerator ReverseRight(){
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
	
	void Update(){
		
		// In the world final the rolling start ends after 13 seconds of accumulated time.
		// Otherwise the timer stays at zero and only the startrace trigger ends it.
		if(rollingstart){
		
		if(worldfinal == true)
		{
		time = time +Time.deltaTime;
		if(time >13){
		rollingstart = false;
		}

		}
			else{
			time = 0;
		}
		
		engineTorque = rollingpower;
		
		}
		
		else{
		
		if(carhealth < 300 && finished == false){
		engineTorque = originalpower;
		}
		
		
		// Below 20 mph, steering doubles from the default 20 to 40 so the car can turn tight
		// corners at low speed.
		if(speed < 20f){
		steeringSensitivity = 40f;
		}
		
		else {
		steeringSensitivity = origsteer;
		}
		}
		if(finished){
		// Above 2 mph a finished car gets negative throttle, which FixedUpdate sends to the front
		// wheels as reverse torque until the car stops.
		if(speed >2){
		verticalInput = -0.5f;
		steeringSensitivity = 10f;
		}
		else {
		engineTorque = 0; 
		originalpower = 0; 
		}
		
	}
		else{
		
	
		// Turns carhealth into crash counts each frame and resets it, so impacts add up only
		// within a single frame. A total of exactly 17.5 carries over to the next frame.
		if(carhealth <17.5f ){
			carhealth =0;
				}
		
		if(carhealth >17.5f)
		{
				damagecount = damagecount +1;
				carhealth = 0;
		}
		
		// More crashes than maxcrash retire the car. maxcrash is compared only, never changed
		// here.
		if(damagecount >maxcrash){
			 engineTorque = 0; 
			 Navigate = false;
		}
		
		}
		if(Navigate){
		NavigateTowardsWaypoint();
		
		
		}
		
		// Negative speeds, when rolling backwards, also count toward stucktime.
		if(speed <3){
		stucktime = stucktime + Time.deltaTime; 
		}
		
		else
		stucktime = 0;
		
		
		
		// Without survivebool, the car must be stuck for 0.75 seconds once 20 seconds have passed.
		// With survivebool, it must be stuck for randomtime (0.75 to 10 seconds) once 5 seconds
		// have passed. NavigateTowardsWaypoint sets exactly one maxsteer flag, so at most one
		// reverse starts.
		if(finished == false && reversing == false)
		if((stucktime > 0.75f && Time.timeSinceLevelLoad >20 && survivebool == false ) || (stucktime > randomtime && Time.timeSinceLevelLoad >5 && survivebool == true)){
			
			if(maxsteer1)
			{
				Navigate = false;
				StartCoroutine(ReverseLeft());
			}
			if(maxsteer2)
			{
				Navigate = false;
				
				StartCoroutine (ReverseRight());
			}
		}
	
		if(playerRigidbody!=null){
	// Full velocity magnitude in mph. FixedUpdate later overwrites it with the signed forward
	// component.
	speed = playerRigidbody.velocity.magnitude * 2.237f;
			}
		
			if(mphText!=null){
				mphText.text= speed.ToString("F0") ;
				
			}
		
	}

	void FixedUpdate()
	{
	
	if(FollowIn == true)
	{
	verticalInput = push;
	}
	
		// Unlike the other controller, an exact tie clears shouldbrake.
		if(speed >cornerspeed){
		shouldbrake = true;
		}
		else
		shouldbrake = false;
	
		// Brake latches brakeInput, which stays set until the speed drops below cornerspeed while
		// navigating.
		if(Brake && FollowIn == false && shouldbrake == true){
		brakeInput = true;
		}
		
		if(shouldbrake == false && Navigate == true && finished == false)
		{
		brakeInput = false;
		verticalInput = 1;
		}
		
	
		
		// All four wheels get reverse torque from the brake values.
		if(brakeInput == true && shouldbrake == true && FollowIn == false){
		
		verticalInput = brakepower;
			frontRightWheel.motorTorque = frontrightbrake * verticalInput;
			frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
			rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
			rearRightWheel.motorTorque = rearrightbrake * verticalInput;
		}
	
		
		else {
		// Keeps a stopped-navigation car pushing forward until stucktime reaches 0.75. This is how
		// a reverse keeps its -4 input.
		if(finished == false && Navigate == false && stucktime<0.75)
		{
		verticalInput =1;
		}
		frontRightWheel.motorTorque = 0;
		frontLeftWheel.motorTorque = 0;
		rearLeftWheel.motorTorque = 0;
		rearRightWheel.motorTorque = 0;
		
		}
		
	
		// Runs after either branch, so braking front wheels get engineTorque × brakepower × 10
		// instead. At 600 this gives -4500, while the rear wheels keep -225.
		frontLeftWheel.motorTorque = engineTorque * verticalInput *10f;
		frontRightWheel.motorTorque = engineTorque * verticalInput * 10f;
		speed = Vector3.Dot(GetComponent<Rigidbody>().velocity,transform.forward) * 2.237f;
		
		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;

		ApplyDownForce();
				
		}

	void ApplyDownForce(){
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		playerRigidbody.AddForceAtPosition(force *-thisTransform.up, thisTransform.position);
	}

	void NavigateTowardsWaypoint()
	{
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3 (target.position.x,transform.position.y,target.position.z));
		
		// Same sideways ratio as the other controller: a waypoint at local (3, 0, 4) gives 0.6.
		horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
		
		
		if(Mathf.Abs(horizontalInput) > 0.9f && FollowIn == false){
		verticalInput = 1f;
		}
		// Below 15 mph, full throttle unless reversing or finished.
		if(speed<15 && Reverseie == false && Navigate == true && finished == false)
		verticalInput = 1;
		
		
		// A horizontalInput of exactly zero sets maxsteer2, which sends a stuck car into
		// ReverseRight.
		if(horizontalInput > 0)
		{
		maxsteer1 = true;
		maxsteer2 = false;
		
		}
		else
		{ maxsteer2 = true;
		maxsteer1 = false;
		}
		
		
	}
		 
	void OnTriggerStay(Collider other){
		
		var objecthit = other.GetComponent<Collider>();
		
		// The Brake latch is skipped while following in.
		if (objecthit.CompareTag("Brake") && FollowIn == false){
			Brake = true; 
		}
		
		// Repeated each step inside a caution zone: full throttle against drag 0.6.
		if (objecthit.CompareTag("caution")){
			verticalInput = 1;
			
		this.GetComponent<Rigidbody>().drag = 0.6f;
			
		}
		if( objecthit.CompareTag("startrace") && Navigate == true)
		{
			rollingstart = false;
		}
		}

 /// <summary>
 /// Leaving any trigger restores drag and power. It does not clear brakeInput, which FixedUpdate
 /// clears later.
 /// </summary>
 void OnTriggerExit(Collider other){
		Brake = false;  
		FollowIn = false;
		this.GetComponent<Rigidbody>().drag = 0.05f;
		 verticalInput = verticalInput; 
		 engineTorque = originalpower; 
 }

 
 
void OnTriggerEnter(Collider other){
		if (other.GetComponent<Collider>().tag == "FollowIn"){
		FollowIn = true; 
		}
		
		 
	
	}
	
 
	void OnCollisionEnter(Collision otherCollider){
		float impact = otherCollider.relativeVelocity.magnitude; 
		if(damage == true)
		carhealth = carhealth + impact;
		
		// Random.Range with ints excludes the upper bound, so any clip index is valid. An empty
		// bighitSounds array gives index 0, and that lookup throws.
		if(impact > 17.5f)
		{
		whichCue = Random.Range(0, bighitSounds.Length);
		bighit.PlayOneShot(bighitSounds[whichCue]);
		}
	}
	
	}
