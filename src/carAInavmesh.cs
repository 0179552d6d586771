/*
 * Drives a pursuing car with a NavMeshAgent: TracePlayer, repeated every tracingFrequency seconds
 * from Start, aims the agent at the player, while Update switches to straight movement whenever
 * facingObstacle is set. A collision outside layers 8, 11 and 14 sets bump, and the next Update
 * calls Bump, which counts the crash, removes the agent, spawns effects and deactivates the
 * object. The crash flag lets that sequence run once per instance. After game over the agent is
 * slowed to a stop.
 */
using UnityEngine;

[System.Serializable]
public class carAInavmesh : MonoBehaviour {

	private float collisionRadius = 1.1f;
    public float nopeus;
    public bool facingObstacle;
    public GameObject crashedCar; // Mustan kolarin prefab
    private Vector3 startSpot; // Aloituspaikka
    private Vector3 crashSpot; // Törmäyspaikka
    private Quaternion crashRotation; // Törmäyksen asento
    public tiltAI tilttaus; // Märkä tie -scriptti
    public NavMeshAgent navMeshComponent;
    public Transform player;
    private bool bump = false;
    private bool crash = false;
    public GameObject exploPrefab; // räjähdyksen paikka
    public ParticleSystem smokePrefab; // Rassi savunystyn paikka
    public float tracingFrequency = 0.1f; // Montako kertaa on pakko tarkistaa onko pelaaja vielä näkyvissä.
    private int moveSpeed = 12;
    public float curSpeed;
	private Rigidbody rb;
    
	
	void Start () {
		
		rb = GetComponent<Rigidbody>();
		startSpot = transform.position;
		
		if (!player) player = GameObject.FindWithTag("Player").transform;
		if (!navMeshComponent) navMeshComponent = (NavMeshAgent)gameObject.GetComponent(typeof(NavMeshAgent));
		if (!smokePrefab) smokePrefab = (ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem));
		
		// ESpeed defaults to 16 and is written back, so later reads find it.
		if (!PlayerPrefs.HasKey("ESpeed")) PlayerPrefs.SetFloat("ESpeed",16);
		navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
		
		InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
		
		// This increment is matched by Enemy.Calculate(-1) in Bump.
		Enemy.Calculate(1);
		
	}
	
	void Update () {
	

        if (crash) return;		

		if (bump)
		{
			Bump();
		} else
		
		if (Score.gameOver)
		{
			// After game over the agent loses 10 speed per second until it is no longer above
			// zero.
			if (navMeshComponent && navMeshComponent.speed > 0) navMeshComponent.speed = navMeshComponent.speed - Time.deltaTime * 10;
		} else		
		if (facingObstacle)
		{
		// With an obstacle ahead the agent is switched off and the car coasts straight on at
		// nopeus.
		navMeshComponent.enabled = false;
		transform.Translate(transform.forward * nopeus * Time.deltaTime, Space.World);
		} else
		{
			
			// nopeus is sampled only while the agent is enabled, so it keeps the speed from just
			// before the agent was switched off.
			if (navMeshComponent.enabled) nopeus = navMeshComponent.velocity.magnitude;
			navMeshComponent.enabled =true;
	
		}

	} // function Update


	public void CollisionCheck (Vector3 location, float radius)
    {
      Collider[] hitColliders = Physics.OverlapSphere(location, radius);
      foreach (Collider c in hitColliders)
      {
      	// Layers 8, 11 and 14 and the object itself are skipped; each remaining hit is logged and
      	// may get Splode, while the crash flag inside Bump limits its work to one run.
      	if (c.gameObject.layer != 8 && c.gameObject.layer != 11 && c.gameObject.layer != 14 && c.gameObject != gameObject)
      	{
      		Debug.Log (gameObject.name + " osui: " + c.gameObject.name);
	        if (c.gameObject.tag == "Explodable") c.gameObject.SendMessage("Splode",SendMessageOptions.DontRequireReceiver);
	        if (!bump) { bump = true; Bump(); }
	        
	        
    	}
      }

	}
	
	public void CheckObstacles ()
	{
		float etaisyys = 3.5f;
		facingObstacle=false; // Reset fasing obstacle
		RaycastHit hit;

		// facingObstacle is true when any collider lies within 3.5 units straight ahead.
		if( Physics.Raycast(transform.position,transform.forward,out hit,etaisyys)){
			
			facingObstacle=true;
		
		} else{
		
			facingObstacle=false;
			
		} 

	}
	

	public void TracePlayer () { // "googletetaan" pelaajan sijainti ja jahdataan häntä

		// A missing player is looked up again; once bumped or after game over the destination is
		// left unchanged.
		if (!player) player = GameObject.FindWithTag("Player").transform;

		if (bump || Score.gameOver) return;
		
		if (navMeshComponent != null && player != null) navMeshComponent.destination = player.position;
	}

	
	void OnCollisionEnter (Collision collision) {
	 		
	 	
	 		if (collision.gameObject.layer != 8 && collision.gameObject.layer != 11 && collision.gameObject.layer != 14)
			{
				if (collision.gameObject.tag == "Explodable") collision.gameObject.SendMessage("Splode");
				// Only bump is set here, as in ManualCollision; the crash itself runs on the next
				// Update.
				bump=true;
			}
	 }
	public void ManualCollision () {
				bump=true;
	 }
	 
	 public void Bump() // törmäyksen aiheuttamat funktiot
	 {
	 	// crash is set and bump cleared first, so this block runs once and Update returns early
	 	// from then on.
	 	if (bump && !crash)
	 	{
			crash = true;
			bump=false;
			navMeshComponent.ResetPath();
			Destroy(navMeshComponent);
			if (rb) rb.isKinematic = true;
			// The OfficerDown key means the achievement message goes out only while that key has
			// not yet been stored.
			if (!PlayerPrefs.HasKey("OfficerDown")) {
				// You just got your first TACTICAL RAM!
				PlayerPrefs.SetInt("OfficerDown",1);
				gameObject.SendMessage("SubmitAchievement","achievement_officer_down",SendMessageOptions.DontRequireReceiver);
			}
		
			Score.Add(1);
			Enemy.Calculate(-1); // Dangerometer calc
	    
			if (tilttaus) tilttaus.disabled= true; // poistaa tilttaus scriptin kun auto törmää
	    	// The explosion appears only if the renderer is visible to a camera; the wreck takes
	    	// the car's pose, and the car is deactivated rather than destroyed.
	    	if(GetComponent<Renderer>().isVisible) Instantiate(exploPrefab,transform.position,Quaternion.Euler(-90,0,0));
  			if (crashedCar) Instantiate(crashedCar,transform.position,transform.rotation);
      		gameObject.SetActive(false);
  		}
      

	 }
	
  /// <summary>
  /// 0.5 * mass * speed squared; mass 2 at 3 units per second gives 9.
  /// </summary>
  public float KineticEnergy(Rigidbody rb) {
        return 0.5f * rb.mass * Mathf.Pow(rb.velocity.magnitude, 2);
  }    

}
