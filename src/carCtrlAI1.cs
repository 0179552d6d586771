/*
 * Drives an enemy car toward the player. Each FixedUpdate checks for ground, turns the body toward
 * the player, pushes it forward while grounded and caps its speed. The NavMeshAgent moves nothing
 * itself; its desired velocity only sets goLeft and goRight. A collision or ManualCollision calls
 * Bump once, which sets bump and stops driving. Respawn also sets bump, moves the car to
 * startpoint and restores driving after a random delay.
 */
using UnityEngine;
using System.Collections;
public class carCtrlAI1 : MonoBehaviour
{
	public WheelCollider FrontLeftWheel; 
	public WheelCollider FrontRightWheel; 
	public WheelCollider BackLeftWheel; 
	public WheelCollider BackRightWheel;  
	public ParticleSystem smokePrefab;
	public bool grounded;
	public bool respawn=true;
	Vector3 crashSpot;
	Quaternion crashRotation;
    public GameObject crashedCar;
    public Vector3 startpoint;
	//Enemy movement
	public float collisionRadius=1.1f;
	public NavMeshAgent navMeshComponent;
	public float tracingFrequency=0.1f;
	public bool bump = false;
	public GameObject exploPrefab;
	public float closeDist=2f;
	public float sight=6;
	public Transform player;
	float turnAngle;

	float steer;
	public bool goRight=false;
	public bool goLeft=false;
	public float turnSpeed=180;
	public float angleLimit=81;
	public float aimLimit=0.5f;
	public int rotationMultiplier=30;
	public float forwardFriction=0.03f;
	public float sidewaysFriction=0.005f;
	public int accel=19999;
	public float maxSpeed=30;
	public Transform carBody;
	public float tiltSmooth=3;
	public float tiltAngle=30;
	float tilttaus;
	Rigidbody rb;
	public void Start()
	{
		startpoint=transform.position;
		// With both updates off, the agent never moves or turns the transform, and physics moves
		// the car instead.
		navMeshComponent.updatePosition = false;
		navMeshComponent.updateRotation = false;
		// The integer Random.Range excludes its upper bound, so each agent gets an avoidance
		// priority from 10 to 79.
		navMeshComponent.avoidancePriority = Random.Range(10,80);
		// FindWithTag returns null when no object has the Player tag, so the .transform access
		// then throws.
		if(!player) player=GameObject.FindWithTag("Player").transform;
		rb=GetComponent<Rigidbody>();
		Vector3 centerOfMass = rb.centerOfMass;
		// A centre of mass 0.6 below the pivot makes the car harder to tip over.
		centerOfMass.y = -.6f;
		rb.centerOfMass = centerOfMass;// point of gravity force

	}
		public void FixedUpdate()
		{
			GroundCheck();
			// While bump is set, no steering or force is applied, so the car moves under physics
			// alone.
			if(bump)
			{
				goRight=false;goLeft=false;
			}else{
				AimPlayer();
				if(grounded)
				{
					turnAngle = steer * turnSpeed;
					rb.AddForce(transform.forward*accel);
				}
				// If the speed is 40 and maxSpeed is 30, the velocity is rescaled to length 30 in
				// the same direction.
				if(GetComponent<Rigidbody>().velocity.magnitude > maxSpeed) GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * maxSpeed;
			}
		}
	
    public void TracePlayer()
    {
		navMeshComponent.SetDestination(player.position);
    }
	public void AimPlayer()
	{
		
		navMeshComponent.SetDestination(player.position);
		Vector3 direction = navMeshComponent.desiredVelocity;
		direction.y=0;
		Vector3 targetPlayer = player.position - transform.position;
		Vector3 target = player.position - transform.position;
		float maxRadiansDelta = turnSpeed * Time.deltaTime;
		// A magnitude delta of 0 keeps the length of transform.forward, so aim stays a unit vector
		// turned toward the player.
		Vector3 aim=Vector3.RotateTowards(transform.forward,target,maxRadiansDelta,0.0F);
		Debug.DrawRay(transform.position, aim, Color.red);
		// The rotation is set straight on the transform, so the forward force in FixedUpdate
		// pushes along this heading.
		transform.rotation=Quaternion.LookRotation(aim);
		Debug.DrawRay(transform.position, direction * 100, Color.green);
		Debug.DrawRay(transform.position, targetPlayer * 100, Color.yellow);
		// Vector3.Angle has no sign, from 0 to 180, so the y of the cross product on the next line
		// picks the side.
		float newAngle = Vector3.Angle(direction,transform.forward);
		if(Vector3.Cross(direction, transform.forward).y < 0) newAngle = -newAngle;// left/right
		// With aimLimit 0.5, an angle of 2 sets goLeft, -2 sets goRight, and anything within ±0.5
		// degrees clears both.
		if(newAngle>aimLimit)
		{
			goLeft=true;
			goRight=false;
		}else if (newAngle <-aimLimit)
		{
			goRight=true;
			goLeft=false;
		}else{goRight=false;goLeft=false;}
	}
	public void CheckObstacles()
	{
		Debug.DrawRay(transform.position, transform.forward*sight, Color.blue);
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, sight))
        {

        }
	}
	public void OnCollisionEnter(Collision collision) 
	{
		// Any other layer crashes the car. Objects tagged Explodable are sent Splode, and no error
		// is raised if nothing receives it.
		if(collision.gameObject.layer!=8 && collision.gameObject.layer!=14 && collision.gameObject.layer!=15 && collision.gameObject.layer!=11)// not a zombie, gus or a nade
		{
			if(collision.gameObject.tag=="Explodable")collision.gameObject.SendMessage("Splode",SendMessageOptions.DontRequireReceiver);
			// Because of the bump check, Bump runs once until Respawn clears the flag.
			if(!bump)Bump();
		}
	}
	public void ManualCollision()
	{
		if(!bump) Bump();
	}
	public void Bump() // Enemy shall die
	{
		
		bump=true;
		smokePrefab.Play();
		GetComponent<Rigidbody>().AddForce(Vector3.up*1000);
		// Freeing all constraints after the upward push lets the body tumble freely.
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		if(exploPrefab)Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90,0,0));
		// Without a crashedCar prefab, Perform is sent to this object instead, and nothing fails
		// if no component has it.
		if(crashedCar)
			Instantiate(crashedCar, transform.position,transform.rotation);
		else gameObject.SendMessage("Perform",0,SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// As a coroutine, this runs only through StartCoroutine. The steps before the wait run at
	/// once, and the car stays disabled for 0.6 to 2.2 seconds.
	/// </summary>
	public IEnumerator Respawn()//Hit
	{
		bump = true;
		if(GetComponent<Collider>()) GetComponent<Collider>().enabled=false;
		// The disabled collider and kinematic body let the car be moved to startpoint without
		// physics pushes or collisions.
		GetComponent<Rigidbody>().isKinematic=true;
		// OfficerDown is written only when the key is missing, so an existing value is kept.
		if(!PlayerPrefs.HasKey("OfficerDown")) PlayerPrefs.SetInt("OfficerDown",1);
		navMeshComponent.enabled=false;
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		if(exploPrefab)Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90,0,0));
		if(crashedCar) Instantiate(crashedCar, transform.position,transform.rotation);
		transform.position=startpoint;
		float odotus = Random.Range(0.6f, 2.2f);
		yield return new WaitForSeconds(odotus);
		navMeshComponent.enabled=true;
		// ResetPath drops the path from before the respawn, so the next SetDestination plans from
		// startpoint.
		navMeshComponent.ResetPath();
		if(GetComponent<Collider>()) GetComponent<Collider>().enabled=true;
		GetComponent<Rigidbody>().isKinematic=false;
		bump=false;
	}

    public void Destroyed()// Car is out of the scene when dying
	{
	}
	//Ground check
	public void GroundCheck()
	{
		RaycastHit hit;
		// When the car is upright, the ray runs from 1 down to 0.5 units above the pivot, and only
		// a hit in that span counts as grounded.
		if(Physics.Raycast(transform.position+Vector3.up, -transform.up,out hit, 0.5f))
		{grounded=true;}else grounded=false;
	}
}
