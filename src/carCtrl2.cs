/*
 * Drives one vehicle per frame: Update takes steering from getButtons, tests the ground with a
 * downward raycast, blends friction and a lagging velocity vector, and moves the transform in
 * world space. Collisions, GotHit, falling below y −5 or an expired blocked timer raise the bump
 * flag, and Bump then ends the run: it freezes driving, writes money, records and achievements to
 * PlayerPrefs, calls Score.GameOver, and swaps or scatters the car's visuals. A parked car skips
 * Update until StartEngine clears parked; if hit first, it breaks apart and removes this
 * component. Awake clones the skid particle systems into surface variants that GroundCheck
 * switches between by ground tag.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class carCtrl2 : MonoBehaviour
{
	public basicGameOverInfo myAnalytics;

	public string vehicleName = "vehicle";

	/// <summary>
	/// While true, Update returns at once, Awake tags the object "Parked", and a qualifying
	/// collision wrecks the car instead of ending the game.
	/// </summary>
	public bool parked;

	public GameObject crashDummy;

	private int bulldozerHits;

	/// <summary>
	/// Set by Bump or Blocked; once true, Update skips all driving and the blocked timer can no
	/// longer raise bump.
	/// </summary>
	private bool stopAll;

	public GameObject crashedCar;

	private Component[] children;

	private float initFriction = 1f;

	/// <summary>
	/// Blended each frame toward sideFriction while turning, or back toward initFriction; it also
	/// sets the length of curVel's target, so lower values slow the car.
	/// </summary>
	public float friction = 1f;

	public float sideFriction = 0.99f;

	/// <summary>
	/// Start copies the editor value to initSpeed and resets speed to 0, so the car accelerates up
	/// to it.
	/// </summary>
	public float speed = 5;

	private float initSpeed;

	public float acceleration = 1.1f;

	public float deceleration = 0.1f;

	public float turnSpeed = 6;

	public float angleLimit = 81;

	public bool smoothTurn = true;

	public bool noSkidmarks;

	public ParticleSystem skidRight;

	public ParticleSystem skidLeft;

	public int skidParticleRate = 30;

	public GameObject skidConcretePrefab;

	public GameObject skidSandPrefab;

	public GameObject skidSnowPrefab;

	/// <summary>
	/// The six skid objects are concrete, sand and snow per side; the concrete ones are the
	/// original skidLeft and skidRight systems.
	/// </summary>
	private GameObject skidConcLeftPrefab;

	private GameObject skidSandLeftPrefab;

	private GameObject skidSnowLeftPrefab;

	private GameObject skidConcRightPrefab;

	private GameObject skidSandRightPrefab;

	private GameObject skidSnowRightPrefab;

	/// <summary>
	/// Request flag read by Bump, which does nothing unless it is set and clears it on entry.
	/// </summary>
	private bool bump;

	/// <summary>
	/// Set by Blocker; while true, speed decays and, after blockedTimer runs out, bump is raised.
	/// </summary>
	private bool blocked;

	public GameObject exploPrefab;

	public float rayLength = 1.5f;

	public string hitName;

	public bool grounded;

	private float turnAngle;

	/// <summary>
	/// Direction and length of travel; it trails transform.forward, which lets the car slide
	/// through turns.
	/// </summary>
	private Vector3 curVel = Vector3.zero;

	private float steer;

	public bool frontShield;

	public bool sideShield;

	private bool posted;

	private bool dontPost;

	private string levelScore;

	private string levelTime;

	public float distToGround;

	public bool cheatEnabled;

	public int kolarimassa = 200;

	private Rigidbody rb;

	public Collider colli;

	public Renderer rendi;

	public bool createMeshColls = true;

	/// <summary>
	/// Counts down only while blocked; reaching zero raises bump.
	/// </summary>
	private float blockedTimer = 0.9f;

	public string previousGroundType;

	/// <summary>
	/// Index 0 concrete, 1 sand, 2 snow; Awake fills these only when both skid systems are
	/// assigned.
	/// </summary>
	public ParticleSystem[] skidmarksLeft;

	public ParticleSystem[] skidmarksRight;

	public void Awake()
	{
		rb = GetComponent<Rigidbody>();
		if (rb == null) { print("rigidbody missing! " + gameObject.name); }
		if (colli == null) { colli = GetComponent<Collider>(); }
		if (rendi == null) { rendi = GetComponent<Renderer>(); }
		if (parked) { gameObject.tag = "Parked"; }
		Score.CurrentVehicle(PlayerPrefs.GetString("CurrentSelection"));
		// Sand and snow copies sit at the same pose and parent as the originals; a missing sand
		// prefab falls back to the concrete system, and a missing snow prefab falls back to sand.
		if (skidLeft && skidRight)
		{
			skidConcLeftPrefab = skidLeft.gameObject;
			skidConcLeftPrefab.gameObject.name = "skidConcLeft";
			if (skidSandPrefab == null) { skidSandPrefab = skidConcLeftPrefab; }
			skidSandLeftPrefab = (GameObject)Instantiate(skidSandPrefab, skidLeft.transform.position, skidLeft.transform.rotation);
			skidSandLeftPrefab.transform.parent = skidLeft.transform.parent;
			skidSandLeftPrefab.gameObject.name = "skidSandLeft";
			if (skidSnowPrefab == null) { skidSnowPrefab = skidSandPrefab; }
			skidSnowLeftPrefab = (GameObject)Instantiate(skidSnowPrefab, skidLeft.transform.position, skidLeft.transform.rotation);
			skidSnowLeftPrefab.transform.parent = skidLeft.transform.parent;
			skidSnowLeftPrefab.gameObject.name = "skidSnowLeft";
			skidConcRightPrefab = skidRight.gameObject;
			skidConcRightPrefab.gameObject.name = "skidConcRight";
			skidSandRightPrefab = (GameObject)Instantiate(skidSandPrefab, skidRight.transform.position, skidRight.transform.rotation);
			skidSandRightPrefab.transform.parent = skidRight.transform.parent;
			skidSandRightPrefab.gameObject.name = "skidSandRight";
			skidSnowRightPrefab = (GameObject)Instantiate(skidSnowPrefab, skidRight.transform.position, skidRight.transform.rotation);
			skidSnowRightPrefab.transform.parent = skidRight.transform.parent;
			skidSnowRightPrefab.gameObject.name = "skidSnowRight";
			skidmarksLeft = new ParticleSystem[3];
			skidmarksRight = new ParticleSystem[3];
			skidmarksLeft[0] = skidConcLeftPrefab.GetComponent<ParticleSystem>();
			skidmarksLeft[1] = skidSandLeftPrefab.GetComponent<ParticleSystem>();
			skidmarksLeft[2] = skidSnowLeftPrefab.GetComponent<ParticleSystem>();
			skidmarksRight[0] = skidConcRightPrefab.GetComponent<ParticleSystem>();
			skidmarksRight[1] = skidSandRightPrefab.GetComponent<ParticleSystem>();
			skidmarksRight[2] = skidSnowRightPrefab.GetComponent<ParticleSystem>();
		}
		// Only a driven car becomes Score's target; a parked one registers later in StartEngine.
		if (parked==false) Score.SetTarget(this.transform);
		// Bump calls Analytiikka on myAnalytics, so the component is added here if absent.
		if (gameObject.GetComponent<basicGameOverInfo>()==null) gameObject.AddComponent(typeof(basicGameOverInfo));
		if (!myAnalytics) myAnalytics = gameObject.GetComponent<basicGameOverInfo>();
	}

	public void Start()
	{
		if (parked==false) getButtons.SetSteering(turnSpeed, gameObject.name);
		// The hockey level overrides handling: turnSpeed is halved but floored at 2.3, so 6
		// becomes 3 while 4 becomes 2.3, and skidmarks are turned off.
		if (Application.loadedLevelName == "hockey")
		{
			sideFriction = 0.99f;
			acceleration = 0.4f;
			deceleration = 0.8f;
			turnSpeed /= 2;
			if (turnSpeed < 2.3f) { turnSpeed = 2.3f; }
		noSkidmarks = true;
		} 
		stopAll = false;
		if (!PlayerPrefs.HasKey("ZombieKillCount")) { PlayerPrefs.SetInt("ZombieKillCount", 0); }
		levelScore = Application.loadedLevelName + "_score";
		levelTime = Application.loadedLevelName + "_time";
		Score.gameOver = false;
		Score.newRecord = false;
		// A low, slightly forward centre of mass keeps the rigidbody from tipping.
		rb.centerOfMass = new Vector3(0, -1.5f, 0.2f);
		// Half the collider height becomes the ground ray length in GroundCheck.
		if (colli) distToGround = colli.bounds.extents.y;
		// Start runs after Awake, so initSpeed holds the editor speed and driving begins from 0.
		initSpeed = speed;
		speed = 0;
		initFriction = friction;
		if (!PlayerPrefs.HasKey("Posted")) { PlayerPrefs.SetInt("Posted",1); }
		posted = false;
		dontPost = false;
	}

	public void Cheat()
	{
	}

	public void Update()
	{	if (parked == true) { return; }

		// Runs before the pause check, so a blocked car keeps slowing and its timer keeps counting
		// while paused; once stopAll is set, bump is no longer raised here.
		if (blocked)
		{
			speed = Mathf.Lerp(speed, 0, Time.deltaTime * 1.2f);
			if (blockedTimer > 0) { blockedTimer -= Time.deltaTime; }
			else if (stopAll != true) {bump = true;}
		}

		// Calling Bump before the stopAll check lets a wreck raised this frame happen immediately.
		if (bump) { Bump(); }

		if (stopAll || core.isPaused) { return; }

		if (Input.GetKeyDown("c")) { Cheat(); }

		if (cheatEnabled)
		{
			transform.Rotate(Vector3.up * Input.GetAxis("Horizontal") * 15);
			transform.Translate(Vector3.forward * Input.GetAxis("Vertical") * 3);
		}

		GroundCheck();
		// Vector3.Angle returns 0 to 180 degrees; with angleLimit 81, turning lowers friction only
		// while the heading is within 81 degrees of the travel direction.
		float dot = Vector3.Angle(curVel, transform.forward);
		steer = getButtons.steer;
		if (getButtons.right || getButtons.left)
		{
			if(blocked==true) friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
			else
			{
				if (!(dot >= angleLimit) && !(dot <= -angleLimit)) { friction = Mathf.Lerp(friction, sideFriction, Time.deltaTime * deceleration); }
				else { friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration); }
			}
		}
		else
		{
			// With no turn input, friction recovers toward initFriction at a rate set by
			// acceleration.
			friction = Mathf.Lerp(friction, initFriction, Time.deltaTime*acceleration);
		}
		
		
		turnAngle = steer * (turnSpeed);

		// Airborne cars keep curVel but lose speed, so they coast to a stop.
		if (!grounded) { speed = Mathf.Lerp(speed, 0, Time.deltaTime * deceleration); }

		if (grounded)
		{
			if (bump) { return; }
			// The heading turns by turnAngle × 30 degrees per second; steer 1 with turnSpeed 6
			// gives 180 degrees per second.
			transform.Rotate(Vector3.up * turnAngle * Time.deltaTime * 30); //the main rotation movement
			// Pitch and roll are zeroed each frame so the car stays upright.
			transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
			Vector3 normal = transform.forward*friction;
			// Both the target length and the catch-up rate scale with friction (rate friction²),
			// so lower friction makes the velocity swing toward the new heading more slowly.
			curVel = Vector3.Lerp(curVel, normal, friction * friction * Time.deltaTime);
			if (!blocked)
			{
				// Speed eases up to initSpeed and snaps to it once within 0.1.
				if (initSpeed-speed > 0.1f) { speed = Mathf.Lerp(speed, initSpeed, Time.deltaTime * acceleration); }
				else { speed = initSpeed; }
			}
			if (!noSkidmarks)
			{
				// Skidding shows under hard steering (beyond ±0.7) or when curVel is shorter than
				// 0.8 × friction; with friction 1 that means a squared length below 0.64.
				if (grounded && (steer > 0.7f || steer < -0.7f || !(curVel.sqrMagnitude >= friction * 0.8f * (friction * 0.8f))))
				{
					skidRight.emissionRate = skidParticleRate;
					skidLeft.emissionRate = skidParticleRate;
				}
				else
				{
				skidRight.emissionRate = 0;
				skidLeft.emissionRate = 0;
				}
			}
		}
		// Actual movement is curVel × speed per second, applied in world space.
		if (!bump) { transform.Translate(curVel * speed * Time.deltaTime, Space.World); }
		// Falling under y −5 wrecks the car at once, without waiting for the next frame.
		if (transform.position.y < -5) {bump=true;Bump();}
	}

	/// <summary>
	/// Turns a parked car into the driven one and counts it in StolenCars; the achievement is sent
	/// while that count is from 20 to 24.
	/// </summary>
	public void StartEngine()
	{
		Score.CurrentVehicle(vehicleName);
		parked = false;
		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		Score.SetTarget(transform);
		getButtons.SetSteering(turnSpeed, gameObject.name);
		gameObject.SendMessage("Achieve", SendMessageOptions.DontRequireReceiver);
		int temp = PlayerPrefs.GetInt("StolenCars");
		temp += 1;
		PlayerPrefs.SetInt("StolenCars", temp);
		if (temp >= 20 && temp < 25) { gameObject.SendMessage("SubmitAchievement", "achievement_cleptomaniac", SendMessageOptions.DontRequireReceiver); }
	}

	/// <summary>
	/// A coroutine, so the break-apart below can wait 0.04 seconds between parts.
	/// </summary>
	public IEnumerator OnCollisionEnter(Collision collision)
	{
		// A parked car ignores layers 8 and 11 and the object named "driver"; anything else wrecks
		// it.
		if ((parked == true) && ((collision.gameObject.layer != 8) && (collision.gameObject.layer != 11) && (collision.gameObject.name != "driver")))
		{
			if (crashedCar != null)
			{
				if (rb) {Destroy(rb);}
				gameObject.layer = 15;
				Instantiate(crashedCar, transform.position, transform.rotation);
				if (rendi) {rendi.enabled=false;}
				// With a crashedCar prefab, the wreck replaces this car and all children are
				// hidden.
				foreach (Transform child in transform)
				{
					child.gameObject.SetActive(false);
				}
			}
			else
			{
				gameObject.layer = 15;
				if (colli) {Destroy(colli);}
				if (rb) {Destroy(rb);}
				if (rendi) rendi.enabled = false;
				children = GetComponentsInChildren(typeof(Renderer));
				foreach(Renderer x in children)
				{
					x.gameObject.tag = gameObject.tag;
					if (x.gameObject.GetComponent<Rigidbody>() == null)
					{
						x.gameObject.AddComponent(typeof(Rigidbody));
					}
					// Each part gets an explosion force of 180 from the car's centre with radius
					// 3.5 and upward modifier 3; parts move to layer 15 and carve the nav mesh.
					x.gameObject.GetComponent<Rigidbody>().AddExplosionForce(180, transform.position, 3.5F, 3.0F);
					if (x.gameObject.GetComponent<Collider>() == null)
					{
						x.gameObject.AddComponent(typeof(MeshCollider));
						x.gameObject.GetComponent<MeshCollider>().convex = true;
					}
					if (x.gameObject.GetComponent<NavMeshObstacle>() == null) { x.gameObject.AddComponent(typeof(NavMeshObstacle)); }
					x.gameObject.GetComponent<NavMeshObstacle>().carving = true;
					x.gameObject.layer = 15;
					yield return new WaitForSeconds(.04f);
				}
			}
			if (crashDummy != null) {Instantiate(crashDummy, transform.position + new Vector3(0, 1, 1), transform.rotation);}
			if (exploPrefab != null) {Instantiate(exploPrefab, transform.position, Quaternion.identity);}
			// Removes only this component; the hidden or scattered object remains.
			Destroy(this);
		}
		
		// A driven car bumps on anything except layer 8, "Score"-tagged objects or the driver, and
		// only while the game is not over.
		if ((collision.gameObject.layer != 8) && (collision.gameObject.tag != "Score") &&
			(Score.gameOver == false) && (collision.gameObject.name != "driver"))
		{
			if (frontShield && (collision.gameObject.tag != "Untagged") && (collision.gameObject.tag != "Tank"))
			{
				// The contact is taken into local space and normalised; it counts as frontal when
				// z > 0 and |x| < 0.6, so a local point (0.3, 0, 1) normalises to x ≈ 0.29 and is
				// shielded.
				Vector3 relativePosition = transform.InverseTransformPoint(collision.contacts[0].point);
				relativePosition.Normalize();
				if (!(relativePosition.z <= 0) && !(relativePosition.x >= 0.6f) && !(relativePosition.x <= -0.6f))
				{
					if (collision.gameObject.tag == "Enemy" && vehicleName == "bulldozer")
					{
						bulldozerHits++;
						// The achievement flag in PlayerPrefs makes this fire once across
						// sessions.
						if (bulldozerHits >= 10 && PlayerPrefs.GetInt("BlueCollarHero") < 1)
						{
							PlayerPrefs.SetInt("BlueCollarHero", 1);
							gameObject.SendMessage("SubmitAchievement", "achievement_blue_collar_hero", SendMessageOptions.DontRequireReceiver);
						}
					}
					yield break;
				}
			}
			bump = true;
		}
	}
	
	public void GotHit()
	{
		// Ignored after game over, so hits on the wreck don't run Bump again.
		if(Score.gameOver != true) bump = true;
	}

	public void Blocker()
	{
		blocked = true;
		// Releases all rigidbody constraints; Update then slows the car and raises bump when the
		// timer expires.
		rb.constraints = RigidbodyConstraints.None;
		Score.Blocked();
		Score.godmode = true;
	}

	public void Blocked()
	{
		// Only acts after Blocker; it ends the game without Bump's records or wreck.
		if (!blocked) { return; }
		stopAll = true;
		blocked = false;
		Score.GameOver();
	}

	public void Bump()
	{
		if (!bump) { return; }
		print("bumping");
		
		stopAll = true;
		bump = false;
		
		if (skidRight)
		{
			skidRight.emissionRate = 0;
			// Skid systems are unparented so particles already emitted stay behind when the car is
			// hidden or scattered.
			skidRight.transform.parent = null;
		}
		if (skidLeft)
		{
			skidLeft.emissionRate = 0;
			skidLeft.transform.parent = null;
		}
		
		if (!PlayerPrefs.HasKey("WreckedCarCount")) { PlayerPrefs.SetInt("WreckedCarCount", 0); }
		// WreckedCarCount grows by this run's score, not by one.
		PlayerPrefs.SetInt("WreckedCarCount", PlayerPrefs.GetInt("WreckedCarCount") + Score.score);
		
		int totalMoney = 0;
		int moneyScore = 0;
		int multiplier = 0;

		moneyScore = Score.bonusSumma;
		if (PlayerPrefs.HasKey("totalMoney")) { totalMoney = PlayerPrefs.GetInt("totalMoney"); }
		// Money is bonusSumma × ceil(porr² / bonusRajoitin) + hil; if Score.time /
		// Score.bonusPorras floors to 3 and bonusRajoitin is 4, the multiplier is ceil(9/4) = 3.
		float porr = Mathf.Floor(Score.time / Score.bonusPorras);
		float hil = Mathf.Floor(Score.time * Score.bonusHilut);
		multiplier = (int)Mathf.Ceil((porr*porr) / Score.bonusRajoitin);
		if (multiplier < 0) { multiplier = 0; }
		moneyScore *= multiplier;
		moneyScore = (int)(moneyScore + hil);
		// A run that never started earns nothing, though plusMoney and totalMoney are still
		// written.
		if (!Score.gameStarted) { moneyScore = 0; }
		PlayerPrefs.SetInt("plusMoney", moneyScore);
		totalMoney += moneyScore;
		PlayerPrefs.SetInt("totalMoney", totalMoney);
		PlayerPrefs.Save();

		string ach1 = "achievement_" + Application.loadedLevelName + "_noob";
		string ach2 = "achievement_" + Application.loadedLevelName + "_pro";
		string ach3 = "achievement_" + Application.loadedLevelName + "_survivalist";
		if (Score.time == 19.95f) { gameObject.SendMessage("SubmitAchievement", "achievement_never_forget", SendMessageOptions.DontRequireReceiver); }
		if (Score.score == 6) { gameObject.SendMessage("SubmitAchievement", "achievement_6__1", SendMessageOptions.DontRequireReceiver); }
		// Survival time picks exactly one per-level tier: 30–90 seconds, 90–180, or 180 and more.
		if (Score.time >= 30 && Score.time < 90) { gameObject.SendMessage("SubmitAchievement", ach1, SendMessageOptions.DontRequireReceiver); }
		else
		if (Score.time >= 90 && Score.time < 180) { gameObject.SendMessage("SubmitAchievement", ach2, SendMessageOptions.DontRequireReceiver); }
		else
		if (Score.time >= 180) { gameObject.SendMessage("SubmitAchievement", ach3, SendMessageOptions.DontRequireReceiver); }
		
		// Best score and best time are kept per level under "<level>_score" and "<level>_time".
		if (Score.score > PlayerPrefs.GetInt(levelScore)) { PlayerPrefs.SetInt(levelScore, Score.score); }
		if (Score.time > PlayerPrefs.GetFloat(levelTime))
		{
			PlayerPrefs.SetFloat(levelTime, Score.time);
			PlayerPrefs.Save();
			Score.newRecord = true;
			if (Score.time > Score.shareTolerance) {Score.shareScreen = true;}
			if (!dontPost)
			{
				// Posted is cleared before the check, so Post runs on a new best time unless this
				// instance has already posted.
				PlayerPrefs.SetInt("Posted", 0);
				PlayerPrefs.Save();
				if (!posted && PlayerPrefs.GetInt("Posted") < 1) Post();
			}
		}
		Score.GameOver();
		if (crashedCar != null)
		{
			if (rb) {Destroy(rb);}
			gameObject.layer = 15;
			// A trigger collider keeps the hidden car from blocking anything after the wreck
			// replaces it.
			if (colli) {colli.isTrigger=true;}
			Instantiate(crashedCar, transform.position, transform.rotation);
			if (rendi) {rendi.enabled=false;}
			foreach (Transform child in transform)
			{
				child.gameObject.SetActive(false);
			}
		}
		else
		{
			if (rb) {Destroy(rb);}
			gameObject.layer = 15;
			if (rendi) {rendi.enabled=false;}
			children = GetComponentsInChildren(typeof(Renderer));
			foreach (Renderer x in children)
			{
				x.gameObject.layer = 15;
				// tilt components are removed from parts before they fall freely.
				if(x.gameObject.GetComponent<tilt>()) Destroy(x.gameObject.GetComponent<tilt>());
			}
			if (createMeshColls == true)
			{
			foreach (Renderer x in children)
			{
				if (x.gameObject.GetComponent<Rigidbody>() == null)
				{
					x.gameObject.AddComponent(typeof(Rigidbody));
				}
				Rigidbody temp = x.gameObject.GetComponent<Rigidbody>();
				// The part named "kori" gets the full kolarimassa; others get a quarter by integer
				// division, so 200 gives 50.
				if (x.gameObject.name == "kori")
				{
				temp.mass = kolarimassa;
				}
				else
				temp.mass = (kolarimassa / 4);
				temp.AddTorque(transform.forward * UnityEngine.Random.value,  ForceMode.Impulse);
				// Each part gets a random impulse of up to 600 per axis, all non-negative, plus a
				// random spin about the car's forward axis.
				temp.AddForce(new Vector3(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value)*600, ForceMode.Impulse);
				if (x.gameObject.GetComponent<Collider>() == null)
				{
					x.gameObject.AddComponent(typeof(MeshCollider));
					x.gameObject.GetComponent<MeshCollider>().convex = true;
				}
				x.gameObject.AddComponent(typeof(NavMeshObstacle));
				x.gameObject.GetComponent<NavMeshObstacle>().carving = true;
			}
			}
		}
		// Sends level, time, selected vehicle and score to basicGameOverInfo.
		myAnalytics.Analytiikka(Application.loadedLevelName,Score.time,PlayerPrefs.GetString("CurrentSelection"),Score.score);
		if (crashDummy != null) {Instantiate(crashDummy, transform.position + new Vector3(0, 1, 1), transform.rotation);}
		if (exploPrefab) {Instantiate(exploPrefab, transform.position, Quaternion.identity);}
	}

	public void Post()
	{
		gameObject.SendMessage("SubmitScoreByLevelName", SendMessageOptions.DontRequireReceiver);
		posted = true;
	}

	/// <summary>
	/// Sets grounded and, when the ground tag changes, switches skidLeft and skidRight to the
	/// matching surface variant.
	/// </summary>
	public void GroundCheck()
	{
		// Cheat mode counts as airborne, so normal steering and speed are skipped.
		if (cheatEnabled)
		{
			grounded = false;
			return;
		}
		RaycastHit hit;
		// towards the floor
		if (Physics.Raycast(transform.position+new Vector3(0,0.1f,0), Vector3.down, out hit, (distToGround + 0.1f)))
		{
			// A hit on a collider outside layer 8 returns without touching grounded, so the
			// previous value stays.
			if (hit.collider.gameObject.layer != 8) { return; }
			hitName = hit.collider.name;
			grounded = true;
			// The old systems are silenced before the swap so they don't keep emitting; sand uses
			// rate 10, snow 15, and anything else concrete at 30.
			if ((skidmarksLeft.Length>0) && (hit.collider.gameObject.tag != previousGroundType))
			{
				skidLeft.emissionRate = 0;
				skidRight.emissionRate = 0;
				if (hit.collider.gameObject.tag == "Sand")
				{
					skidParticleRate = 10;
					skidLeft = skidmarksLeft[1].GetComponent<ParticleSystem>();
					skidRight = skidmarksRight[1].GetComponent<ParticleSystem>();
				}
				else if (hit.collider.gameObject.tag == "Snow")
				{
					skidParticleRate = 15;
					skidLeft = skidmarksLeft[2].GetComponent<ParticleSystem>();
					skidRight = skidmarksRight[2].GetComponent<ParticleSystem>();
				}
				else
				{
					skidParticleRate = 30;
					skidLeft = skidmarksLeft[0].GetComponent<ParticleSystem>();
					skidRight = skidmarksRight[0].GetComponent<ParticleSystem>();
				}
				previousGroundType = hit.collider.gameObject.tag;
			}
		}
		else
		{
			grounded = false;
		}
	}
}
