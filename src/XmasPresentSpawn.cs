/*
 * Except in the moon scene, every spawnDelay seconds this takes a pooled object from ObjectPooler
 * and places it at a random point within the bounds. It drops the object to half a unit above the
 * first surface within 100 units below, then activates it. Borders replaces the X and Z bounds.
 */
using UnityEngine;

public class XmasPresentSpawn : MonoBehaviour {

	public float spawnDelay = 1.05f;

	public float minX = 15.0f;
	public float maxX = -20.0f;

	public float minY = 15f;
	public float maxY = 30.0f;

	public float maxZ = 20;
	public float minZ = -20;



	// Use this for initialization
	void Start () {

		if (Application.loadedLevelName != "moon") 
		{
			
			InvokeRepeating("Spawn", spawnDelay, spawnDelay);

			
		}

		
	}

	public void Borders(float top, float right, float bottom, float left)
	{

		maxZ = top;
		maxX = right;

		minZ = bottom;
		minX = left;

	}


	void Spawn()
	{

		GameObject XmasPresent = ObjectPooler.current.GetPooledObject(); 

		if (XmasPresent == null)
		{
			return;
		}

		
		XmasPresent.transform.position = new Vector3(Random.Range(minX, maxX),Random.Range(minY, maxY),Random.Range(minZ, maxZ));


		RaycastHit hit;




		// If nothing is hit, the present keeps its random height.
		if (Physics.Raycast(XmasPresent.transform.position, -Vector3.up, out hit, 100f)) 
		{
			XmasPresent.transform.position = hit.point + Vector3.up*0.5f;


		}


		XmasPresent.SetActive(true);

	}
}
