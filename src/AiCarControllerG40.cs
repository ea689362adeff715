/*
 * Drives an AI car that steers toward one of three targets (middle, left or right), picked from
 * lane flags set by trigger zones. Start sets up centre of mass, suspension and friction. Update
 * chooses engineTorque (rollingpower during a rolling start, otherwise the random `randompower`),
 * navigates and shows speed, or slows the car once `Navigate` is false. FixedUpdate compares speed
 * with cornerspeed to set `shouldbrake`, applies brake or drive torque, counts `damage` while
 * stuck, steers and adds downforce. Trigger enters and stays set lane, braking, caution and start
 * flags, and any trigger exit clears them. A "finishline" trigger rolls a new engine power through
 * the enginepower coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;



[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerG40 : MonoBehaviour
{
	[Space(10)]
	[Header("Current Vehicle Wheel Colliders")]
	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;
		
			/// <summary>
			/// Drawn by enginepower. Until the first draw it holds its inspector value, and after
			/// the rolling start it becomes engineTorque every frame.
			/// </summary>
			public int randompower;
			public int powermin;
			public int powermax;
		
		float force;
		public float speed;
		float savecornerspeed;
    float recover;
    public Text mphText;
    /// <summary>
    /// Goes up by one each physics step while navigating below 4 mph, more than 20 s after level
    /// load.
    /// </summary>
    public float damage;

		Rigidbody playerRigidbody;
		Transform thisTransform;
		public Transform centerOfMassTransform;
		public float verticalInput;
		public float horizontalInput;
		public bool brakeInput;
		/// <summary>
		/// Set by FixedUpdate from speed against cornerspeed. Braking is released once it goes
		/// false.
		/// </summary>
		public bool shouldbrake;
	 public bool maxsteer1;
	  public bool maxsteer2;
		public bool steerwide;
	  public bool rollingstart;
	/// <summary>
	/// Middle, left and right choose which of target, left or right NavigateTowardsWaypoint aims
	/// at.
	/// </summary>
	public bool middletarget;
	public  bool lefttarget;
	public bool righttarget;
	  
	  
	  
	[Space(10)]
	public Vector3 RelativeWaypointPosition;

	public Transform target;
	public Transform left;
	public Transform right;
	/// <summary>
	/// Set by an "avoidcar" zone. It raises drag until the car leaves a trigger.
	/// </summary>
	public bool carinfront;
	public bool clear;
	public bool moveinside;
	public bool Navigate;
	public bool FollowIn;
	
	/// <summary>
	/// Activated when the car is under 10 mph while steering hard left.
	/// </summary>
	public GameObject keepin;
	  
	[Space(10)] 
	[Tooltip("Power of the Vehicle Engine"), Header("Car Performance Settings")]
	public float engineTorque = 600.0f;
	public float rollingpower = 40;
	 public float frontleftbrake = 300.0f;
	 public float frontrightbrake = 300.0f;
	 public float rearleftbrake = 300.0f;
	 public float rearrightbrake = 300.0f;
	[Tooltip("Input sensitivity for the sharpness of the steering")]
	public float steeringSensitivity = 20.0f;

	[Tooltip("Increase for longer suspension, vehicle will ride higher")]
	public float frontSuspHeight = 0.3f; // Current Front Suspension Height
	public float rearSuspHeight = 0.3f; // Current Rear Suspension Height

	[Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
	public float suspSpring = 35000; // Suspension Spring
	[Tooltip("Raise this value to quicken the suspension response")]
	public float suspDamping = 1200;
	public float suspTarget = 0.5f; // Suspension target position near the wheels (between 0.1 - 0.9)

	public float frontForwardGrip = 2.0f;
	public float frontSideGrip = 1.5f;

	public float rearForwardGrip = 2.0f;
	public float rearSideGrip = 1.65f;

	

	  public float fakebrake = 300000;
	public float downForce = 3;
	
	public float cornerspeed = 30;
	public float recoveryspeed = 10;
	public float backtoraceline = 85;
	public float pressure = 1;
	
	
	
	


	// Use this for initialization
	void Start()
	{
	
		
		
		savecornerspeed = cornerspeed;
		
		recover = cornerspeed;
		
		// Global physics setting. Whichever car script's Start runs last decides the value.
		Physics.defaultSolverIterations = 10;
		// Assign the AI Vehicle's Transform to the script
		thisTransform = transform;
		// Assign the AI Vehicle's rigidbody to the script
		playerRigidbody = GetComponent<Rigidbody>();
		// If we assigned an object to the Center Of Mass transform in the inspector, set the COM Transform to it
		if (centerOfMassTransform != null)
		{
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
		}
		else if (centerOfMassTransform == null)
		{
			Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
		}

		// Assign WheelCollider Suspension information, this is for the vehicle settings.
		frontLeftWheel.suspensionDistance = frontSuspHeight;
		frontRightWheel.suspensionDistance = frontSuspHeight;
		rearLeftWheel.suspensionDistance = rearSuspHeight;
		rearRightWheel.suspensionDistance = rearSuspHeight;

		// Create a Temp JointSpring variable from the suspension settings.
		JointSpring tempSpring = new JointSpring();
		tempSpring.damper = suspDamping;
		tempSpring.spring = suspSpring;
		tempSpring.targetPosition = suspTarget;

		// Assign all the Wheel Colliders in the car from the temporary JointSpring
		frontLeftWheel.suspensionSpring = tempSpring;
		frontRightWheel.suspensionSpring = tempSpring;
		rearLeftWheel.suspensionSpring = tempSpring;
		rearRightWheel.suspensionSpring = tempSpring;

		// Create a temp Forward and Sideways WheelFriction Curves
		WheelFrictionCurve tempFF = new WheelFrictionCurve();
		WheelFrictionCurve tempSF = new WheelFrictionCurve();
		WheelFrictionCurve tempFR = new WheelFrictionCurve();
		WheelFrictionCurve tempSR = new WheelFrictionCurve();

		// Create a Temporary 00 default Curve
		tempFF.extremumSlip = 0.4f;
		tempFF.extremumValue = 1.0f;
		tempFF.asymptoteSlip = 0.8f;
		tempFF.asymptoteValue = 0.5f;

		tempSF.extremumSlip = 0.2f;
		tempSF.extremumValue = 1.0f;
		tempSF.asymptoteSlip = 0.5f;
		tempSF.asymptoteValue = 0.75f;

		tempFR.extremumSlip = 0.4f;
		tempFR.extremumValue = 1.0f;
		tempFR.asymptoteSlip = 0.8f;
		tempFR.asymptoteValue = 0.5f;

		tempSR.extremumSlip = 0.2f;
		tempSR.extremumValue = 1.0f;
		tempSR.asymptoteSlip = 0.5f;
		tempSR.asymptoteValue = 0.75f;

		tempFF.stiffness = frontForwardGrip;
		tempSF.stiffness = frontSideGrip;
		tempFR.stiffness = rearForwardGrip;
		tempSR.stiffness = rearSideGrip;

		// Assign all the Wheel Friction values to the Wheel
		frontLeftWheel.forwardFriction = tempFF;
		frontLeftWheel.sidewaysFriction = tempSF;
		frontRightWheel.forwardFriction = tempFF;
		frontRightWheel.sidewaysFriction = tempSF;
		rearLeftWheel.forwardFriction = tempFR;
		rearLeftWheel.sidewaysFriction = tempSR;
		rearRightWheel.forwardFriction = tempFR;
		rearRightWheel.sidewaysFriction = tempSR;
	
	
			
			
		
	}
		
		/// <summary>
		/// Yields once, then draws the power. Integer Random.Range excludes the max, so min 500 and
		/// max 700 give 500 to 699.
		/// </summary>
		IEnumerator enginepower(){

										yield return new WaitForSeconds(0);
										randompower = UnityEngine.Random.Range(powermin, powermax);
										


										}
		

	void Update()
	{
		
		// One of these two always runs, so engineTorque set elsewhere, such as the "startrace"
		// value of 75, lasts only until the next frame.
		if (rollingstart){
									engineTorque = rollingpower;
							}
		
		
		if (!rollingstart){
									engineTorque = randompower;
							}
		
		
		
		
		if (Navigate)
		{
			NavigateTowardsWaypoint();

			if (playerRigidbody != null)
			{
				// Calculate the Speed of the Vehicle
				speed = playerRigidbody.velocity.magnitude * 2.237f;
			}

			if (mphText != null)
			{
				// Set the UI Text component to show the current speed
				mphText.text = speed.ToString("F0") + " MPH";
			}
		}
		
		if (!Navigate)
		{
					// Both components must be on this GameObject, or the access fails each frame.
					GetComponent<RespawnaidragforceRC>().enabled =(false);
							GetComponent<WaypointProgressTrackerBanger>().enabled =(false);

					
        // Straight wheels, light drag and a near-zero cornerspeed, so shouldbrake stays true at
        // almost any forward speed.
        horizontalInput = 0;
        GetComponent<Rigidbody>().drag = (0.1f);
							cornerspeed = 0.1f;
							
								// Zeroing torque here is brief. Without brakeInput, FixedUpdate
								// then drives the rear wheels at engineTorque * -0.5 * 10, for
								// example -3000 with power 600, pulling the car back.
								if(speed > 5){
								
							verticalInput = -0.5f;
							frontRightWheel.motorTorque =0;
		     frontLeftWheel.motorTorque =0;
		      rearRightWheel.motorTorque =0;
		     rearLeftWheel.motorTorque =0;
		}
		
		
		  // Negative speed while rolling back also passes, which cuts engine power to 0 until the
		  // next Update restores randompower.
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
		
		
		        // At exactly cornerspeed, shouldbrake keeps its previous value.
		        if (speed > cornerspeed)
		       {
		          
		         shouldbrake = true;

		}

		     if (speed < cornerspeed)
		       {
		          
		         shouldbrake = false;
		
		      }
		
		// All four wheels get the brake value times -1, for example -300 each, so braking is done
		// as reverse motor torque.
		if (brakeInput)
		{
			verticalInput = -1f;
			frontRightWheel.motorTorque =(frontrightbrake) * verticalInput;
		     frontLeftWheel.motorTorque =(frontleftbrake) * verticalInput;
		      rearLeftWheel.motorTorque =(rearleftbrake) * verticalInput;
		      rearRightWheel.motorTorque =(rearrightbrake) * verticalInput;

		} else
			
			{
			frontRightWheel.motorTorque =0;
		     frontLeftWheel.motorTorque =0;
		      rearLeftWheel.motorTorque = engineTorque * verticalInput * 10;
		       rearRightWheel.motorTorque = engineTorque * verticalInput * 10;
		       
		       
			}
			
			 // Counts stuck time only while navigating and after the first 20 s.
			 if (Navigate && speed < 4 && Time.timeSinceLevelLoad > 20){
			damage++;
			
		}
		

		// Calculate the Speed of the Vehicle

		// This is set up to be dependant on the current direction the vehicle is facing, turn off to get the speed independant to the direction it's facing.
		speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;

		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;

       ApplyDownForce();
	}

		

	void ApplyDownForce()
	{
		// Calculate the vehicle current speed multipled by the Downforce
		force = downForce * playerRigidbody.velocity.sqrMagnitude;

		// Adds the Downforce to the Car
		playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
	}

		/// <summary>
		/// The checks run in order, so left beats right and right beats middle. With none set,
		/// RelativeWaypointPosition keeps its last value.
		/// </summary>
		void NavigateTowardsWaypoint()
	{
		// Calculate the direction the Waypoint is from the car
		if(middletarget){
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x * 1,
			transform.position.y,
			target.position.z * 1));
		}
		
		if (righttarget){
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(right.position.x *1,
			transform.position.y,
			right.position.z * 1));
		}

		if (lefttarget){
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(left.position.x * 1,
			transform.position.y,
			left.position.z * 1));
		}

		// Calculate how much we should steer by.
		horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;

			if (Mathf.Abs(horizontalInput) > 0.9f)
		{
			verticalInput = 1f;

		}

		
		
		
			
		      // The flag rules below resolve in order. With both lane flags set, 906 makes middle
		      // true and 913 makes it false again, so the left target stays in use.
		      if (!righttarget && !lefttarget)
		       {
		        middletarget = true;
		        

		}


		 if (righttarget && lefttarget)
		       {
		        middletarget = true;
		        

		}
		
		       if (righttarget || lefttarget)
		       {
		        middletarget = false;
		        

		}
		
		if (speed < 10 && maxsteer2)
		
		{
		keepin.SetActive(true);
		
			
		}
		
	
    if (speed > 1115 && Time.timeSinceLevelLoad > 20)
    {
      Navigate = false;
    }
		
		// Full throttle whenever speed is under cornerspeed.
		if (speed < cornerspeed)
        		{
				
				verticalInput = 1f;
				
		      
		
				}

           
		
		// The steering flags tested here still hold the previous call's values, because they are
		// updated just below.
		if (maxsteer1 || maxsteer2){
							GetComponent<Rigidbody>().drag = (0.25f);
							
						}
						
						
				
						
						 // 0.5 is the sine of 30 degrees, so maxsteer1 means the target is more
						 // than 30 degrees to the right and maxsteer2 more than 30 degrees to the
						 // left.
						 if (horizontalInput > 0.5f){
							
							maxsteer1 = true;
							
						} else
						
						{
		         
		         maxsteer1 = false;
		      
						}
						
						
						if(horizontalInput < -0.5f){
							
							maxsteer2 = true;
							
						} else
						
						{
		         
		         maxsteer2 = false;
		         
		   
						}
		
		
		
		
			
		// Uses the fresh flags, so drag returns to 0.1 as soon as the car is within 30 degrees of
		// the target.
		if(!maxsteer1 && !maxsteer2){
							GetComponent<Rigidbody>().drag = (0.1f);
							
						}
						
			// Braking latched by a "Brake" zone is dropped once FixedUpdate finds speed at or
			// below cornerspeed.
			if (brakeInput &&  !shouldbrake)
						{
		         brakeInput = false;
						}
						
						
						if (brakeInput &&  shouldbrake)
						{
		         brakeInput = true;
		         
						}			
						
						
						
								
						
						
						 // Following another car adds drag: 0.34 in the first 60 s, then 0.14. At
						 // exactly 60 s neither applies.
						 if (carinfront && Time.timeSinceLevelLoad < 60)
						{
		          GetComponent<Rigidbody>().drag = (0.34f);
		          
						}
						
						
						 if (carinfront && Time.timeSinceLevelLoad > 60)
						{
		         
		         GetComponent<Rigidbody>().drag = (0.14f);
						}
						
						

	}


	
	/// <summary>
	/// Runs every physics step while inside a trigger, so flags cleared by OnTriggerExit are set
	/// again while another zone still overlaps.
	/// </summary>
	private void OnTriggerStay(Collider other)
	{
		
		          if (other.GetComponent<Collider>().tag == "outlane")
		       {
		          
		         righttarget = true;
        
		}
		
		
		 if (other.GetComponent<Collider>().tag == "inlane")
		       {
		          
		         lefttarget = true;
        
		}
		
		 if (other.GetComponent<Collider>().tag == "avoidcar")
		       {
		          
		         carinfront = true;
        
		}
		
		
		 if (other.GetComponent<Collider>().tag == "clear")
		       {
		          
		         clear = true;
        
		}
		
		          if (other.GetComponent<Collider>().tag == "Brake" && Navigate)
		       {
		          brakeInput = true;
        
		}
		
		          if (other.GetComponent<Collider>().tag == "SteerWide" && Navigate)
		       {
		          
		         steerwide = true;
        
		}
		
		            if (other.GetComponent<Collider>().tag == "caution")
		       {
		           // Entering a caution zone ends navigation for good, which hands control to the
		           // slowdown branch in Update.
		           Navigate = false;
		           GetComponent<Rigidbody>().drag = (0.6f);
        
		}
		
		
		               if (other.GetComponent<Collider>().tag == "startrace" && Navigate)
		       {
		          
		         // Replaced on the next Update by rollingpower or randompower.
		         engineTorque = 75;
        
		} 

	}
	

	/// <summary>
	/// Leaving any trigger drops every lane, braking and avoidance flag and resets drag. A lane
	/// choice therefore lasts only while the car is inside a zone.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{
    lefttarget = false;
    righttarget = false;
		
    cornerspeed = recover;

    
    brakeInput = false;
    FollowIn = false;
    
    brakeInput = false;
    clear = false;
    carinfront = false;
    steerwide = false;
    GetComponent<Rigidbody>().drag = (0.01f);

		}

		    private void OnTriggerEnter(Collider other)
    {


        // FollowIn is only set when the car is already braking.
        if (other.GetComponent<Collider>().tag == "FollowIn" && brakeInput)
        {
		FollowIn = true;
}

         	      
        
        		               // Ends the rolling start, so Update switches engineTorque to
        		               // randompower.
        		               if (other.GetComponent<Collider>().tag == "startrace" && Navigate)
		       {
		          
		         
	             rollingstart = false;
        
		} 
		
		 if (other.GetComponent<Collider>().tag == "finishline")
        {
        
       			 // Each pass over the finish line rolls a new engine power.
       			 StartCoroutine (enginepower());
    					}
    }

    



    private void OnCollisionEnter(Collision otherCollider)
	{

			
        // Any impact faster than 1 m/s resets drag to 0.1.
        if (otherCollider.relativeVelocity.magnitude > 1){
        	GetComponent<Rigidbody>().drag = (0.1f);

        }
    }
}
