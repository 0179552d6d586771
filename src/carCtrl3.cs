/*
 * Drives a car by moving its transform directly instead of using wheel physics. Each frame Update
 * eases steer toward the input, adjusts friction and sideFriction, rotates the car, blends curVel
 * toward its forward direction and then translates it. A collision, Blocker or falling below y -5
 * sets bump, and Bump then runs once: it saves score and time records to PlayerPrefs, may post a
 * new time through HS2, calls Score.GameOver, replaces the car with crashedCar and an explosion,
 * and starts Restart. Start must run before Update, because it caches the rigidbody, the record
 * keys and initSpeed.
 */
using UnityEngine;
using System.Collections;
public class carCtrl3 : MonoBehaviour
{
	
// Tires shall smoke if drifting over skinny angle
public GameObject crashedCar;
	float initFriction=1f;
	public float friction=1.0f;
	public float sideFriction=0.99f;
	public float speed =5;float initSpeed;
	public float acceleration=1.1f;
	public float deceleration=0.1f;
	public float turnSpeed=6;
	public float angleLimit=81;
	public bool smoothTurn=true;
	public bool noSkidmarks=false;
	public ParticleSystem skidRight;
	public ParticleSystem skidLeft;
	bool bump = false;
	bool crash = false;
	public GameObject exploPrefab;

	public float rayLength=1.5f;
	public string hitName;
	public bool grounded=false;
	
	
	float turnAngle;
	Vector3 curVel = Vector3.zero;
	float steer;
	public HS2 hsCtrl;
	bool posted=false;
	bool dontPost=false;
	string levelScore;
	string levelTime;
	public float distToGround;
	Rigidbody rb;
	public bool cheatEnabled=false;
	public IEnumerator Post()
	{
		// posted is set only after HS2's postScore coroutine finishes, and the stored best time is
		// read under the levelTime key.
		yield return StartCoroutine(hsCtrl.postScore(PlayerPrefs.GetString("RecordName"),PlayerPrefs.GetString("Password"),levelTime,PlayerPrefs.GetFloat(levelTime)));
		posted=true;
	}
	public void Start()
	{
		rb=GetComponent<Rigidbody>();
		if(!PlayerPrefs.HasKey("ZombieKillCount")) PlayerPrefs.SetInt("ZombieKillCount",0);
		// When none is assigned in the inspector, this uses the HS2 on the object named "_code".
		if(!hsCtrl)hsCtrl=(HS2)GameObject.Find("_code").GetComponent(typeof(HS2));
		levelScore=Application.loadedLevelName+"_score";
		levelTime=Application.loadedLevelName+"_time";

		Score.gameOver=false;
		Score.newRecord=false;
		rb.centerOfMass = new Vector3(0,-1.5f,0.2f);
		if(GetComponent<Collider>())
			distToGround=GetComponent<Collider>().bounds.extents.y;
		initSpeed=speed;
		// speed starts at 0 and only becomes initSpeed on the first grounded frame of Update.
		speed=0;initFriction=friction;
		//Leaderboard
		if(!PlayerPrefs.HasKey("Posted")) PlayerPrefs.SetInt("Posted",1);
		posted=false;dontPost=false;
		// Posting is turned off on these desktop and web player platforms, and for players whose
		// Registered pref is 0 or missing.
		if(Application.platform==RuntimePlatform.WindowsWebPlayer || Application.platform==RuntimePlatform.WindowsPlayer || Application.platform==RuntimePlatform.WindowsEditor || Application.platform==RuntimePlatform.OSXWebPlayer)dontPost=true;
		if(PlayerPrefs.GetInt("Registered")<=0)dontPost=true;
	}
	public void Cheat()
	{
		cheatEnabled=!cheatEnabled;
		if(cheatEnabled)
		{
			rb.isKinematic=true;
			rb.useGravity=false;
			GetComponent<Collider>().enabled=false;
			speed=0;
			transform.position= new Vector3(transform.position.x,2,transform.position.z);
		}else{
			rb.isKinematic=false;
			rb.useGravity=true;
			GetComponent<Collider>().enabled=true;
		}
	}
	public void Update()
	{
		// A new ManualRestart is started on every game-over frame, and each one checks the input
		// only once.
		if(Score.gameOver) StartCoroutine(ManualRestart());
		if(crash) return;
		if(bump) Bump();
		// A pending bump is handled before the pause check, so a crash still happens while paused.
		if(bump || core.isPaused) return;
		if(Input.GetKeyDown("c")){ Cheat();}
		if(cheatEnabled)transform.Translate(new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical"))*5);
		GroundCheck();	
		// Vector3.Angle is unsigned, from 0 to 180, so only the angleLimit bound decides the drift
		// case.
		float ang = Vector3.Angle (curVel, transform.forward);
		if(getButtons.right || Input.GetAxis("Horizontal") >0)
		{
			// Score.poisoned reverses the steering direction.
			if(!Score.poisoned) steer=Mathf.Lerp (steer, 1, Time.deltaTime * turnSpeed);
			else steer=Mathf.Lerp (steer, -1, Time.deltaTime * turnSpeed);
			if (ang < angleLimit && ang > -angleLimit) // avoid over-steer
			    friction = Mathf.Lerp(friction, steer*steer*sideFriction, Time.deltaTime * deceleration); 
			else friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
		}else if(getButtons.left || Input.GetAxis("Horizontal") <0)
		{
			if(!Score.poisoned) steer=Mathf.Lerp (steer, -1, Time.deltaTime * turnSpeed);
			else steer=Mathf.Lerp (steer, 1, Time.deltaTime * turnSpeed);
			if (ang < angleLimit && ang > -angleLimit) // avoid over-steer
			    friction = Mathf.Lerp(friction, steer*steer*sideFriction, Time.deltaTime * deceleration);
			else friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
		}else{
			if(smoothTurn) steer=Mathf.Lerp (steer, 0, Time.deltaTime * turnSpeed);
			else steer=0;
			friction = Mathf.Lerp(friction, initFriction, Time.deltaTime * acceleration);
		}
		// sideFriction drifts toward 1/friction, so friction 0.5 pulls it toward 2, which raises
		// the next turning target.
		sideFriction=Mathf.Lerp (sideFriction,1/friction,Time.deltaTime*acceleration);
		turnAngle = steer * turnSpeed;
		if(!grounded) speed=Mathf.Lerp (speed,0,Time.deltaTime*deceleration);
		if (grounded)
		{
			transform.Rotate(Vector3.up * turnAngle * Time.deltaTime*30);
			Vector3 direction =transform.forward*speed;
			// curVel eases toward forward times speed by friction squared times deltaTime, about
			// 1.7% per frame at friction 1 and 60 fps, so lower friction means a longer slide.
			curVel=Vector3.Lerp(curVel,direction,friction*friction*Time.deltaTime);
			speed=initSpeed;
			if(!noSkidmarks)
			if( steer>0.7f || steer<-0.7f || curVel.sqrMagnitude >= friction*0.8f*(friction*0.8f))
			{ // over friction and over steering
				skidRight.emissionRate=30;
				skidLeft.emissionRate=30;
			}else{
				skidRight.emissionRate=0;
				skidLeft.emissionRate=0;
			}
		}
		// curVel is scaled by speed again, so speed 5 with a curVel of length 5 moves the car 25
		// units per second.
		transform.Translate(curVel * (speed)* Time.deltaTime,Space.World); // steer moves forward
		if(transform.position.y<-5) {bump=true;Bump();}	
	}
	public void Sensitivity() // keyboard & touch
	{ 
		turnSpeed = PlayerPrefs.GetFloat("Sensitivity"); 
	}
	public void Friction() // keyboard & touch
	{
		friction = PlayerPrefs.GetFloat("Friction");
	}
	public void Speed()
	{ 
		speed = PlayerPrefs.GetFloat("PSpeed");
		initSpeed = speed;
	}	
	public void OnCollisionEnter(Collision collision) 
	{
		// Objects on layer 8 and objects tagged Score never crash the car.
		if(collision.gameObject.layer!=8 && collision.gameObject.tag!="Score") // Zombie
			bump=true;
	}
	public void Blocker()
	{
		bump=true;
	}
	public void Bump()
	{
		if(!bump) return;
		// Clearing bump and setting crash makes the bookkeeping below run only once.
		bump=false;
		crash=true;
		// The skid systems are detached so they stay active when the children are hidden further
		// down.
		skidRight.transform.parent=null;
		skidLeft.transform.parent=null;
		if(!PlayerPrefs.HasKey("WreckedCarCount"))PlayerPrefs.SetInt("WreckedCarCount",0);
		// The wreck counter grows by the run's score, not by one.
		PlayerPrefs.SetInt("WreckedCarCount",PlayerPrefs.GetInt("WreckedCarCount")+Score.score);
		if(Score.score > PlayerPrefs.GetInt(levelScore))PlayerPrefs.SetInt(levelScore,Score.score);
		if(Score.time > PlayerPrefs.GetFloat(levelTime))
		{
			PlayerPrefs.SetFloat(levelTime,Score.time);PlayerPrefs.Save();
			Score.newRecord=true;
			if(!dontPost){
				// Posted is written as 0 and then read back, so Post starts unless posted is
				// already set on this instance.
				PlayerPrefs.SetInt("Posted",0);PlayerPrefs.Save();
					if(!posted && PlayerPrefs.GetInt("Posted")<1) StartCoroutine(Post());}
		}
		Score.GameOver();		
		if(rb)Destroy(rb);
		if(GetComponent<Collider>())Destroy(GetComponent<Collider>());
		Instantiate(crashedCar,transform.position,transform.rotation);
		foreach(Transform t in transform) t.gameObject.SetActive(false);
		Instantiate(exploPrefab,transform.position,Quaternion.identity);
		StartCoroutine(Restart());
	}
	public void GroundCheck()
	{

		RaycastHit hit;
		// The ray starts 0.1 above the pivot and reaches distToGround plus 0.1. A hit on anything
		// not tagged Ground returns early and leaves grounded as it was.
		if(Physics.Raycast(transform.position+new Vector3(0,0.1f,0), Vector3.down, out hit, distToGround+0.1f))
		{
			if(hit.collider.tag!="Ground")return;
			hitName=hit.collider.name;
			grounded=true;
		}else grounded=false;
	}
	public IEnumerator ManualRestart()
	{
		if(Score.adTime)yield break;
		if((Input.touchCount >0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown("r"))
		{
			Score.manualRestart = true;
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	public IEnumerator Restart()
	{
		// Both paths take 2.8 seconds in total before the level reloads: 1.6 plus 1.2, or 1 plus
		// 0.6 plus 1.2.
		if(!Score.adTime)
		{
			yield return new WaitForSeconds(1.6f);
			Score.Restart();
			yield return new WaitForSeconds(1.2f);
			Application.LoadLevel(Application.loadedLevel);
		}else{
			yield return new WaitForSeconds(1f);
			Score.AdTime();
			yield return new WaitForSeconds(0.6f);
			Score.Restart();
			yield return new WaitForSeconds(1.2f);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
