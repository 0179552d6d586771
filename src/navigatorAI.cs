/*
 * Enemy that chases the player on the navigation mesh and breaks into pieces on its first
 * qualifying collision. Start reads the saved enemy speed, registers the enemy with
 * Enemy.Calculate(1) and retargets the player every tracingFrequency seconds. Bump scores,
 * unregisters the enemy with Enemy.Calculate(-1) and scatters its children.
 */
using UnityEngine;

public class navigatorAI : MonoBehaviour {
    public bool turnedOn;
	public NavMeshAgent navMeshComponent;
	public Transform player;
	
	public float speed = 5;
	private float initSpeed;
	public float acceleration = 2.5f;
	private Vector3 curVel = Vector3.zero;
	public float turnSpeed = 4;
	public float damage;
	public float sideDamage;

	public bool bump;
	public GameObject exploPrefab;
	
	public float rayLength = 1.5f;
	public string hitName;
	public bool grounded;
	public float concreteFriction = 0.75f;
	public float iceFriction = 0.4f;
	public float friction = 1;
	
	public float tracingFrequency = 2.0f;
	
	void Start () {
		// An object tagged Player must exist when this enemy starts.
		player = GameObject.FindWithTag("Player").transform;
		navMeshComponent = GetComponent(typeof (NavMeshAgent)) as NavMeshAgent;
		damage = 0;
		initSpeed = speed;
		// The configured speed is kept in initSpeed, and speed starts at zero. The agent speed
		// comes from preferences instead.
		speed = 0;
		if (!PlayerPrefs.HasKey("ESpeed")) {
			// With no saved value, 16 is written so later enemies read the same default.
			PlayerPrefs.SetFloat("ESpeed", 16);
		}
		navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
		
		// The first retarget happens only after one full interval, 2 seconds by default.
		InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
        Enemy.Calculate(1);
	}
	
	void Update () {
	}
	
	void TracePlayer () {
	    navMeshComponent.destination = player.position;
	}
	
	void OnCollisionEnter (Collision collision) {
		// The bump flag makes only the first collision count. Ground and Score contacts are
		// ignored.
		if(!bump && collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Score")
			Bump();
	}
	
	void Bump () {
	    bump = true;
		Score.Add(1);
		Enemy.Calculate(-1);
        Instantiate(exploPrefab, transform.position, Quaternion.Euler(-90,0,0));
        // Each child is detached, given its own physics and pushed with an x force of 0 to 6 and a
        // y force of 6 to 10. Each piece is removed after 2 seconds, and the root after 6.
        for (int n = transform.childCount - 1; n >= 0; n--) {
            Transform child = transform.GetChild(n);
            child.parent = null;
            child.gameObject.AddComponent<Rigidbody>();
			child.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(0, 0.6f), Random.Range(0.6f, 1), 0) * 10);
            child.gameObject.AddComponent<BoxCollider>();
            Destroy(child.gameObject, 2);
        }
		Destroy(gameObject, 6);
	}
	
	void GroundCheck () {
		RaycastHit hit;
		// The ray starts 0.1 above and 1 unit back along world z from the position and reaches
		// rayLength downward.
		if (Physics.Raycast (transform.position + new Vector3 (0, 0.1f, -1), Vector3.down, out hit, rayLength)) {
		// A hit on anything not named Ground returns early and leaves grounded and friction
		// unchanged.
		if(hit.collider.name != "Ground")
			return;
		hitName = hit.collider.name;
		grounded = true;
		if(hitName == "Ground")
			friction = concreteFriction;
		if(hitName == "ice")
			friction = iceFriction;
		}else{
			// Only a ray that misses clears grounded.
			grounded = false;
		}
	}
}
