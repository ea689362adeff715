/*
 * Drives an AI race car by aiming its front wheel colliders at one of three waypoint transforms
 * and sending motor torque to the rear wheels. Start copies the tuning fields into the suspension
 * and friction settings once. Each frame, Update picks drag and engine torque from a set of public
 * flags and calls NavigateTowardsWaypoint while Navigate is set. FixedUpdate turns verticalInput
 * and horizontalInput into torque and steer angles. Trigger callbacks and collision damage write
 * the same flags, and leaving any trigger clears most of them. Once Navigate goes false, the car
 * turns off two sibling components and coasts to a stop with a fixed steer.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerLegend3 : MonoBehaviour {
	
	[Header("Car Performance Settings")]
	[Space(10)]
	[Tooltip("Power of the Vehicle Engine")]
	public float engineTorque = 600f;
	/// <summary>
	/// Engine torque used in place of randompower while rollingstart and Navigate are both set.
	/// </summary>
	public float rollingpower = 40;
	/// <summary>
	/// Per-wheel braking values. While brakeInput is set, FixedUpdate multiplies them by a
	/// verticalInput of -1, so 300 becomes a motorTorque of -300, a reverse drive torque.
	/// </summary>
	public float frontleftbrake = 300f;
	public float frontrightbrake = 300f;
	public float rearleftbrake = 300f;
	public float rearrightbrake = 300f;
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
	public float fakebrake = 300000f;
	/// <summary>
	/// Scales the squared velocity in ApplyDownForce, so the push grows fast with speed.
	/// </summary>
	public float downForce = 3f;
	/// <summary>
	/// Speed threshold in mph. Above it shouldbrake is raised, and below it NavigateTowardsWaypoint
	/// forces full throttle. It drops to 0.1 once navigation stops, and OnTriggerExit puts back the
	/// value saved in recover.
	/// </summary>
	public float cornerspeed = 30;
	public float recoveryspeed = 10;
	public float backtoraceline = 85;
	private float force;
	public float pressure = 1f;
	/// <summary>
	/// In mph. Update writes the full velocity magnitude and FixedUpdate overwrites it with the
	/// forward component, so the value turns negative while rolling backwards.
	/// </summary>
	public float speed = 0;
	private float savecornerspeed;
	
	/// <summary>
	/// Copy of the starting cornerspeed that OnTriggerExit restores after the retire branch or
	/// other code changes it.
	/// </summary>
	private float recover;

    [Header("Current Vehicle Wheel Colliders")]
    [Space(10)]
    public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;
	public Text mphText;
	/// <summary>
	/// Set by enginepower to Random.Range(powermin, powermax). For ints the upper bound is
	/// excluded, so 500 and 600 give 500 to 599. It becomes engineTorque once rollingstart is
	/// false.
	/// </summary>
	public int randompower;
	public int powermin;
	public int powermax;
	/// <summary>
	/// Grows by one per collision faster than 1 m/s, whatever the impact size. Over 100 it stops
	/// navigation outright, and over 33 it does so when the car is also above 63 mph on the left
	/// target.
	/// </summary>
	public float damage = 0;
	private Rigidbody playerRigidbody; 
	private Transform thisTransform;
	
	public Transform centerOfMassTransform;

    /// <summary>
    /// Throttle factor. The values written are -1, -0.5, 0 and 1, and FixedUpdate multiplies them
    /// by engineTorque times 10.
    /// </summary>
    public float verticalInput = 0f;
	public float horizontalInput = 0f;
	public bool brakeInput = false;
	public bool shouldbrake = false;
	public bool maxsteer1 = false;
	public bool maxsteer2 = false;
	public bool steerwide = false;
	public bool rollingstart = false;
	public bool caution = false;

	/// <summary>
	/// Choose which transform NavigateTowardsWaypoint aims at. Its checks run middle, right, then
	/// left, so left wins when several flags are set.
	/// </summary>
	public bool middletarget = false;
	public bool lefttarget = false;
	public bool righttarget = false;


    [Space(10)]
    public Vector3 RelativeWaypointPosition;

    public Transform target;
    public Transform left;
    public Transform right;
	
	public bool carinfront = false;
	public bool clear = false;

	public bool moveinside = false;
	public bool Navigate = false;
	public bool FollowIn = false;
	public GameObject cautionobj;
	public GameObject restart;

	// Use this for initialization
	void Start(){
		savecornerspeed = cornerspeed;
		recover = cornerspeed;
		// Global physics setting that applies to every rigidbody created afterwards, not only this
		// car.
		Physics.defaultSolverIterations = 10;
		
		thisTransform = transform;
		playerRigidbody = this.GetComponent<Rigidbody>();
		
		if(centerOfMassTransform != null){
			// The localPosition is used directly as a rigidbody-local center of mass, which
			// matches only when the marker is a direct child of the car.
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition; 	
		}
		else if(centerOfMassTransform == null)
		{
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
		}
		
		// Suspension and friction are applied only here, so editing these fields at runtime has no
		// effect.
		frontLeftWheel.suspensionDistance  = frontSuspHeight;
		frontRightWheel.suspensionDistance = frontSuspHeight;
		rearLeftWheel.suspensionDistance   = rearSuspHeight;
		rearRightWheel.suspensionDistance  = rearSuspHeight;

		// JointSpring is a struct, so each wheel receives its own copy of the same values.
		JointSpring   suspensionSpring = new JointSpring();
		suspensionSpring.damper = suspDamping;
		suspensionSpring.spring = suspSpring;
		suspensionSpring.targetPosition = suspTarget;
		frontLeftWheel.suspensionSpring  = suspensionSpring;
		frontRightWheel.suspensionSpring = suspensionSpring;
		rearLeftWheel.suspensionSpring   = suspensionSpring;
		rearRightWheel.suspensionSpring  = suspensionSpring;

        // The L curves go to the front wheels and the R curves to the rear. The curve shapes are
        // identical, and only stiffness comes from the grip fields.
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
		/// Yields once and then rolls a new randompower. Runs on each finish-line entry.
		/// </summary>
		IEnumerator enginepower(){
			yield return new WaitForSeconds(0);
			randompower = Random.Range(powermin, powermax);
	}
	
	 /// <summary>
	 /// Shows cautionobj after three seconds. OnTriggerStay may start this every physics step while
	 /// its condition holds, so several timers can run at once.
	 /// </summary>
	 IEnumerator GoYellow(){
		yield return new WaitForSeconds(3);
		cautionobj.SetActive(true);
	}
	
	void Update(){
		// Either heavy damage, or moderate damage at high speed on the left target, retires the
		// car for good.
		if((damage >33 && speed >63 && lefttarget) || damage >100){
		Navigate = false;
		}
		
		// Drag ladder: caution gives 0.44, caution plus clear gives 1.1, and no caution gives 0.1.
		// NavigateTowardsWaypoint may overwrite drag again later in the same frame.
		if(caution == true){
		this.GetComponent<Rigidbody>().drag = 0.44f;
		righttarget = true;
		
		}
		
		if (caution == false){
		this.GetComponent<Rigidbody>().drag = 0.1f;
		}
		
		if (caution == true && clear == true){
		this.GetComponent<Rigidbody>().drag = 1.1f;
		}
		
		if(rollingstart == true && Navigate){
		engineTorque = rollingpower;
		}
		if(rollingstart == false && Navigate){
		engineTorque = randompower;
		}
		
		if(Navigate){
		NavigateTowardsWaypoint();
		
		if(playerRigidbody!=null){
	// 2.237 converts m/s to mph, so 10 m/s shows as "22 MPH" with F0 rounding.
	speed = playerRigidbody.velocity.magnitude * 2.237f;
			}
		
			if(mphText!=null){
				mphText.text= speed.ToString("F0") + " MPH";
				
			}
		}
		
		// Retire branch, repeated every frame. GetComponent returns null when a component is
		// absent, so both components must sit on this GameObject or the .enabled access throws.
		if(Navigate == false){
		
		
	GetComponent<RespawnaidragforceBanger>().enabled = false;
	GetComponent<WaypointProgressTrackerBanger>().enabled = false;
	
		// With steeringSensitivity 20 this holds the front wheels at -10 degrees.
		horizontalInput = -0.5f;
		this.GetComponent<Rigidbody>().drag = 0.6f;
		cornerspeed = 0.1f;
		engineTorque = 0;
		
	// With engineTorque at 0, the rear torque in FixedUpdate is zero, so the car slows on drag
	// 0.6. Between 1 and 5 mph, verticalInput keeps whatever value it had.
	if(speed > 5)
		{
		verticalInput = -0.5f;
		
		frontRightWheel.motorTorque = 0;
		frontLeftWheel.motorTorque = 0;
		rearRightWheel.motorTorque = 0;
		rearLeftWheel.motorTorque = 0;
		}
	if(speed < 1 ){
		verticalInput = 0;
		
		frontRightWheel.motorTorque = 0;
		frontLeftWheel.motorTorque = 0;
		rearRightWheel.motorTorque = 0;
		rearLeftWheel.motorTorque = 0;
		
		
		
		}
		
		}
	}

	void FixedUpdate(){
		 
		// A speed exactly equal to cornerspeed leaves shouldbrake unchanged.
		if(speed >cornerspeed){
		shouldbrake = true;
		}
	
		if(speed <cornerspeed ){
		shouldbrake = false;
		}
		
	
		
		// Braking drives all four wheels backwards through motorTorque, and brakeTorque is never
		// used.
		if(brakeInput){
		
		verticalInput = -1;
			frontRightWheel.motorTorque = frontrightbrake * verticalInput;
			frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
			rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
			rearRightWheel.motorTorque = rearrightbrake * verticalInput;
		}
	
		
		else {
		verticalInput = verticalInput;
		frontRightWheel.motorTorque = 0;
		frontLeftWheel.motorTorque = 0;
		
		// Rear-wheel drive: 600 torque at verticalInput 1 gives 6000 on each rear wheel.
		rearLeftWheel.motorTorque = engineTorque * verticalInput *10f;
		rearRightWheel.motorTorque = engineTorque * verticalInput * 10f;
		
		}
		
		
		// The dot product with transform.forward keeps only the forward part of the velocity, so a
		// sideways slide reads lower here than in Update.
		speed = Vector3.Dot(GetComponent<Rigidbody>().velocity,transform.forward) * 2.237f;
		
		// horizontalInput lies in the range -1 to 1, so with sensitivity 20 the steer angle ranges
		// from -20 to 20 degrees.
		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;

		ApplyDownForce();
		
	}

	void ApplyDownForce(){
		// At 30 m/s with downForce 3, the force is 3 × 900 = 2700, applied along -up at the car's
		// origin.
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		playerRigidbody.AddForceAtPosition(force *-thisTransform.up, thisTransform.position);
	}

	void NavigateTowardsWaypoint()
	{
	
		if(middletarget == true){
		// The waypoint is moved to the car's own height so that a height difference does not
		// change the steering ratio.
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3 (target.position.x*1,transform.position.y,target.position.z*1));
		}
		if(righttarget == true){
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3 (right.position.x*1,transform.position.y,right.position.z*1));
		}
		if(lefttarget == true){
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3 (left.position.x*1 ,transform.position.y,left.position.z*1));
		}
		
		// The sideways share of the direction. A waypoint at local (3, 0, 4) gives 3/5 = 0.6. A
		// waypoint at the car's own position gives a zero magnitude and a NaN result.
		horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
		
		// Above 0.9, the waypoint lies more than about 64 degrees off the nose, and the car takes
		// full throttle to swing around.
		if(Mathf.Abs(horizontalInput) > 0.9f){
		verticalInput = 1f;
		}
		
		// With no side target, aim at the middle. A side flag clears middletarget a few lines
		// below, even when it was just set.
		if(righttarget == false && lefttarget == false){
		middletarget = true;
		}
		
		if(caution == false && righttarget == true && lefttarget == true){
		middletarget = true;
		this.GetComponent<Rigidbody>().drag = 0.34f;
		}
		if(righttarget == true || lefttarget == true){
		middletarget = false;
		}
		
		if(speed<10 && maxsteer2){
		}
		
		if(speed > 1115 && Time.timeSinceLevelLoad > 20){
		Navigate = false;
		}
		// Below cornerspeed the car goes to full throttle. Above it, verticalInput is left as it
		// was.
		if(speed < cornerspeed){
		verticalInput = 1;
		}
		
		// These drag checks read the maxsteer flags from the previous call, because the flags are
		// updated only after them.
		if(caution == false && (maxsteer1 == true || maxsteer2 == true)){
	this.GetComponent<Rigidbody>().drag = 0.25f;
		}
		
		// Steering beyond ±0.5 counts as a hard turn in that direction.
		if(horizontalInput > 0.5f){
		maxsteer1 = true;
		}
		else {
		maxsteer1 = false;
		}
		if(horizontalInput < -0.5f){
		maxsteer2 = true;
		}
		else
			maxsteer2 = false;
		
		if(caution == false && maxsteer1 == false && maxsteer2 == false){
		this.GetComponent<Rigidbody>().drag = 0.1f;
		}
		
		// Braking lasts only while speed exceeds cornerspeed.
		if(brakeInput == true && shouldbrake == false){
		brakeInput = false;
		}
		
		if(brakeInput == true && shouldbrake == true){
		brakeInput = true;
		}
		
		// A car ahead raises drag to 0.34 in the first minute and to 0.14 after that. At exactly
		// 60 seconds neither branch applies.
		if(caution == false && carinfront == true && Time.timeSinceLevelLoad < 60){
		this.GetComponent<Rigidbody>().drag = 0.34f;
		}
		
		if(caution == false && carinfront == true && Time.timeSinceLevelLoad > 60){
		this.GetComponent<Rigidbody>().drag = 0.14f;
		}
		
		
	}
		 
	/// <summary>
	/// Runs every physics step for each overlapping trigger, so these flags are set again
	/// continuously while inside.
	/// </summary>
	void OnTriggerStay(Collider other){
		if (other.GetComponent<Collider>().tag == "outlane" && caution == false){
		righttarget = true;
		
		}
		
		if (other.GetComponent<Collider>().tag == "inlane" && caution == false){
		lefttarget = true;
		
		}

		if (other.GetComponent<Collider>().tag == "avoidcar" ){
		carinfront = true;
		
		}
		
		
		if (other.GetComponent<Collider>().tag == "clear"){
		clear = true;
		
		}
		if (other.GetComponent<Collider>().tag == "Brake" && Navigate == true){
			brakeInput = true; 
		}
		
			if (other.GetComponent<Collider>().tag == "SteerWide" && Navigate == true){
			steerwide = true;
		}
		
			// Entering a caution zone retires the car through Update's Navigate-false branch.
			if (other.GetComponent<Collider>().tag == "caution"){
			
		Navigate = false;
		this.GetComponent<Rigidbody>().drag = 0.6f;
			
		}
			
			// Caution then makes Update force righttarget every frame.
			if (other.GetComponent<Collider>().tag == "yellow"){
			caution = true;
			
			}
			
		if( other.GetComponent<Collider>().tag == "startrace" && Navigate == true)
		{
		engineTorque = 75; 
		}
			
		// A slow, lightly damaged car that is still navigating after 20 seconds starts the delayed
		// caution display.
		if(speed < 5f && damage <33f && Navigate == true && Time.timeSinceLevelLoad >20){
				StartCoroutine(GoYellow());
			}
			
	}

 /// <summary>
 /// Runs on leaving any trigger, whatever its tag. Flags set by a trigger the car is still inside
 /// are cleared until that trigger's next OnTriggerStay sets them again.
 /// </summary>
 void OnTriggerExit(Collider other){
 
 lefttarget = false;
 righttarget = false;
 cornerspeed = recover;
 brakeInput = false;
 FollowIn = false;
 brakeInput = false;
 clear = false;
 caution = false;
 carinfront = false;
 steerwide = false;
 
 verticalInput = verticalInput;

 }

 
 
void OnTriggerEnter(Collider other){
// FollowIn is set only when the car enters the trigger while already braking.
if (other.GetComponent<Collider>().tag == "FollowIn" && brakeInput == true){
		FollowIn = true; 
		}
		
		if (other.GetComponent<Collider>().tag == "moveinside" ){
		
		}
		
		// Clearing rollingstart makes Update switch engineTorque to randompower.
		if( other.GetComponent<Collider>().tag == "startrace" && Navigate == true)
		{
		rollingstart = false;
		}
	
	
		if (other.GetComponent<Collider>().tag == "finishline"){
		StartCoroutine(enginepower());
		
		}
	}
	
 
	void OnCollisionEnter(Collision otherCollider){
		// relativeVelocity is in m/s, so only contacts faster than 1 m/s count as damage.
		if(otherCollider.relativeVelocity.magnitude >1){
			damage = damage +1; 
		}
	}
	
	
	}
