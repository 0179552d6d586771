/*
 * An endless floor of tiles. When a tile is first touched by the player, it lightens and probes a
 * square grid around itself, placing pooled tiles from StagePooler on empty cells. Tiles farther
 * than gridCount*gridSize from the player deactivate for reuse. alreadyDone blocks repeated
 * spawning until the player leaves or the tile is disabled.
 */
using UnityEngine;

public class StagePopulate : MonoBehaviour {

	public GameObject pelaaja;
	public float dist;

	public bool alreadyDone = false;

	public float gridSize = 10.0f;

	public int gridCount = 4;

	public Renderer rend;

	public bool vapaa;

	void Awake()
	{

		if (!rend) { rend = GetComponent<Renderer>(); }

	}

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {

		if (pelaaja != null)
		{
			dist = Vector3.Distance(pelaaja.transform.position, transform.position);

			// With the defaults, a tile is dropped beyond 4 * 10 = 40 units.
			if(dist > (gridCount*gridSize))
			{
				Destroy();
			}

		}

	}

	void Colorize(float kerroin)
	{
		
		float rand = Random.value*kerroin;

		rend.material.color = new Color(rand, rand, rand);


	}

	void OnCollisionEnter(Collision collision)
	{

		if (alreadyDone) { return; }

		// The flag is set before the tag check, so a first contact from a non-player also blocks
		// spawning until the player exits or the tile is disabled.
		alreadyDone = true;

		
		if (collision.gameObject.tag == "Player") {

			Colorize(0.9f);

			int laskuri = 0;

			// With gridCount 4, x and z run from -3 to 3, giving 49 cells including this tile's
			// own cell.
			for (int x = -(gridCount-1) ; x < gridCount; x++)
			{

				for (int z = -(gridCount-1); z < gridCount; z++)
				{

					Tarkista((x*gridSize),(z*gridSize));

					if (vapaa)
					{

						Create((x*gridSize),(z*gridSize), "stage_"+x+"_"+z);
						laskuri++;
					}

				}

			}

			Debug.Log(laskuri+" stages created");

		}



	}

	void OnCollisionExit(Collision collision)
	{

		if (collision.gameObject.tag == "Player") {
		
			alreadyDone = false;

		}

	}

	/// <summary>
	/// The result goes into the vapaa field. The ray starts 5 units above the cell and runs 10
	/// units along local down, so anything within 5 units of the tile's height marks the cell
	/// taken.
	/// </summary>
	void Tarkista(float x, float z)
	{

		vapaa = true;

		Debug.DrawRay(transform.position + new Vector3(x,5,z), -Vector3.up, Color.green);


		Vector3 fwd = transform.TransformDirection(-Vector3.up);
		
		if (Physics.Raycast(transform.position + new Vector3(x,5,z), fwd, 10))
		{
			vapaa = false;

			return;
		}


	}

	void Create(float x, float z, string nimi)
	{


		GameObject stageCube = StagePooler.current.GetPooledObject(); 
		
		if (stageCube == null)
		{
			return;
		}
		
		stageCube.transform.position = transform.position + new Vector3(x,0,z);
		stageCube.transform.rotation = transform.rotation;
		stageCube.SetActive(true);

		stageCube.gameObject.name = nimi;


	}

	void OnEnable()
	{

		Colorize(0.1f);

		if (pelaaja == null) { pelaaja = GameObject.FindWithTag("Player"); }
	}

	void Destroy()
	{

		gameObject.SetActive(false);

	}

	/// <summary>
	/// Clearing the flag lets a reused tile spawn neighbours again.
	/// </summary>
	void OnDisable()
	{

		alreadyDone = false;
	}

}
