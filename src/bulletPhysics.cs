/*
 * Moves a projectile either by a single physics force at Start or by per-frame translation, and
 * detonates it when its fuse timer runs out, when a tagged collider comes within bulletSize, or on
 * a collision with anything not tagged Ground. Every path ends in Splode, which sets detonated,
 * hides the renderer, pushes the body and spawns the explosion, then destroys the object one
 * second later. The detonated flag stops the fuse, the translation and the collision handling from
 * acting again during that second.
 */
using UnityEngine;

[System.Serializable]
public class bulletPhysics : MonoBehaviour
{
	public bool usePhysics;

    public float timer = 2.8f;
	public bool detonated = false;
	public float speed = 5f;
	public float power = 500f;
	public GameObject explosionPrefab;
	public float bulletSize = 1.1f;
	private Vector3 relativeDir;
	private GameObject explosion;
    public ParticleSystem omaPartikkeli;
    public GameObject firePrefab;	
	private Rigidbody rb;
	
	// Use this for initialization
	void Start ()
	{
		rb = GetComponent<Rigidbody>();
		// With usePhysics the bullet is launched once here by a forward force of power; otherwise
		// Update moves it each frame.
		if (usePhysics) rb.AddForce(transform.forward*power);
	}
	
	// Update is called once per frame
	void Update ()
    {
		
		// Fuse: timer counts down by frame time and, once at or below zero, detonates at the
		// bullet's own position if it has not already gone off.
		if (timer <= 0)
		{
			if (!detonated) Splode(transform.position);
		}
		else timer -= Time.deltaTime;
		
		if (!usePhysics && !detonated)
		{
			// Non-physics flight covers speed units per second along local forward, then checks
			// for targets within bulletSize.
			transform.Translate(Vector3.forward*Time.deltaTime*speed);
			KillNearby(transform.position, bulletSize);
		}
	}
    
    
    public virtual void KillNearby(Vector3 location, float radius)
    {
      // Each overlapping collider is checked, so several hits in one call each run Splode and
      // spawn their own explosion.
      Collider[] hitColliders = Physics.OverlapSphere(location, radius);
      foreach (Collider c in hitColliders)
      {
        // Player, Enemy, Tank and Breakable get an explosion plus a Bump message, Explodable gets
        // Splode instead, Untagged only explodes, and any other tag is passed over;
        // DontRequireReceiver avoids an error when the target has no such method.
        if (c.gameObject.tag == "Player" || c.gameObject.tag == "Enemy" || c.gameObject.tag == "Tank" || c.gameObject.tag == "Breakable")
        {
          Splode(c.transform.position);   
          c.gameObject.SendMessage("Bump",SendMessageOptions.DontRequireReceiver);      
        }
        else if (c.gameObject.tag == "Explodable")
        {
          Splode(c.transform.position);   
          c.gameObject.SendMessage("Splode",SendMessageOptions.DontRequireReceiver);      
        }
        else if (c.gameObject.tag == "Untagged")
          Splode(c.transform.position);
      }
    }
    
    
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Ground contacts, contacts with itself and hits after detonation are ignored.
		if (collision.gameObject.tag != "Ground" && collision.gameObject.transform != transform && !detonated)
		{
		    if (collision.gameObject.tag != "Explodable")
		        collision.gameObject.SendMessage ("Bump",SendMessageOptions.DontRequireReceiver);
		    else
                collision.gameObject.SendMessage ("Splode",SendMessageOptions.DontRequireReceiver);            
                
			if (firePrefab)
			{
				// The fire effect sits at the first contact point and is parented to the hit
				// object so it moves with it.
				GameObject fireInstance = (GameObject)Instantiate(firePrefab,collision.contacts[0].point,Quaternion.identity);
				fireInstance.transform.parent = collision.transform;
			}
			
			Splode(collision.contacts[0].point);
		}
	}
	
	public virtual void Splode(Vector3 where)
	{
		detonated = true;
		gameObject.GetComponent<Renderer>().enabled = false;
		// A bullet without a Rigidbody gets one here so the mass change and the push always have a
		// body.
		if (rb == null) {
			gameObject.AddComponent(typeof(Rigidbody));
			rb = GetComponent<Rigidbody>();
		}
		rb.mass = 90;
		// The push is 0.5 * mass * speed squared taken after mass is set to 90, so at 2 units per
		// second it is 0.5 * 90 * 4 = 180 along forward.
		rb.AddForce(transform.forward * KineticEnergy(rb));
		if (explosionPrefab) explosion = (GameObject)Instantiate(explosionPrefab,where,Quaternion.identity);
		Destroy(gameObject,1);	
	
	}
	public virtual float KineticEnergy(Rigidbody rb)
	{
		return 0.5f*rb.mass*Mathf.Pow(rb.velocity.magnitude,2);	
	}
    

}
