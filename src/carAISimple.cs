// AI script autojen liikkeestä

using UnityEngine;

/// <summary>
/// Car that steers toward the player transform through a smoothed steer value, moves toward
/// suuntima while grounded, and after any collision that is not ignored stops for good through
/// Bump.
/// </summary>
[System.Serializable]
public class carAISimple : MonoBehaviour {

    public Transform player; // Pelaajan auto joka ajetaan takaa
    public GameObject crashedCar; // Mustan kolarin prefab
    public bool noSkidmarks;
    public ParticleSystem skidRight; // Kaasun päästäessä rengasjäljet
    public ParticleSystem skidLeft; // Kaasun päästäessä rengasjäljet
    public float speed = 5;
    private float initSpeed;
    public float acceleration = 2.5f;
    public float turnSpeed = 180;
    public bool bump=false; // Onko törmätty auton päästä
    public GameObject exploPrefab; // räjähdyksen paikka
    public float rayLength = 1.5f; // Tarkistaa näyttääkö siltä, että auto on lattialla koko ajan kaikin puolin.
    public string hitName;
    public bool grounded = false; // Onko auto lattialla
    
    // Muuttyjat liikkeeseen
    private float turnAngle;
    private Vector3 curVel = Vector3.zero;
    
    // Muuttujat pyörimiseen
    public GameObject ratti;
    public Transform suuntima;
    public float steer;
    
    // Muuttujat kitkaan
    private float initFriction = 1;
    private float sideFriction = 0.99f;
    public float concreteFriction = 0.75f;
    public float iceFriction = 0.4f;
    public float friction = 1;
    private Rigidbody rb;
    
	// Use this for initialization
	void Start () {
	
		rb = GetComponent<Rigidbody>();
		rb.centerOfMass = new Vector3(0,-1.5f,0.2f);
		// The configured speed is kept in initSpeed and speed starts at zero; the first grounded
		// frame restores it.
		if (PlayerPrefs.HasKey("PSpeed")) speed = PlayerPrefs.GetFloat("PSpeed");
		
		initSpeed = speed;
		speed=0;
		
		// PlayerPrefs.GetFloat returns 0 for a key that was never set.
		turnSpeed = PlayerPrefs.GetFloat("Sensitivity");
		concreteFriction=PlayerPrefs.GetFloat("Friction");
		initFriction = concreteFriction;
		

    }
	
	// Update is called once per frame
	void Update () {
    
		// Pelin peruslogiikka
		if (bump || core.isPaused) return;
	
		GroundCheck();
		
		var playerPos = (player.position - transform.position);
		var targetDir=transform.forward;
		// The unsigned angle is made negative when the cross product's y is below zero, so a
		// player ahead and to the right gives a positive angle.
		var angle = Vector3.Angle(playerPos, targetDir);
		if (Vector3.Cross(targetDir, playerPos).y < 0) angle = -angle;
		
		
	
		
		// An 8-degree dead zone: outside it steer eases toward 1 or -1 and concreteFriction toward
		// -steer² * sideFriction or +steer² * sideFriction, inside it steer eases to 0 and
		// concreteFriction back to initFriction.
		if (angle > 8.0f)
		{
			steer = Mathf.Lerp(steer,1,Time.deltaTime*turnSpeed);		
			concreteFriction = Mathf.Lerp(concreteFriction,-steer*steer*sideFriction,Time.deltaTime*0.1f);
		}
		else if (angle < -8.0f)
		{
			steer = Mathf.Lerp(steer,-1,Time.deltaTime*turnSpeed);
			concreteFriction = Mathf.Lerp(concreteFriction,+steer*steer*sideFriction,Time.deltaTime*0.1f);
		} else
		{
		    steer = Mathf.Lerp(steer,0,Time.deltaTime*turnSpeed);		
		    concreteFriction = Mathf.Lerp(concreteFriction,initFriction,Time.deltaTime*1.1f);
			
		}
		// turnAngle only spins the ratti model; the car body's turn rate is set by turnSpeed in
		// RotateTowards below.
		turnAngle = steer * turnSpeed;
		if (!grounded) // jos on ilmassa pudotus
		{
			
			// In the air speed drops by acceleration per second down to zero, while curVel keeps
			// its last direction.
			if (speed > 0) speed-=acceleration*Time.deltaTime; 
			else speed=0;
		
		}
		
		if (grounded)
		{
			
			ratti.transform.Rotate(Vector3.up*turnAngle*Time.deltaTime*30);
			
			// Ajoneuvon Liikkeen toteutus
			var carHeight = transform.position.y;
			// suuntima is moved to the car's height so the offset toward it stays horizontal.
			var newPosY = suuntima.position;
			newPosY.y = carHeight;
			suuntima.position=newPosY;
			
			var newPos = (suuntima.position-transform.position);
			
			// curVel follows the offset at a rate of friction² per second, so with iceFriction 0.4
			// the rate is 0.16; the offset is not normalized, so its length also scales the
			// movement.
			curVel = Vector3.Lerp(curVel, newPos, friction*friction*Time.deltaTime);
			
			var turn = (turnSpeed)*Time.deltaTime;
		
			// RotateTowards turns forward by at most turnSpeed * deltaTime radians per frame
			// toward suuntima.
			var newRotation = Vector3.RotateTowards(transform.forward, newPos, turn, 0.0f);
			
			transform.rotation = Quaternion.LookRotation(newRotation);
			// Touching ground restores full speed at once.
			speed = initSpeed;
		}
		transform.Translate(curVel * speed * Time.deltaTime, Space.World);
	
	}
	/// <summary>
	/// These reload single settings from PlayerPrefs; Speed also sets initSpeed so the next
	/// grounded frame keeps it.
	/// </summary>
	public void Sensitivity() {
		turnSpeed=PlayerPrefs.GetFloat("Sensitivity");
	}
	
	public void Friction() {
		
		concreteFriction=PlayerPrefs.GetFloat("Friction");
		
	}
	
	public void Speed()
	{
		speed=PlayerPrefs.GetFloat("PSpeed");
		initSpeed=speed;
	}
	 void OnCollisionEnter (Collision collision) {
	 	if (bump) return;

    	if (collision.gameObject.tag == "Enemy" && Score.godmode) return;
    	// Repeats after a bump, Enemy hits under Score.godmode, and contacts tagged Ground or
    	// Score are ignored; anything else wrecks the car.
    	if (collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Score") Bump();

	 }
	 
	 public void Bump()
	 {
	 	bump=true;
			
		// Removing the Rigidbody and Collider ends physics and further collisions, and each child
		// object is destroyed.
		Destroy(rb);
		Destroy(GetComponent<Collider>());
		
		foreach (Transform shrapnel in transform)
		{
			Destroy(shrapnel.gameObject);	
			
		}
		
		Instantiate(exploPrefab,transform.position,Quaternion.Euler(-90,0,0));		
			
	 }
	 
	 
	 
	public void GroundCheck() {
	
	        //  Tekstuurin tarkistus missä auto on, kivet, jää, joki

			RaycastHit hit;


			// The ray starts 0.1 up and 1 unit toward world -Z from the car and reaches rayLength
			// downward.
			if (Physics.Raycast (transform.position+new Vector3(0,0.1f,-1), Vector3.down, out hit, rayLength)) {
				
				// A hit on something not tagged Ground returns early and leaves grounded
				// unchanged.
				if (hit.collider.tag != "Ground") return;
				
				hitName = hit.collider.name;
				
				grounded=true;
				
				// Friction is picked by collider name: Ground uses concreteFriction, ice uses
				// iceFriction, any other name keeps the last value.
				if (hitName=="Ground") friction = concreteFriction;
				if (hitName=="ice") friction = iceFriction;

				

			} else 
			{ 
				grounded=false;
				
			}
			

	}

}
