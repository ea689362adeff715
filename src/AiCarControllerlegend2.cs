/*
 * Drives a computer-controlled race car toward a target Transform through four WheelColliders,
 * adding lane choice, traffic avoidance, damage-based retirement and a timed caution. Trigger
 * callbacks set the outlane, inlane, clear and carinfront flags while the car is inside tagged
 * volumes and clear them on exiting any volume; moveinside latches separately.
 * NavigateTowardsWaypoint reads these flags each frame to choose the line scale and Rigidbody
 * drag, then sets steering, throttle and braking. FixedUpdate converts those inputs into rear
 * motor torque and front steer angles, refreshes speed and adds downforce. Hard collisions raise
 * damage and start a coroutine that swaps the keepin and restart objects for 20 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; //必须引入的命名空间，将整个脚本功能包含进来
using UnityEngine.UI; //引入UI

[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerlegend2 : MonoBehaviour
{

    [Space(10)]

    [Header("Current Vehicle Wheel Colliders")]
    public WheelCollider frontLeftWheel;
    public WheelCollider frontRightWheel;
    public WheelCollider rearLeftWheel;
    public WheelCollider rearRightWheel;
    float force;
    /// <summary>
    /// Miles per hour, unsigned when Update writes it and signed forward speed when FixedUpdate
    /// writes it; the retirement check below depends on the signed form.
    /// </summary>
    public float speed;
    float savecornerspeed;
    public float outlinespeed;
    float recover;
    public Text mphText; //定义一个Text类型的变量
    /// <summary>
    /// Rises by one for each collision faster than 1 m/s; above 30 or 35, NavigateTowardsWaypoint
    /// can end navigation.
    /// </summary>
    public float damage;

    Rigidbody playerRigidbody;
    Transform thisTransform;
    public Transform centerOfMassTransform;

    public float verticalInput;  // Vertical Input value used to drive the vehicle forward and backwards
    public float horizontalInput;  // Horizontal Input value used to drive the vehicle left and right

    public bool brakeInput;
    public bool shouldbrake;
    public bool maxsteer1;
    public bool maxsteer2;
    public bool rollingstart;
    [Space(10)]
    public Vector3 RelativeWaypointPosition;  //AI参数
    public Transform target;
    public float line;
    public bool Navigate;
    public bool FollowIn;
    /// <summary>
    /// OnTriggerStay sets these flags while the car overlaps a volume with the matching tag, and
    /// OnTriggerExit clears them.
    /// </summary>
    public bool carinfront;
    public bool outlane;
    public bool inlane;
    public bool clear;
    /// <summary>
    /// Set on entering a moveinside volume and cleared only on entering a restart volume.
    /// </summary>
    public bool moveinside;
    /// <summary>
    /// startcaution switches these two objects in opposite directions, so both must be assigned
    /// before a hard collision.
    /// </summary>
    public GameObject keepin;
    public GameObject restart;
    [Header("Car Performance Settings")]

    [Tooltip("Power of the Vehicle Engine")]
    [Space(10)]
    public float engineTorque = 600f; //赛车动力Int32.提速     
    public float rollingpower = 40f; //滚动动力
    public float frontleftbrake= 300f; //赛车动力Int32.提速     
    public float frontrightbrake = 300f; //赛车动力Int32.提速     
     public float rearleftbrake = 300f; //赛车动力Int32.提速     
      public float rearrightbrake = 300f; //赛车动力Int32.提速     
    // Steering Assistance
    [Tooltip("Input sensitivity for the sharpness of the steering")]
    public float steeringSensitivity = 20f;//赛车转向Int32.提速     

    [Tooltip("Increase for longer suspension, vehicle will ride higher")]
    public float frontSuspHeight = 0.3f; //赛车悬浮高度     
    public float rearSuspHeight = 0.3f;

    [Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
    public float suspSpring = 35000f;

    [Tooltip("Raise this value to quicken the suspension response")]
    public float suspDamping = 1200f;

    public float suspTarget = 0.5f;

    public float frontForwardGrip = 2.0f;  //赛车悬浮高度     
    public float frontSideGrip = 1.5f;
    public float rearForwardGrip = 2.0f;
    public float rearSideGrip = 1.65f;
    public float fakebrake = 300000f;
    public float downForce = 3f;
    public float cornerspeed = 30f;
    public float recoveryspeed = 10f;
    public float backtoraceline = 85f;
    public float normalline = 1f;
    public float raceoutline = 1.15f;
    /// <summary>
    /// Line scale used when inlane and outlane are both set and moveinside is not.
    /// </summary>
    public float middleline = 1.25f;
    public float startline = 1f;
    public float pressure = 1f;
    // Default Start Function
    void Start() //最先加载的函数 相当于Awake
    {
        line = normalline;
        savecornerspeed = cornerspeed;
        recover = cornerspeed;
        Physics.defaultSolverIterations = 24;

        thisTransform = this.transform; //获取组件变量
        playerRigidbody = GetComponent<Rigidbody>(); //获取组件变量

       //Check if Center Of Mass has been set. If it has been set will assign Center Of Mass to centerOfMassTransform variable.
       if (centerOfMassTransform != null)
        {
            playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
        }
        //Will create an error in the debug console if Center Of Mass transform has not been set.
        else if (centerOfMassTransform == null)
        {
            Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
        }

        // Set the forward suspension height
        frontLeftWheel.suspensionDistance = frontSuspHeight;
        frontRightWheel.suspensionDistance = frontSuspHeight;

        // Set the rearward suspension height
        rearLeftWheel.suspensionDistance = rearSuspHeight;
        rearRightWheel.suspensionDistance = rearSuspHeight;

        // Set suspension value
        JointSpring suspension = new JointSpring();
        suspension.damper = suspDamping;
        suspension.spring = suspSpring;
        suspension.targetPosition = suspTarget;

        // Assigns suspension value
        frontLeftWheel.suspensionSpring = suspension;
        frontRightWheel.suspensionSpring = suspension;
        rearLeftWheel.suspensionSpring = suspension;
        rearRightWheel.suspensionSpring = suspension;

        // Set Wheel valriables
        WheelFrictionCurve fLfriction = new WheelFrictionCurve();
        WheelFrictionCurve fRfriction = new WheelFrictionCurve();
        WheelFrictionCurve rLfriction = new WheelFrictionCurve();
        WheelFrictionCurve rRfriction = new WheelFrictionCurve();

        fLfriction.extremumSlip = 0.4f;
        fLfriction.extremumValue = 1f;
        fLfriction.asymptoteSlip = 0.8f;
        fLfriction.asymptoteValue = 0.5f;
        
        fRfriction.extremumSlip = 0.2f;
        fRfriction.extremumValue = 1f;
        fRfriction.asymptoteSlip = 0.5f;
        fRfriction.asymptoteValue = 0.75f;
        
        rLfriction.extremumSlip = 0.4f;
        rLfriction.extremumValue = 1f;
        rLfriction.asymptoteSlip = 0.8f;
        rLfriction.asymptoteValue = 0.5f;
        
        rRfriction.extremumSlip = 0.2f;
        rRfriction.extremumValue = 1f;
        rRfriction.asymptoteSlip = 0.5f;
        rRfriction.asymptoteValue = 0.75f;

        fLfriction.stiffness = frontForwardGrip;
        fRfriction.stiffness = frontSideGrip;
        rLfriction.stiffness = rearForwardGrip;
        rRfriction.stiffness = rearSideGrip;

        // Assign front and rear sideways/forward friction values.
        frontLeftWheel.forwardFriction = fLfriction;
        frontLeftWheel.sidewaysFriction = fRfriction;

        frontRightWheel.forwardFriction = fLfriction;
        frontRightWheel.sidewaysFriction = fRfriction;

        rearLeftWheel.forwardFriction = rLfriction;
        rearLeftWheel.sidewaysFriction = rRfriction;

        rearRightWheel.forwardFriction = rLfriction;
        rearRightWheel.sidewaysFriction = rRfriction;
    }
    /// <summary>
    /// Hides restart and shows keepin for 20 seconds, then swaps them back. Each hard collision
    /// starts another run, and an earlier run's timer can switch the objects back before a later
    /// one ends.
    /// </summary>
    IEnumerator startcaution() 
    {
        this.restart.SetActive(false);
        keepin.SetActive(true);
        yield return new WaitForSeconds(20f);
        keepin.SetActive(false);
        this.restart.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        if (rollingstart == true) //慢慢启动
        {
            engineTorque = rollingpower;
        }

        if (Navigate == true) //如果有速度显示就显示
        {
            NavigateTowardsWaypoint();  

            if (playerRigidbody != null) //如果刚体组件不为空就算出速度
            {
                speed = playerRigidbody.velocity.magnitude * 2.237f;
            }

            if (mphText != null)
            {
                // Converts speed to a string and assigns speedonui to Hud Text UI.
                mphText.text = speed.ToString("F0") + " MPH";
            }  

        }

        if (Navigate == false) //不导航的时候靠近行车线控制器不动作 
        {
            GetComponent<RespawnaidragforceBanger>().enabled = false;
            GetComponent<WaypointProgressTrackerBanger>().enabled = false;
            // Holds a constant -5 degree steer with the default sensitivity of 20, so the car
            // drifts left while it slows.
            horizontalInput = -0.25f;
            GetComponent<Rigidbody>().drag = 0.6f;
            // A cornerspeed of 0 makes FixedUpdate set shouldbrake at any positive speed.
            cornerspeed = 0f;
            if (speed > 5f)
            {
                // Zeroing engineTorque also makes FixedUpdate's rear torque zero, so above 5 mph
                // the car coasts against drag 0.6.
                engineTorque = 0f;
                verticalInput =-0f;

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

    // Physics engine update
    void FixedUpdate() //速度超过cornerspeed就刹车
    {
        // When speed equals cornerspeed, shouldbrake keeps its previous value.
        if (speed > cornerspeed) 
        {
            shouldbrake = true;

        }

        if (speed < cornerspeed)
        {
            shouldbrake = false;

        }

        // Overwrites any rear brake torque each physics step; with engineTorque 600 and
        // verticalInput 1, each rear wheel gets 6000.
        rearLeftWheel.motorTorque = engineTorque * verticalInput * 10f; //赛车动力Int32.提速     
        rearRightWheel.motorTorque = engineTorque * verticalInput * 10f;

        // The dot product with forward gives the signed forward speed, which is negative when
        // reversing.
        speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;

        // Adds Steering input to front wheels to turn the vehicle.
        frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput; //赛车转向Int32.提速     
        frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;
        
        // Calls the ApplyDownForce Function
        ApplyDownForce();
    }

    /// <summary>
    /// With downForce 1 on straights and 4 while turning, 30 m/s gives a push of 900 or 3600.
    /// </summary>
    void ApplyDownForce() //让汽车更好粘着地面
    {
        force = downForce * playerRigidbody.velocity.sqrMagnitude;
        playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
    }
    /// <summary>
    /// Turns the target into steering and throttle, then resolves the lane flags into a line scale
    /// and drag; later checks override earlier ones.
    /// </summary>
    void NavigateTowardsWaypoint()
    {
        // 计算下一个交点再本地车子的相对位置
        RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x*line, transform.position.y, target.position.z*line));

        // 计算控制器方向(-1=hard左,+1 = hard right).
        horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
        //　瞬间满足拐弯要求 
        if (Mathf.Abs(horizontalInput) > 0.9f)
        {
            verticalInput = 1;
        }
        // The drag set here is overwritten by the drag checks further down.
        if (moveinside == true)
        {
            line = raceoutline;
            GetComponent<Rigidbody>().drag = 0.3f; //车赶紧变线
        }

          // Because && binds tighter than ||, this retires the car when damage is over 30 above 70
          // mph in the inside lane, or when damage is over 35 while speed is negative.
          if (damage > 30 && speed>70f &&inlane==true || damage>35 && speed<0)
        {
            Navigate = false; //进站了
        }
        if (outlane == true)   
        {
            line = raceoutline;
        }

        if (inlane == true && moveinside==false)
        {
            line = normalline;
        }
        // Because this comes last, the middle line wins when both lane flags are set without
        // moveinside, giving 1.25 rather than 1.
        if (inlane == true && outlane == true && moveinside == false)
        {
            line = middleline;
        }
       
        // Each later matching drag check overrides this one. For carinfront true and moveinside
        // false, drag becomes 0.3 here, then 0.121 below, and the final check leaves it at 0.121.
        if (clear == true && moveinside == true) //清赛道出弯之后阻力正常
        {
            GetComponent<Rigidbody>().drag = 0.6f;
        }
        else
        {
            GetComponent<Rigidbody>().drag = 0.3f;
        }
        // Without clear or moveinside, this resets the line after the lane checks above, so a lane
        // line lasts only inside a clear volume.
        if (clear == false && moveinside == false)
        {
            line = normalline;
            outlane = false;
            inlane = false;
        }
        if (carinfront == true)
        {
            GetComponent<Rigidbody>().drag = 0.121f;
        }
        if (carinfront == true && moveinside == true)
        {
            GetComponent<Rigidbody>().drag = 0.6f;
        }
        if (carinfront == false && moveinside == false)
        {
            GetComponent<Rigidbody>().drag = 0.01f;
        }
        if (carinfront == false && moveinside == true)
        {
            GetComponent<Rigidbody>().drag = 0.3f;
        }
        if (outlane == false && inlane == false && moveinside == false)
        {
            line = normalline;
        }



        // Once Navigate is off, only the stop branch in Update runs.
        if (speed > 115 && Time.timeSinceLevelLoad > 20) //速度过大无法导航
        {
            Navigate = false;


        }

        //　当速度慢的时候不要刹车
        if (speed < cornerspeed)
        {
            verticalInput = 1;
        }
        // Coming after the lane checks, this keeps the start line for the first 20 seconds below
        // 40 mph.
        if (speed < 40 && Time.timeSinceLevelLoad < 20)
        {
            line = startline;  //开始要居中防止被撞
        }

        // Reads the steer flags from the previous call, because they are recomputed just below.
        if (maxsteer1 == true || maxsteer2 == true)  //转弯的时候增加下压力
        {
            downForce = 4;
        }
        else
        {
            downForce = 1;
        }
        if (horizontalInput > 0.1f)
        {
            maxsteer1 = true;
        }
        else
        {
            maxsteer1 = false;
        }
        // Right steering counts from 0.1, but left steering only beyond -0.6.
        if (horizontalInput < -0.6f)
        {
            maxsteer2 = true;
        }
        else
        {
            maxsteer2 = false;
        }
        // Drops drag to 0.01 only when no turn, traffic or lane change calls for more.
        if (maxsteer1 == false && maxsteer2 == false && carinfront==false && moveinside== false) //赛车拐弯的加拐弯的阻力
        {
            GetComponent<Rigidbody>().drag = 0.01f;
        }
        // A Brake request is dropped once speed is below cornerspeed.
        if (brakeInput == true && shouldbrake==false)
        {
            brakeInput = false;
        }
        if (brakeInput == true && shouldbrake == true)
        {
            brakeInput = true;
        }
        // Braking uses reverse motorTorque, -300 per wheel with the defaults, and FixedUpdate then
        // replaces the rear value with engineTorque × -1 × 10.
        if (brakeInput == true) //赛车刹车动力
         {
            verticalInput = -1;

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
            rearLeftWheel.motorTorque = engineTorque * verticalInput * 10f;
            rearRightWheel.motorTorque = engineTorque * verticalInput * 10f;
        }
    }



    /// <summary>
    /// Runs every physics step for each overlapping trigger, so flags cleared by OnTriggerExit
    /// return on the next step if a matching volume still overlaps.
    /// </summary>
    private void OnTriggerStay(Collider other)  //计时碰撞到触发器
    {
        if (other.GetComponent<Collider>().tag == "outlane") //长直道3把走左外无车 要抢第一 导航（3npcs avoid car in front）
        {
            outlane = true;
        }

        if (other.GetComponent<Collider>().tag == "inlane") //内侧无车(3号车指定)
        {
            inlane = true;
        }

        if (other.GetComponent<Collider>().tag == "avoidcar") //前方有车
        {
            carinfront = true;
        }

        if (other.GetComponent<Collider>().tag == "clear") //无车区域
        {
            clear = true;
        }

        if (other.GetComponent<Collider>().tag == "Brake"&& Navigate == true)  //刹车
        {
            brakeInput = true;
        }
      
      
        // Navigation stays off after this, and Update holds drag at 0.6 from then on.
        if (other.GetComponent<Collider>().tag == "caution") //比赛开始前
        {
            Navigate = false;
            GetComponent<Rigidbody>().drag = 0.6f;
        }
        if (other.GetComponent<Collider>().tag == "startrace" && Navigate == true) //赛车开始加速
        {
            // Takes effect only once rollingstart has been cleared; until then, Update replaces it
            // with rollingpower each frame.
            engineTorque = 75;
        }

    }
    /// <summary>
    /// Runs on leaving any trigger, whatever its tag, and clears every flag that OnTriggerStay
    /// sets, while leaving moveinside alone.
    /// </summary>
    void OnTriggerExit(Collider other)  //离开赛道
    {
        brakeInput = false;
        outlane = false; //离开赛道外侧无车行驶
        inlane = false;
        clear = false;
        carinfront = false;//离开转弯或者刹车点之后取消导航
         verticalInput = verticalInput;
        
    }
    void OnTriggerEnter(Collider other)
    {
        // Clearing rollingstart lets the startrace torque in OnTriggerStay take over.
        if (other.GetComponent<Collider>().tag == "startrace" && Navigate == true) //慢慢起步
        {
            rollingstart = false;
        }
        if (other.GetComponent<Collider>().tag == "moveinside") //变线导航线
        {
            moveinside = true;
        }
        if (other.GetComponent<Collider>().tag == "restart") //变线导航线
        {
            moveinside = false;
        }
    }
    private void OnCollisionEnter(Collision otherCollider)  //碰撞之后降低车速
    {

        // Drag 0.5 lasts only until NavigateTowardsWaypoint next sets drag while navigating.
        if (otherCollider.relativeVelocity.magnitude > 1)
        {
            GetComponent<Rigidbody>().drag = 0.5f;
            damage++;

        }
        // Above 19 m/s both checks pass, so one hard hit adds damage and also starts the caution
        // coroutine.
        if (otherCollider.relativeVelocity.magnitude > 19)
        {
            StartCoroutine(startcaution());
        }

    }
}
