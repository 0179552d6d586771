/*
 * Drives one car by itself. Each frame it puts motor torque on the drive wheels, steers the front
 * wheels from getButtons.steer, blends tyre stiffness with speed and leans carBody into turns.
 * Start copies the inspector friction values onto the wheel colliders and sets the centre of mass.
 * Collisions and GotHit only set the bump flag. Update later hands that flag to Bump, which writes
 * money, records and counters to PlayerPrefs, calls Score.GameOver, turns the car into a wreck or
 * debris, and removes this component. A parked car ignores driving until StartEngine clears
 * parked, and a hit while parked wrecks it without any game-over bookkeeping.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class carTestii : MonoBehaviour {

    public string vehicleName = "vehicle";
    public bool parked = false;
    public GameObject crashDummy;
    /// <summary>
    /// Counts front-shield hits on objects tagged Enemy while vehicleName is "bulldozer"; at 10
    /// hits OnCollisionEnter sets the BlueCollarHero pref, and the count is never reset.
    /// </summary>
    int  bulldozerHits;
    /// <summary>
    /// Set by Bump and Blocked; once true, Update skips all driving and the blocked timer can no
    /// longer raise bump, and only Start clears it.
    /// </summary>
    bool stopAll;
    public GameObject crashedCar;
    private Component[] children;
    /// <summary>
    /// bump is the pending-crash flag that Bump consumes; blocked is set by Blocker and makes
    /// Update wind speed down until blockedTimer runs out.
    /// </summary>
    bool bump, blocked;
    public GameObject exploPrefab;
    public bool frontShield = false;
    public bool sideShield = false;
    /// <summary>
    /// dontPost is set in Start when the Registered pref is 0 or missing, and it keeps Bump from
    /// touching the Posted pref or calling Post.
    /// </summary>
    bool posted = false, dontPost = false;
    /// <summary>
    /// PlayerPrefs keys built in Start from the level name, so a level named "City" keeps its
    /// records under "City_score" and "City_time".
    /// </summary>
    string levelScore, levelTime;
    public int kolarimassa = 200;
    public Collider colli;
    public Renderer rendi;
    /// <summary>
    /// When false and there is no crashedCar, Bump only hides and re-layers the pieces without
    /// giving them rigidbodies, forces or colliders.
    /// </summary>
    public bool createMeshColls = true;
    public CarDriveType CarDriveSelect;

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public bool grounded = false;
    
    /// <summary>
    /// Stiffness targets used in Start and above half of topSpeed; below that the wheels drift
    /// toward frontMinSlip and rearMinSlip, and the lose and recover speeds scale each frame's Lerp
    /// factor.
    /// </summary>
    public float frontForwardFriction = 1;
    public float rearForwardFriction = 1;
    public float frontSidewaysFriction = .7f;
    public float rearSidewaysFriction = .7f;
    public float frontMinSlip = .7f;
    public float rearMinSlip = .7f;
    public float frictionLoseSpeed = 1f;
    public float frictionRecoverSpeed = 1f;
    
    public float throttle = 1f;
    float maxThrottle = 1f;
    /// <summary>
    /// Used directly as motor torque, multiplied by throttle; while blocked it decays toward zero.
    /// </summary>
    public int speed = 9999;
    public int brakeForce = 9999;
	public float topSpeed = 30;
	public float turnSpeed = 6;
	float tilttaus;
	public Transform carBody;
	public float tiltSmooth = 3;
	public float tiltAngle = 30;
	public float minSpeedForTurning = .5f;

    Rigidbody rb;
	Vector3 curVel;
	Vector3 targetDir;
	Vector3 localVel;
	/// <summary>
	/// Written to the rigidbody in Start, in the car's local space.
	/// </summary>
	public Vector3 centerOfMass;

	/// <summary>
	/// Seconds of being blocked before Update raises bump; it only counts down while blocked and is
	/// never refilled.
	/// </summary>
	private float blockedTimer = 0.9f;
	private bool fourWheelGrounded;
	private float kulma;

	public virtual void Start()
	{
		stopAll = false;
		if (!PlayerPrefs.HasKey ("ZombieKillCount"))
			PlayerPrefs.SetInt ("ZombieKillCount", 0);

		levelScore = Application.loadedLevelName + "_score";
		levelTime = Application.loadedLevelName + "_time";

		Score.gameOver = false;
		Score.newRecord = false;


		// WheelFrictionCurve is a struct, so each curve is copied, changed and assigned back;
		// setting stiffness on the property itself would not compile.
		if (FrontLeftWheel != null) {
			WheelFrictionCurve curve=FrontLeftWheel.forwardFriction;
			curve.stiffness=frontForwardFriction;
			FrontLeftWheel.forwardFriction=curve;
		}
		if (FrontRightWheel != null) {
			WheelFrictionCurve curve=FrontRightWheel.forwardFriction;
			curve.stiffness=frontForwardFriction;
			FrontRightWheel.forwardFriction=curve;
		}
		if (BackLeftWheel != null) {
			WheelFrictionCurve curve=BackLeftWheel.forwardFriction;
			curve.stiffness=rearForwardFriction;
			BackLeftWheel.forwardFriction=curve;
		}
		if (BackRightWheel != null) {
			WheelFrictionCurve curve=BackRightWheel.forwardFriction;
			curve.stiffness=rearForwardFriction;
			BackRightWheel.forwardFriction=curve;
		}

		if (FrontLeftWheel != null){
			WheelFrictionCurve curve=FrontLeftWheel.sidewaysFriction;
			curve.stiffness=frontSidewaysFriction;
			FrontLeftWheel.sidewaysFriction=curve;
		}
		if (FrontRightWheel != null){
			WheelFrictionCurve curve=FrontRightWheel.sidewaysFriction;
			curve.stiffness=frontSidewaysFriction;
			FrontRightWheel.sidewaysFriction=curve;
		}

		if (BackLeftWheel != null) {
			WheelFrictionCurve curve=BackLeftWheel.sidewaysFriction;
			curve.stiffness=rearSidewaysFriction;
			BackLeftWheel.sidewaysFriction=curve;
		}
		if (BackRightWheel != null) {
			WheelFrictionCurve curve=BackRightWheel.sidewaysFriction;
			curve.stiffness=rearSidewaysFriction;
			BackRightWheel.sidewaysFriction=curve;
		}

		// Start assumes a Rigidbody is attached; without one the next line throws.
		rb = GetComponent<Rigidbody>();
		rb.centerOfMass = centerOfMass; 

		if (parked) 
			gameObject.tag = "Parked";

		if (!PlayerPrefs.HasKey("Posted")) 
			PlayerPrefs.SetInt("Posted", 1);

		posted = false;
		dontPost = false;
		// GetInt returns 0 for a missing key, so a player with no Registered pref never posts.
		if (PlayerPrefs.GetInt ("Registered") <= 0)
			dontPost = true;
	}

	public virtual void Update()
    {

		if (blocked == true) { //vihollinen on nysäämässä tai estämässä
			// The int cast truncates every frame, e.g. speed 9999 with deltaTime 0.02 gives factor
			// 0.024 and 9759; near the end, speed 1 becomes 0.976 and then 0, so it really reaches
			// zero.
			speed = (int) Mathf.Lerp (speed, 0, Time.deltaTime * 1.2f);

			// The timer is only checked while blocked, and bump is only raised if Blocked has not
			// already ended the game through stopAll.
			if (blockedTimer > 0)
				blockedTimer -= Time.deltaTime;
			else if (stopAll == false) 
				bump = true;
		}



		if (parked)
			return;

		// A pending bump is handled before the pause and stopAll checks, so a crash is processed
		// even while the game is paused.
		if (bump)
			Bump ();
		if (stopAll == true || core.isPaused)
			return;


		// Throttle falls to 0 on game-over frames, where Crash brakes instead of driving.
		throttle = 0;

		if (Score.gameOver)
			Crash ();
		else 
	    {
        throttle=1;

		// The threshold is half of topSpeed, 15 m/s for the default 30; with fixedDeltaTime 0.02
		// and speed 1, stiffness 1 moves toward 0.7 by 0.6% per frame (1 to 0.994).
		if (rb.velocity.magnitude <= topSpeed * 0.5f) { 
			if (FrontLeftWheel != null) {
				float stiffness=Mathf.Lerp (FrontLeftWheel.sidewaysFriction.stiffness, frontMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				WheelFrictionCurve sideCurve=FrontLeftWheel.sidewaysFriction;
                sideCurve.stiffness=stiffness;
				FrontLeftWheel.sidewaysFriction=sideCurve;
			}	
			if (FrontRightWheel != null) {
				float stiffness=Mathf.Lerp (FrontRightWheel.sidewaysFriction.stiffness, frontMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				WheelFrictionCurve sideCurve=FrontRightWheel.sidewaysFriction;
                sideCurve.stiffness=stiffness;
				FrontRightWheel.sidewaysFriction=sideCurve;
			}
			if (BackLeftWheel != null) {
				float sideStiffness=Mathf.Lerp (BackLeftWheel.sidewaysFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				WheelFrictionCurve sideCurve=BackLeftWheel.sidewaysFriction;
                sideCurve.stiffness=sideStiffness;
				BackLeftWheel.sidewaysFriction=sideCurve;
				// The rear wheels also lose forward stiffness when slow, not just sideways grip.
				float forwardStiffness=Mathf.Lerp (BackLeftWheel.forwardFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				WheelFrictionCurve forwardCurve=BackLeftWheel.forwardFriction;
			    forwardCurve.stiffness=forwardStiffness;
				BackLeftWheel.forwardFriction=forwardCurve;

			}
			if (BackRightWheel != null) {
				float sideStiffness=Mathf.Lerp (BackRightWheel.sidewaysFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				WheelFrictionCurve sideCurve=BackRightWheel.sidewaysFriction;
                sideCurve.stiffness=sideStiffness;
				BackRightWheel.sidewaysFriction=sideCurve;
				float forwardStiffness=Mathf.Lerp (BackRightWheel.forwardFriction.stiffness, rearMinSlip, Time.fixedDeltaTime * frictionLoseSpeed);
				WheelFrictionCurve forwardCurve=BackRightWheel.forwardFriction;
			    forwardCurve.stiffness=forwardStiffness;
				BackRightWheel.forwardFriction=forwardCurve;
			}


		} else {
		
			// Above the threshold the grip eases back toward the configured sideways and rear
			// forward values at frictionRecoverSpeed.
			if (FrontLeftWheel != null) {
				float stiffness=Mathf.Lerp (FrontLeftWheel.sidewaysFriction.stiffness, frontSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				WheelFrictionCurve sideCurve=FrontLeftWheel.sidewaysFriction;
                sideCurve.stiffness=stiffness;
				FrontLeftWheel.sidewaysFriction=sideCurve;
			}	
			if (FrontRightWheel != null) {
				float stiffness=Mathf.Lerp (FrontRightWheel.sidewaysFriction.stiffness, frontSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				WheelFrictionCurve sideCurve=FrontRightWheel.sidewaysFriction;
                sideCurve.stiffness=stiffness;
				FrontRightWheel.sidewaysFriction=sideCurve;
			}
			if (BackLeftWheel != null) {
				float sideStiffness=Mathf.Lerp (BackLeftWheel.sidewaysFriction.stiffness, rearSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				WheelFrictionCurve sideCurve=BackLeftWheel.sidewaysFriction;
                sideCurve.stiffness=sideStiffness;
				BackLeftWheel.sidewaysFriction=sideCurve;
				float forwardStiffness=Mathf.Lerp (BackLeftWheel.forwardFriction.stiffness, rearForwardFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				WheelFrictionCurve forwardCurve=BackLeftWheel.forwardFriction;
			    forwardCurve.stiffness=forwardStiffness;
				BackLeftWheel.forwardFriction=forwardCurve;
			}
			if (BackRightWheel != null) {
				float sideStiffness=Mathf.Lerp (BackRightWheel.sidewaysFriction.stiffness, rearSidewaysFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				WheelFrictionCurve sideCurve=BackRightWheel.sidewaysFriction;
                sideCurve.stiffness=sideStiffness;
				BackRightWheel.sidewaysFriction=sideCurve;
				float forwardStiffness=Mathf.Lerp (BackRightWheel.forwardFriction.stiffness, rearForwardFriction, Time.fixedDeltaTime * frictionRecoverSpeed);
				WheelFrictionCurve forwardCurve=BackRightWheel.forwardFriction;
			    forwardCurve.stiffness=forwardStiffness;
				BackRightWheel.forwardFriction=forwardCurve;
			}
		}

		localVel = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);// Local-space velocity of the car is calculated here

		// Brakes are released on every driving frame; Crash runs only on game-over frames, which
		// never reach this line.
		FrontLeftWheel.brakeTorque = 0;
		FrontRightWheel.brakeTorque = 0;
		BackLeftWheel.brakeTorque = 0;
		BackRightWheel.brakeTorque = 0;

		// grounded must be refreshed before the test below, which gates torque, steering and tilt.
		GroundCheck();
		if (grounded && !bump) //jos ollaan maassa
		    {
				// Hard steering (|steer| at least 0.5) cuts throttle to 0.4, so speed 9999 gives
				// about 4000 torque per drive wheel.
				if (Mathf.Abs(getButtons.steer) >= 0.5f)
					throttle = 0.4f;
				else
					throttle = 1;

				// Only the drive wheels selected by CarDriveSelect get torque here, and the others
				// keep whatever torque they already had.
				if (CarDriveSelect == CarDriveType.FrontWheelDrive) {
					FrontLeftWheel.motorTorque = speed * throttle;
					FrontRightWheel.motorTorque = speed * throttle;
				} else if (CarDriveSelect == CarDriveType.RearWheelDrive) {
					BackLeftWheel.motorTorque = speed * throttle;
					BackRightWheel.motorTorque = speed * throttle;
				} else if (CarDriveSelect == CarDriveType.FourWheelDrive) {
					FrontLeftWheel.motorTorque = speed * throttle;
					FrontRightWheel.motorTorque = speed * throttle;
					BackLeftWheel.motorTorque = speed * throttle;
					BackRightWheel.motorTorque = speed * throttle;
				}

				if (Mathf.Abs(localVel.z) > 0) { //jos ei ole seisoallaan

				}



				// The angle shrinks with speed: steer 1 below 15 m/s gives the full 35 degrees,
				// while at 45 m/s the divisor is 3 and the angle is about 11.7 degrees.
				if (FrontLeftWheel != null)
					FrontLeftWheel.steerAngle = 35 * getButtons.steer / Mathf.Clamp(rb.velocity.magnitude/15,1,20);
				if (FrontRightWheel != null)
					FrontRightWheel.steerAngle = 35 * getButtons.steer / Mathf.Clamp(rb.velocity.magnitude/15,1,20);


			
				// Lean is only updated on grounded driving frames, so in the air the body keeps
				// its last rotation.
				Tilting ();
		    }

		if (transform.position.y < -5)
			{bump=true;Bump ();} 
        }
	}

	/// <summary>
	/// Leans carBody around its local z axis by the steer value. With two or more touches, or at up
	/// to a tenth of topSpeed (3 m/s for 30), the target lean is zero. The target is steer times
	/// tiltAngle times speed clamped to 0.1 to 10, divided by 10, so steer 1 with tiltAngle 30
	/// leans 30 degrees at 10 m/s or more and 15 degrees at 5 m/s. Slerp then eases toward that
	/// target by fixedDeltaTime times tiltSmooth each call.
	/// </summary>
	public virtual void Tilting(){

		if (Input.touchCount <= 1)
			if (rb.velocity.magnitude > topSpeed/10)
				tilttaus = getButtons.steer;
			else
				tilttaus = 0;
		else
			tilttaus = 0;

		float tilt = tilttaus * tiltAngle * Mathf.Clamp(rb.velocity.magnitude,0.1f,10);
		tilt = tilt/10;
		Quaternion tiltQ = Quaternion.Euler (0, 0, tilt);
		
		if (carBody)
			carBody.localRotation = Quaternion.Slerp(carBody.localRotation, tiltQ, Time.fixedDeltaTime * tiltSmooth);
	}



    /// <summary>
    /// Sets fourWheelGrounded only when all four wheels touch, and sets grounded when any drive
    /// wheel touches (any of the four for four-wheel drive). NoWheels forces both to true without
    /// querying the colliders, while every other mode needs all four wheel fields assigned. When
    /// grounded, a downward ray from the car's position stores the z part of the hit normal in
    /// kulma.
    /// </summary>
    public virtual void GroundCheck(){
		
		WheelHit groundHit = new WheelHit();
		if(CarDriveSelect != CarDriveType.NoWheels)
		if(BackLeftWheel.GetGroundHit(out groundHit) && BackRightWheel.GetGroundHit(out groundHit) && FrontLeftWheel.GetGroundHit(out groundHit) && FrontRightWheel.GetGroundHit(out groundHit))
			fourWheelGrounded=true;
		else
			fourWheelGrounded=false;
		
		if (CarDriveSelect == CarDriveType.FrontWheelDrive)
			if (FrontLeftWheel.GetGroundHit (out groundHit) || FrontRightWheel.GetGroundHit (out groundHit))
				grounded = true;
			else
				grounded = false;
		else if (CarDriveSelect == CarDriveType.RearWheelDrive)
			if (BackLeftWheel.GetGroundHit (out groundHit) || BackRightWheel.GetGroundHit (out groundHit))
				grounded = true;
			else
				grounded = false;
		else if (CarDriveSelect == CarDriveType.FourWheelDrive)
			if (BackLeftWheel.GetGroundHit (out groundHit) || BackRightWheel.GetGroundHit (out groundHit) || FrontLeftWheel.GetGroundHit (out groundHit) || FrontRightWheel.GetGroundHit (out groundHit))
				grounded = true;
			else
				grounded = false;
		else if (CarDriveSelect == CarDriveType.NoWheels) {
				grounded = true;
				fourWheelGrounded=true;
		}

		if (grounded) {
			RaycastHit normaaliHit = new RaycastHit ();
			if (Physics.Raycast (transform.position, -transform.up, out normaaliHit))
				kulma = normaaliHit.normal.z;
		}
	}
	
	/// <summary>
	/// Makes a parked car drivable: clearing parked lets Update run the driving code, and the
	/// vehicle name goes to Score.CurrentVehicle. The Achieve message reaches components on this
	/// object but does not fail if none handles it. StolenCars starts from 0 when missing, so the
	/// first start stores 1.
	/// </summary>
	public virtual void StartEngine(){
		Score.CurrentVehicle(vehicleName);
		parked = false;
		
		if (GetComponent<AudioSource>())
			GetComponent<AudioSource>().Play();
		
		gameObject.SendMessage("Achieve", SendMessageOptions.DontRequireReceiver);
		int stolenCars=PlayerPrefs.GetInt("StolenCars");
		stolenCars++;
		PlayerPrefs.SetInt("StolenCars",stolenCars);
	}

	/// <summary>
	/// Runs as a coroutine so the parked-car debris can be spawned one piece every 0.04 seconds;
	/// ten pieces take about 0.4 seconds.
	/// </summary>
	public virtual System.Collections.IEnumerator OnCollisionEnter (Collision collision) {

		// A parked car hit by anything outside layers 8 and 11 and not named "driver" is wrecked
		// on the spot, with no score, money or game-over handling.
		if (parked && collision.gameObject.layer != 8 && collision.gameObject.layer !=11 && collision.gameObject.name != "driver") {

			if (crashedCar != null) 
			{ 
				if (rb)
					Destroy (rb);
				gameObject.layer = 15;
				Instantiate (crashedCar, transform.position, transform.rotation);
				if (rendi)
					rendi.enabled = false;
				
				// Children are hidden rather than destroyed, while the crashedCar instance takes
				// the car's place at the same pose.
				foreach (Transform child in transform) 
				{
					child.gameObject.SetActive (false);
				}

			} else {
				gameObject.layer = 15;
				if (colli)
					Destroy (colli);
				if (rb)
					Destroy (rb);
				
				if (rendi)
					rendi.enabled = false;
				
				children = GetComponentsInChildren(typeof(Renderer));
				foreach ( Renderer child in children) 
				{					

					child.gameObject.tag = gameObject.tag;

					if (child.gameObject.GetComponent<Rigidbody> () == null) {
						child.gameObject.AddComponent (typeof(Rigidbody));
					}
					
					// Each piece gets a rigidbody if it lacks one and is pushed out from the car's
					// centre with force 180, radius 3.5 and upward modifier 3.
					child.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (180, transform.position, 3.50f, 3.0f);  
					
					if (child.gameObject.GetComponent<Collider> () == null) {
						child.gameObject.AddComponent (typeof(MeshCollider));
						child.gameObject.GetComponent<MeshCollider> ().convex = true;
					}

					if (child.gameObject.GetComponent<NavMeshObstacle> () == null) {  
						child.gameObject.AddComponent (typeof(NavMeshObstacle));   
					}   
					
					// Carving obstacles make the scattered pieces cut holes in the navigation
					// mesh, so agents path around them.
					child.gameObject.GetComponent<NavMeshObstacle> ().carving = true;  
					child.gameObject.layer = 15;
					yield return new WaitForSeconds (0.04f);   
				}
			}

			
			if (crashDummy != null)
				Instantiate(crashDummy, transform.position + new Vector3(0,1,1), transform.rotation);
			
			if (exploPrefab != null)
				Instantiate(exploPrefab, transform.position, Quaternion.identity); 
			
			// Only this component is destroyed; the game object, its wreck and its pieces stay in
			// the scene.
			Destroy(this);
		}
		
		if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score" && !Score.gameOver && collision.gameObject.name != "driver") {
		
			if (frontShield == true && collision.gameObject.tag !="Untagged" && collision.gameObject.tag != "Tank") {
				// The contact point is turned into a local-space direction; a hit counts as
				// shielded when it is in front (z above 0) and within 0.6 sideways. For example,
				// (0.3, 0, 2) normalises to about (0.15, 0, 0.99) and is shielded, while (2, 0, 1)
				// gives x of about 0.89 and is not.
				Vector3 relativePosition = transform.InverseTransformPoint (collision.contacts [0].point);
				relativePosition.Normalize ();
				if (relativePosition.z > 0 && relativePosition.x < 0.60f && relativePosition.x > -0.60f) { //jos on suojteltu
					if (collision.gameObject.tag == "Enemy" && vehicleName == "bulldozer")
						{
						bulldozerHits++;
						if (bulldozerHits >= 10 && PlayerPrefs.GetInt("BlueCollarHero") < 1)
							PlayerPrefs.SetInt("BlueCollarHero",1);
						}
					yield break; //älä törmää, ainakin kun vihulaisesta
				}			
			}

			// Bump itself runs from Update on a later frame, after the pause and parked checks.
			bump = true;
		}
	}

	/// <summary>
	/// Lets other objects crash this car; it is ignored once the game is over.
	/// </summary>
	public virtual void GotHit () {
		if(Score.gameOver == false)
			bump = true;
		}
	
	/// <summary>
	/// Clears the rigidbody constraints and turns on Score.godmode while Update winds speed down
	/// and counts blockedTimer.
	/// </summary>
	public virtual void Blocker(){
	    blocked = true;
		rb.constraints = RigidbodyConstraints.None;
		Score.Blocked();
		Score.godmode = true;
	}
	
	/// <summary>
	/// Only acts after Blocker has run. Setting stopAll keeps the blocked timer from raising bump,
	/// so the game ends without Bump's money and record handling.
	/// </summary>
	public virtual void Blocked () {
		if (!blocked)
			return;

		stopAll = true;
		blocked = false;
		Score.GameOver();
		}
	
	public virtual void Bump()
	{	
		// The flag check and the reset below make sure the crash bookkeeping runs only once per
		// bump.
		if (!bump)
			return;

		print ("bumping");

		stopAll = true;
		bump = false;

		if (!PlayerPrefs.HasKey ("WreckedCarCount"))
			PlayerPrefs.SetInt ("WreckedCarCount", 0);
		// The wreck counter grows by the run's score, not by one.
		PlayerPrefs.SetInt ("WreckedCarCount", PlayerPrefs.GetInt ("WreckedCarCount") + Score.score);

		int currentMoney = 0;
		int bonus = 0;
		int vBonus = 0;
		bonus = Score.bonusSumma; 


		if (PlayerPrefs.HasKey ("totalMoney")) {
			currentMoney = PlayerPrefs.GetInt ("totalMoney");
		}

		// With, say, time 65, bonusPorras 10, bonusRajoitin 4, bonusSumma 50 and bonusHilut 0.5:
		// kerroin is 6, vBonus is ceil(36/4) = 9, bonus is 50×9 = 450, and kerroin90 adds
		// floor(32.5) = 32, for 482.
		float kerroin = Mathf.Floor(Score.time/Score.bonusPorras);

		float kerroin90 = Mathf.Floor(Score.time*Score.bonusHilut);

		vBonus = (int)Mathf.Ceil ((kerroin*kerroin)/Score.bonusRajoitin);

		if (vBonus < 0) 
			vBonus = 0;

		bonus *= vBonus;
		bonus = (int)(bonus + kerroin90);

		// A run that never started pays nothing, but plusMoney is still written so it holds this
		// run's award.
		if (!Score.gameStarted)
			bonus = 0;

		PlayerPrefs.SetInt ("plusMoney", bonus);

		currentMoney = currentMoney + bonus;
		PlayerPrefs.SetInt ("totalMoney", currentMoney);
		PlayerPrefs.Save ();

		// A missing key reads as 0, so the first positive score becomes the record.
		if (Score.score > PlayerPrefs.GetInt (levelScore)) 
			PlayerPrefs.SetInt (levelScore, Score.score);

		// Only a new time record raises newRecord, and sharing is offered only when the time also
		// passes shareTolerance.
		if (Score.time > PlayerPrefs.GetFloat (levelTime)) {
			PlayerPrefs.SetFloat (levelTime, Score.time);
			PlayerPrefs.Save ();
			Score.newRecord = true;
			if (Score.time > Score.shareTolerance)
				Score.shareScreen = true;

			// Posted is written as 0 and then read back, so Post runs on a time record unless
			// posted is already set on this instance.
			if (!dontPost) {
				PlayerPrefs.SetInt ("Posted", 0);
				PlayerPrefs.Save ();
				if (!posted && PlayerPrefs.GetInt ("Posted") < 1) 
				{
					Post ();	
				}
			}
		}

		// Score.GameOver is called before the car is wrecked, on both the wreck-prefab path and
		// the debris path.
		Score.GameOver ();
		if (crashedCar != null) 
		{ 
			if (rb)
				Destroy (rb);
			gameObject.layer = 15;
			// The collider becomes a trigger instead of being removed, so it stays on the object
			// but no longer blocks anything.
			if (colli)
				colli.isTrigger= true;
			foreach (Transform child in transform) 
			{
				child.gameObject.SetActive (false);
			}

			Instantiate (crashedCar, transform.position, transform.rotation);
			if (rendi)
				rendi.enabled = false;
			
		} else {
			if (rb)
				Destroy (rb);
			if (colli)
				colli.isTrigger=true;
			gameObject.layer = 15;
			if (rendi)
				rendi.enabled = false;

			children = GetComponentsInChildren(typeof(Renderer));
			foreach( Renderer child in children) 
			{
				child.gameObject.layer = 15;
				// The tilt component is removed from every piece.
				if (child.gameObject.GetComponent<tilt>()) 
					Destroy (child.gameObject.GetComponent<tilt>());
			}

			if (createMeshColls) { 
				foreach (Renderer child in children) {
					if (child.gameObject.GetComponent<Rigidbody> () == null) {
						child.gameObject.AddComponent (typeof(Rigidbody));
					}

					child.gameObject.GetComponent<Rigidbody> ().mass = kolarimassa;
					// Random.value lies in 0 to 1, so each piece gets a random twist around the
					// car's forward axis, an impulse of up to 600 per axis (all components
					// positive), and an explosion impulse of 660 within radius 2.7.
					child.gameObject.GetComponent<Rigidbody> ().AddTorque (transform.forward * UnityEngine.Random.value, ForceMode.Impulse);
					child.gameObject.GetComponent<Rigidbody> ().AddForce (new Vector3 (UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value) * 600, ForceMode.Impulse);
					child.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (660, transform.position, 2.7f, 3.0f, ForceMode.Impulse);

					if (child.gameObject.GetComponent<Collider> () == null) {
						child.gameObject.AddComponent (typeof(MeshCollider));
						child.gameObject.GetComponent<MeshCollider> ().convex = true;
					}
					
					child.gameObject.AddComponent (typeof(NavMeshObstacle));
					child.gameObject.GetComponent<NavMeshObstacle> ().carving = true;    
				}
			}

		}
		if (crashDummy != null)
			Instantiate(crashDummy, transform.position + new Vector3(0,1,1), transform.rotation);

		if (exploPrefab != null)
			Instantiate(exploPrefab, transform.position, Quaternion.identity);

		Destroy(this);
		
		}
    
    public virtual void Post(){
		posted = true; //prevents dual postings
	}
	
	/// <summary>
	/// Update calls this on every frame while Score.gameOver is set, holding all four wheels at
	/// brakeForce.
	/// </summary>
	public virtual void Crash(){
		
		FrontLeftWheel.brakeTorque = brakeForce;
		FrontRightWheel.brakeTorque = brakeForce;
		BackLeftWheel.brakeTorque = brakeForce;
		BackRightWheel.brakeTorque = brakeForce;
		
	}
	
}
