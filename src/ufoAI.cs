/*
 * Flies a hovering craft toward a point above its target and shoots at the target when it is in
 * range. Each frame, Update restores the speed, runs the laser-flash countdown, shoots unless the
 * craft is friendly, then updates the hover height and moves. Fire sets speed to zero, and because
 * ShootPlayer runs before Move, a craft that is firing holds position for that frame. A collision
 * with anything not on layer 8 sets bump, which stops both moving and shooting, and removes the
 * craft from the Enemy count it joined in Start.
 */
using UnityEngine;

[System.Serializable]
public class ufoAI : MonoBehaviour {
	
	public Transform target ;
	public float zOffset;
	public float speed = 4.5f;
	private float initSpeed = 1;
	public float height = 7;
	private Vector3 dir;

	private Vector3 dodgeDir;
	
	public Rigidbody rb;
	private float spinSpeed = 1.16f;
	public GameObject exploPrefab;
	public bool bump;
	
	public GameObject ammus;
	public float aimRate = 0.4f;
	public float fireRate = 0.15f;
	private float lastAim;
	private float lastShot;
	public bool firing;
	private float dist;
	public float shootDist = 6f;
	
	public float unsharpFactor = 0.5f;
	
	public float hoverHeight = 1.9f;
	public float hoverSpeed = 0.33f;
	private float startY;
	
	public LineRenderer line;
	public Material lineMaterial;
	public Ray ray;
	
	public bool friendly;
	
	private  Vector3 aim;
	private float laserDuration = 0.1f;
	public bool close;
	
	 public AudioSource myAudio;
	
	public void Start() {
		// startY keeps the base height, and Hover swings height between startY and startY +
		// hoverHeight.
		startY = height;
		// With the default 4.5 the speed lands in 2.5..6.5. initSpeed keeps that value so Update
		// can undo the zero that Fire sets.
		speed = Random.Range(speed - 2f, speed + 2f);
		initSpeed = speed;
		if (!rb) rb = GetComponent<Rigidbody>();
		
		
		if(!target){
       		
		if(GameObject.FindWithTag("Player")!=null)
			{
			target = GameObject.FindWithTag("Player").transform;
			}
		else if (Score.target!=null){
		target = Score.target;}
	}
		if(target!=null)
		{
			
		dir = target.forward;
	
		dir.Normalize();
		}
		
		line = GetComponent<LineRenderer>();
		line.SetVertexCount(2);
		
		line.SetWidth(0.2f,0.95f);
		
		line.enabled = false;
		
		// Paired with Calculate(-1) in OnCollisionEnter, and the bump guard there means it runs
		// only once.
		Enemy.Calculate(1);
		
			
	}
	
	public void Update () {
		
	speed = initSpeed;
	
		// Fire sets laserDuration to 0.2, so the line shows for about 0.2 s after each shot while
		// firing stays true.
		if (laserDuration>0.0f)
		{
			if(firing) line.enabled = true;
			laserDuration-= Time.deltaTime;
		}
		else {
			line.enabled = false;
		}
		
	if (!friendly) ShootPlayer();
	
	Hover();
	Move();
	}
	
	public void Move () {
		if (bump) return;
		
		rb.angularVelocity = Vector3.up*spinSpeed;
		
		if (target == null){
		
		Debug.Log("target missing");
		if (GameObject.FindWithTag("Player")) target = GameObject.FindWithTag("Player").transform;
		if (target == null) return;
		}
		
		if (Score.gameOver) return;
		
		// Aims at a point height units above the target. dir is left unnormalized, so the target's
		// distance sets how much the dodge vector counts.
		dir = new Vector3(target.position.x, target.position.y+height, target.position.z) - transform.position;
		WatchOut();
		if (dir.x > 0f) spinSpeed = Mathf.Lerp(spinSpeed, 1.16f, Time.deltaTime);
		else spinSpeed = Mathf.Lerp(spinSpeed, -1.16f, Time.deltaTime);
		
		Debug.DrawRay (transform.position, dir, Color.red);
		var movement = speed * Time.deltaTime;
		var dirPlus = dir+dodgeDir;
		dirPlus.Normalize();
			transform.Translate(dirPlus*movement, Space.World);
			
	}
	
	public void WatchOut () {
	dodgeDir = Vector3.zero;
		close = false;
		// Only colliders on layer 12 within radius 10 count, excluding the craft and its direct
		// children. When several match, the last one found decides dodgeDir.
		foreach (Collider c in Physics.OverlapSphere(transform.position, 10)){
		if (c.gameObject.layer == 12
			&& c.gameObject != gameObject 
			&& c.gameObject.transform.parent != gameObject.transform){
		
		close = true;
			dodgeDir = new Vector3(transform.position.x,0,transform.position.z) - new Vector3(c.gameObject.transform.position.x,0,c.gameObject.transform.position.z);
			
			// Example: the target is 20 units ahead and the obstacle is straight ahead. The away
			// vector is -1 forward, so dodge = (-2 + 1) × 10 = 10 back, and dirPlus is 10 forward.
			dodgeDir = dodgeDir.normalized *2f + dir.normalized;
			dodgeDir *= 10;
		
			Debug.Log("ufo sees obstacle: " +c.gameObject.name);
			}
		}
		Debug.DrawRay (transform.position, dodgeDir, Color.green);
	}
	
	public void ShootPlayer(){
		if (Score.gameOver || bump || target == null) return;
		var direction = target.position - transform.position;
dist = direction.sqrMagnitude;  // calculate squared distance 
if(dist < shootDist*shootDist && dist > -(shootDist*shootDist)) {  // compare squared distance to squared range
   // direction has range
  firing = true;
} 
else {
firing = false;
}
	// Aim runs whether or not the craft is firing, refreshing the aim point at most once every
	// aimRate seconds.
	Aim();
		if (firing) Fire();
}
public void Aim() {
	if (Time.time > aimRate + lastAim ){
		// The jitter is up to ±unsharpFactor on x and z only. The y value stays at the target's.
		aim = target.position + new Vector3(Random.Range(-unsharpFactor,unsharpFactor),0,Random.Range(-unsharpFactor,unsharpFactor));
		lastAim = Time.time;
	}
	
}
public void Fire () {
speed = 0;
	// With fireRate 0.15 the craft fires at most about 6 shots per second.
	if (Time.time > fireRate + lastShot ){
	if(myAudio!=null)
		{
			myAudio.pitch = Random.Range(0.87f,1.15f);
			myAudio.Play();
		}
		
			laserDuration = 0.2f;
		
			line.SetPosition(0, this.transform.position);
			line.SetPosition(1, aim);
				
				GameObject holdAmmus = null;
				// The shot spawns at the aim point itself, and the line is drawn from the craft to
				// that point.
				holdAmmus = (GameObject)Instantiate(ammus, aim, Quaternion.identity);
				
		lastShot = Time.time;
	}
	
}
	
public void Hover () {
	// blend runs from 1 to 0 and back with a period of 1/hoverSpeed seconds, about 3 s at 0.33.
	// With startY 7 and hoverHeight 1.9, height moves between 7 and 8.9.
	var blend = Mathf.Cos(Time.time * hoverSpeed*2*Mathf.PI) * 0.5f + 0.5f;
	height = (startY + hoverHeight) * blend + startY*(1-blend);
}

public void OnCollisionEnter(Collision collision) {

	if (collision.gameObject.layer != 8 && !bump){
		rb.useGravity = true;
		Instantiate(exploPrefab, transform.position, Quaternion.identity);
		bump = true;
		Enemy.Calculate(-1);
		}
	}
	
}
