/*
 * A walking driver moves forward on its own while steering input turns it, and Update blends
 * speed, friction and skid particles each frame. Touching an object tagged Parked starts that car,
 * hands the camera to it and removes the walker. Any other contact, except layer 8 or tag Score,
 * sets bump, which the next Update turns into a game over through Bump. Bump swaps the body for a
 * ragdoll in the same pose and spawns an explosion. GroundCheck sets grounded, which decides
 * whether the walker can change heading and whether it slows to a near stop.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class humanCtrl : MonoBehaviour  {
	public Transform ragdoll;
	private float initFriction = 1.0f;
	public float friction = 1.0f;
	public float sideFriction = 0.99f;

	public float speed = 5;
	private float initSpeed;
	public float acceleration = 1.1f;
	public float deceleration = 0.1f;
	public float turnSpeed = 6;
	public float angleLimit = 81;
	public bool smoothTurn = true;
	public bool noSkidmarks = false;
	public ParticleSystem skidRight;
	public ParticleSystem skidLeft;
	private bool bump = false;
	public GameObject exploPrefab;
	public float rayLength = 1.5f;
	public string hitName;
	public bool grounded = false;
	private float turnAngle = 0.0f;
	private Vector3 curVel = Vector3.zero;
	private float steer;
	private string levelScore;
	private string levelTime;
	//GroundCheck//
	public float distToGround;
	//Animation//
	public string walkAnim = "driver_walk";
	public string idleAnim = "driver_idle";
	public string jogAnim  = "driver_jog";

	public bool cheatEnabled = false;

	public void Awake() {Score.gameStarted = false;}
	public void Start () {
		getButtons.SetSteering(turnSpeed,gameObject.name);
		Score.gameStarted = false;
		((follower)GameObject.Find("mainCamRoot").GetComponent(typeof(follower))).target = transform;
		GetComponent<Animation>().Play(idleAnim);

		if(!PlayerPrefs.HasKey("ZombieKillCount")) PlayerPrefs.SetInt("ZombieKillCount",0);
		levelScore = Application.loadedLevelName + "_score"; //for world record recording
		levelTime = Application.loadedLevelName + "_time"; //for world record recording
		Score.gameOver = false;
		Score.newRecord = false;
		//**Can drift**
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0,-1.5f,0.2f);
		// The ground ray in GroundCheck uses half the collider height plus a 0.1 margin.
		if(GetComponent<Collider>()) distToGround = GetComponent<Collider>().bounds.extents.y+0.1f;
		initSpeed = speed;
		// Speed then climbs by acceleration per second while no steering is held; with initSpeed 5
		// and acceleration 1.1 that takes about 4.5 s.
		speed = 0; //kick start
		initFriction = friction;
	}
	public void Cheat() {}
	public void Update () {
		Score.gameStarted = false;
		if(!Score.gameStarted) {Score.time = 0;}
		//GameOver
		if(bump) Bump();
		//Pause
		if(bump || core.isPaused) {return;}
		if(Input.GetKeyDown("c")) Cheat();
		//**Movement**
		if(cheatEnabled) {
			transform.Rotate(Vector3.up * Input.GetAxis("Horizontal") * 15);
			transform.Translate(Vector3.forward * Input.GetAxis("Vertical") * 3);
		}
		GroundCheck();
		// Vector3.Angle returns 0 to 180 degrees between the lagging velocity and the facing.
		var angleDiff = Vector3.Angle(curVel,transform.forward);
		//Steer
		steer = getButtons.steer;
		if(getButtons.right || Input.GetAxis("Horizontal") > 0) {//RIGHT
			steer = Mathf.Lerp(steer,1,Time.deltaTime*turnSpeed);
			//Skid
			if(angleDiff < angleLimit && angleDiff > -angleLimit) friction = Mathf.Lerp(friction,sideFriction,Time.deltaTime*deceleration); else friction = Mathf.Lerp(friction,initFriction,Time.deltaTime*acceleration);
			// Turning bleeds speed, which stops falling once it reaches 0.6.
			if (speed > 0.6f) speed -= Time.deltaTime*deceleration;
		}
		else if(getButtons.left || Input.GetAxis("Horizontal") < 0) {//LEFT
			steer = Mathf.Lerp(steer,-1,Time.deltaTime*turnSpeed);
			//Skid
			if(angleDiff < angleLimit && angleDiff > -angleLimit) friction = Mathf.Lerp(friction,sideFriction,Time.deltaTime*deceleration); else friction = Mathf.Lerp(friction,initFriction,Time.deltaTime*acceleration);
			if (speed > 0.6f) speed -= Time.deltaTime*deceleration;
		}
		else { //STRAIGHT
			if(smoothTurn) steer = Mathf.Lerp(steer,0,Time.deltaTime*turnSpeed); else steer = 0;
			//Skid
			friction = Mathf.Lerp(friction,initFriction,Time.deltaTime*acceleration);
			if (speed < initSpeed) speed += Time.deltaTime*acceleration; else speed = initSpeed;
		}
		// Steer lies between -1 and 1; with turnSpeed 6 and the factor 30 below, full steer turns
		// 180 degrees per second.
		turnAngle = steer * turnSpeed;
		if(!grounded) speed = Mathf.Lerp(speed,0.1f,Time.deltaTime*deceleration);
		//**Direction**
	    transform.Rotate(Vector3.up * turnAngle * Time.deltaTime * 30);
		
		if(grounded) {
			if(bump) return;
			var forwardVel = transform.forward;
			// The velocity lags the facing, which makes the walker drift after a turn; while
			// airborne it keeps its last direction.
			curVel = Vector3.Lerp(curVel,forwardVel,5*Time.deltaTime);
			if(!noSkidmarks) { //Make SkidMarks
				// Skid particles need steer past ±0.7 and a velocity length of at least 0.8 ×
				// friction, which is 0.8 at friction 1.
				if((steer > 0.7f || steer < -0.7f) && curVel.sqrMagnitude >= (friction*0.8f)*(friction*0.8f)) {
					skidRight.emissionRate = 30;
					skidLeft.emissionRate = 30;
				}
				else {
					skidRight.emissionRate = 0;
					skidLeft.emissionRate = 0;
				}
			}
		}
		transform.Translate(curVel*speed*Time.deltaTime,Space.World);

		if(transform.position.y < -5 && !Score.gameOver) {bump=true;Bump();}


		GetComponent<Animation>()[walkAnim].speed = Mathf.Clamp(speed,0.1f,2.4f);
		GetComponent<Animation>()[jogAnim].speed = Mathf.Clamp(speed/3,1.1f,1.8f);
		// Speed picks the clip: above 0.1 and below 3.1 walks, 3.1 or more jogs, 0.1 or less
		// idles.
		if(speed > 0.1f && speed < 3.1f) GetComponent<Animation>().CrossFade(walkAnim,0.2f);
		else if (speed >= 3.1f) GetComponent<Animation>().CrossFade(jogAnim,0.2f);
		else if (speed <= 0.1f) GetComponent<Animation>().CrossFade(idleAnim,0.2f);
	}
	public void OnCollisionEnter(Collision collision) {
		// Layer 8 is the only layer GroundCheck treats as ground, so touching the floor never ends
		// the run.
		if(collision.gameObject.layer == 8) return;
		if(collision.gameObject.tag != "Score" && collision.gameObject.tag != "Parked") {//GAME OVER
			bump = true;
		}
		else if(collision.gameObject.tag == "Parked") {//PARK
			// Turning off the collider and physics stops any further contact before the walker is
			// destroyed at the end of the frame.
			GetComponent<Collider>().enabled = false;
			gameObject.tag = "Score";
			// The tags are swapped, so the car becomes Player and the walker becomes Score.
			collision.gameObject.tag = "Player";
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().isKinematic = true;
			carCtrl2 car = (carCtrl2)collision.gameObject.GetComponent(typeof(carCtrl2));
			car.StartEngine();
			follower cam = (follower)GameObject.Find("mainCamRoot").GetComponent(typeof(follower));
			cam.target = collision.gameObject.transform;
			Score.gameStarted = true;
			enabled = false;
			Destroy(gameObject);
		}
	}
	public void Blocker() {bump = true;}
	public void Bump () {
		// Clearing bump makes the game over run once and lets Update move on past its bump check.
		if(!bump) return;
		bump = false;
		if(skidRight != null && skidLeft != null) {
			// The skid emitters are unparented so they stay visible when the walker's children are
			// hidden below.
			skidRight.transform.parent = null;
			skidLeft.transform.parent = null;
		}
		Score.GameOver();
		if(GetComponent<Rigidbody>()) Destroy(GetComponent<Rigidbody>());
		if(GetComponent<Collider>()) Destroy(GetComponent<Collider>());
		var fx = (Transform)Instantiate(ragdoll,transform.position,transform.rotation);
		// Copies the walker's pose onto the ragdoll so it starts where the body stood.
		CopyTransformsRecurse(transform,fx);
		foreach(Transform child in transform) child.gameObject.SetActive(false);
		Instantiate(exploPrefab,transform.position,Quaternion.identity);
	}
	/// <summary>
	/// Matches children by name one level at a time, because Find searches only direct children;
	/// unmatched ragdoll parts keep their prefab pose.
	/// </summary>
	public static void CopyTransformsRecurse (Transform src, Transform dst)
	{
		dst.position = src.position;
		dst.rotation = src.rotation;
		dst.gameObject.SetActive(src.gameObject.activeSelf);
	 
		foreach (Transform child in dst) {
			var curSrc = src.Find(child.name);
			if (curSrc) CopyTransformsRecurse (curSrc, child);
		}
	}
	public void GroundCheck() {
		if(!cheatEnabled) {
			RaycastHit hit;
			if(Physics.Raycast(transform.position + new Vector3(0,0.1f,0),-Vector3.up,out hit,distToGround+0.1f)) {
				// A hit on another layer leaves grounded unchanged.
				if(hit.collider.gameObject.layer != 8) return;
				hitName = hit.collider.name;
				grounded = true;
			}
			else grounded = false;
		} else grounded = false;
	}
	public IEnumerator ManualRestart() {
		// Each call checks the input once; with no fresh touch or r key, or while an ad or the
		// share screen is up, it does nothing.
		if(Score.adTime || Score.shareScreen) yield break;
		if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown("r")) {
			Score.manualRestart = true;
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	public IEnumerator Restart() {
		// The share screen path shows the share buttons and waits 3.1 s in all before reloading;
		// the other path waits 2.8 s.
		if(Score.shareScreen) {
			yield return new WaitForSeconds(1);
			Score.shareButtons = true;
			Score.Restart();
			yield return new WaitForSeconds(2.1f);
			Application.LoadLevel(Application.loadedLevel);
		}
		else {
			yield return new WaitForSeconds(1.6f);
			Score.Restart();
			yield return new WaitForSeconds(1.2f);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
