/*
 * Moves an enemy car without physics forces or a NavMesh. Each frame Update turns it by a smoothed
 * steer value, blends a lagging velocity toward its facing to produce drift, and translates it.
 * AimPlayer picks goLeft or goRight from the target's side, Way can swap the target for a looping
 * waypoint, and CheckObstacles forces a left turn when something lies within sight ahead. A
 * collision calls Bump once, which scores, removes physics components, hides the children and may
 * spawn an explosion, while Destroyed hands the detached skid particles to destroySoon.
 */
using UnityEngine;

[System.Serializable]
public class carAi : MonoBehaviour
{
	private bool bump;
	public bool useWaypoints;
	public GameObject exploPrefab;
	public Transform[] waypoints;
	private int currentWaypoint;
	public float closeDist = 2.0f;
	public float sight = 6.0f;
	public bool facingObstacle;
	public bool lockTarget;
	public float top = 7;
	public float right = 12;
	public float bottom = -7;
	public float left = -12;
	public Transform player;
	public bool noSkidmarks;
	public ParticleSystem skidRight;
	public ParticleSystem skidLeft;
	public bool killed;
	private float turnAngle;
	private Vector3 curVel = Vector3.zero;
	private float steer;
	private float initSpeed;
	private float targetSpeed;
	public bool goRight;
	public bool goLeft;
	public float speed = 5;
	public float acceleration = 1.1f;
	public float deceleration = 0.1f;
	public float turnSpeed = 180;
	public bool smoothRotate = true;
	public float angleLimit = 81;
	public float aimLimit = 0.5f;
	public int rotationMultiplier = 30;
	private float initFriction = 1;
	public float sideFriction = 0.99f;
	public float friction = 1;
	private Rigidbody rb;
	
	public void Start ()
	{
		rb = GetComponent<Rigidbody>();
		Enemy.Calculate(1);
		if (!player)
			player = GameObject.FindWithTag("Player").transform;
		// The Inspector speed is kept in initSpeed and speed starts at 0; Update restores it every
		// frame.
		initSpeed = speed;
		targetSpeed = initSpeed;
		speed = 0;
		initFriction = friction;
	}

	public void Update ()
	{
		// Once Bump has destroyed the Rigidbody, rb tests false and the kinematic step is skipped.
		if (Score.gameOver || bump) {
			goRight = false;
			goLeft = false;
			if (rb)
				rb.isKinematic = true;
		} else {
			float ang = Vector3.Angle (curVel, transform.forward);
			if (goRight) {
				steer = Mathf.Lerp (steer, 1, Time.deltaTime * turnSpeed);
				// While turning inside angleLimit, friction sinks toward steer² × sideFriction
				// (about 0.99 at full lock) at rate deceleration; outside it recovers toward
				// initFriction at rate acceleration.
				if (!(ang >= angleLimit || ang <= -angleLimit))
					friction = Mathf.Lerp (friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
				else
					friction = Mathf.Lerp (friction, initFriction, Time.deltaTime * acceleration);
			} else if (goLeft) {
				steer = Mathf.Lerp (steer, -1, Time.deltaTime * turnSpeed);
				if (!(ang >= angleLimit || ang <= -angleLimit))
					friction = Mathf.Lerp (friction, steer * steer * sideFriction, Time.deltaTime * deceleration);
				else
					friction = Mathf.Lerp (friction, initFriction, Time.deltaTime * acceleration);
			} else {
				if (smoothRotate)
					steer = Mathf.Lerp (steer, 0, Time.deltaTime * turnSpeed);
				else
					steer = 0;
				friction = Mathf.Lerp (friction, initFriction, Time.deltaTime * acceleration);
			}
			// At full lock with defaults the car turns 1 × 180 × 30 = 5400 degrees per second of
			// steer.
			turnAngle = steer * turnSpeed;
			transform.Rotate (Vector3.up * turnAngle * Time.deltaTime * rotationMultiplier);
			Vector3 targetVelocity = transform.forward * friction;
			// curVel chases forward × friction at rate friction² per second, so it lags the
			// heading and the car slides through turns.
			curVel = Vector3.Lerp (curVel, targetVelocity, friction * friction * Time.deltaTime);
			speed = initSpeed;
			if (!noSkidmarks) {
				// Skid particles emit under steer beyond ±0.7 or while curVel is under 80% of
				// friction; with friction 1 that means a velocity magnitude below 0.8.
				if (steer > 0.7f || steer < -0.7f || curVel.sqrMagnitude < friction * 0.8f * (friction * 0.8f)) {
					skidRight.emissionRate = 30;
					skidLeft.emissionRate = 30;
				} else {
					skidRight.emissionRate = 0;
					skidLeft.emissionRate = 0;
				}
			}
			transform.Translate (curVel * speed * Time.deltaTime, Space.World);
			AimPlayer ();
			if (useWaypoints)
				Way ();
			// Runs after AimPlayer so an obstacle ahead overrides its choice with a left turn.
			CheckObstacles ();
			if (facingObstacle) {
				goRight = false;
				goLeft = true;
			}
		}
	}
	
	public void Way ()
	{
		Vector3 dirToWaypoint = waypoints [currentWaypoint].position - transform.position;
		float dirMag = dirToWaypoint.sqrMagnitude;
		if (dirMag < (closeDist * closeDist))
			if (currentWaypoint < waypoints.Length - 1)
				currentWaypoint = currentWaypoint + 1;
			else
				currentWaypoint = 0;
		player = waypoints [currentWaypoint];
	}
	
	public void AimPlayer ()
	{
		Vector3 playerDirection = player.position - transform.position;
		Debug.DrawRay (transform.position, playerDirection * 10, Color.green);
		// RotateTowards turns at most 1 radian per second, so ang never exceeds that step in
		// degrees; at 60 fps that is about 0.95, just above the default aimLimit of 0.5.
		float step = 1 * Time.deltaTime;
		Vector3 newDir = Vector3.RotateTowards (transform.forward, playerDirection, step, 0.0f);
		float ang = Vector3.Angle (newDir, transform.forward);
		// The cross product's y gives the side: a target to the right makes ang negative and sets
		// goRight.
		if (Vector3.Cross (newDir, transform.forward).y < 0)
			ang = -ang;
		if (ang > aimLimit) {
			goLeft = true;
			goRight = false;
		} else if (ang < -aimLimit) {
			goRight = true;
			goLeft = false;
		} else {
			goRight = false;
			goLeft = false;
		}
	}
	
	public void CheckObstacles ()
	{
		Debug.DrawRay (transform.position, transform.forward * sight, Color.blue);
		facingObstacle = false;
		RaycastHit hitObstacle;
		if (Physics.Raycast(transform.position, transform.forward, out hitObstacle, sight))
		facingObstacle = true;
	}

	public void OnCollisionEnter (Collision collision)
	{
		// Layers 8 and 11 never cause a crash, and Explodable objects get Splode before this car's
		// own Bump.
		if (collision.gameObject.layer != 8 && collision.gameObject.layer != 11) {
			if (collision.gameObject.tag == "Explodable")
				collision.gameObject.SendMessage ("Splode");
			if (bump == false)
				Bump ();
		}
	}

	public void Bump ()
	{
		bump = true;
		Score.Add(1);
		Enemy.Calculate(-1);
		skidRight.emissionRate = 0;
		skidLeft.emissionRate = 0;
		// Unparented so the skid systems stay active when the children are deactivated below.
		skidRight.transform.parent = null;
		skidLeft.transform.parent = null;
		if (GetComponent<Rigidbody>())
			Object.Destroy(GetComponent<Rigidbody>());
		if (GetComponent<Collider>())
			Object.Destroy(GetComponent<Collider>());
		foreach(Transform t in transform)
		{
			t.gameObject.SetActive(false);
		}
		// The explosion spawns only when the renderer is seen by some camera.
		if (GetComponent<Renderer>().isVisible)
			Object.Instantiate (exploPrefab, transform.position, Quaternion.Euler (-90, 0, 0));
	}

	public void Destroyed ()
	{
		skidRight.emissionRate = 0;
		skidLeft.emissionRate = 0;
		// The skid objects are no longer children once detached, so each gets its own destroySoon
		// component.
		skidRight.gameObject.AddComponent(typeof(destroySoon));
		skidLeft.gameObject.AddComponent(typeof(destroySoon));
		skidRight.transform.parent = null;
		skidLeft.transform.parent = null;
	}
}
