/*
 * A pooled present. On enable it gets a random tilt and texture, spawns the birth effect and
 * schedules its own deactivation after lifespan. A collision with any layer other than 8, 11, 14
 * or 15 plays the sound and deactivates it. Player contact also sends XmasHelper to this object
 * and spawns the death effect at particleHeight. OnDisable cancels the pending timer so an old
 * Invoke cannot end a recycled present.
 */
using UnityEngine;

public class XmasPresentDestroyScript : MonoBehaviour {

	public float lifespan = 2.0f;
	public AudioSource myAudio;
	public ParticleSystem birthParticle;
	public GameObject deathParticle;
	public float particleHeight = 0.01f;
	public int particleRot = 90;

	public Texture[] colors;

	public Renderer rendi;

	public int value = 1;
	
	// Use this for initialization

	void Awake()
	{

		if (rendi == null) { rendi = GetComponent<Renderer>(); }

	}

	void OnEnable () {


		// X is -90 plus or minus 30 degrees; the other axes get plus or minus 30.
		transform.localEulerAngles = new Vector3( -90 + Random.Range(-30f,30f), Random.Range(-30f,30f), Random.Range(-30f,30f));

		Invoke("Destroy", lifespan);
		
		if (birthParticle != null)
		{
			Instantiate (birthParticle, transform.position, Quaternion.identity);
			
		}

		Colorize();
		
	}

	void OnCollisionEnter(Collision collision)
	{

		if (collision.gameObject.layer == 8 || collision.gameObject.layer == 11 || collision.gameObject.layer == 14 || collision.gameObject.layer == 15 )
		{ 
			return; 
		}

		
		if (collision.gameObject.tag == "Player" || (collision.gameObject.tag == "Enemy" && collision.relativeVelocity.magnitude > 0.01)) {
			
			if(collision.gameObject.tag == "Player")
			{
				
				gameObject.SendMessage("XmasHelper", 1);
				
				if (deathParticle != null)
				{
					Instantiate (deathParticle, new Vector3(transform.position.x, particleHeight, transform.position.z), Quaternion.Euler(particleRot,0,0));
					
				}
			}
			
			
			
		}
		
		if (myAudio != null)
		{
			
			myAudio.Play();
			
		}
		
		Destroy();


	}

	void Destroy()
	{

		if (birthParticle != null)
		{
			Instantiate (birthParticle, transform.position, Quaternion.identity);
			
		}

		gameObject.SetActive(false);

	}

	void OnDisable()
	{

		CancelInvoke();

	}

	void Colorize()
	{

		// colors needs at least one entry. The integer Range excludes its upper bound, so the
		// index stays below Length.
		rendi.material.mainTexture = colors[Random.Range(0, colors.Length)];

	}

}
