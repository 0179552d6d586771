/*
 * Same pool as ObjectPooler but without the Rigidbody step. It hands out the first inactive stage
 * tile, grows the pool when willGrow is set, and otherwise returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class StagePooler : MonoBehaviour {

	public static StagePooler current;
	public GameObject pooledObject;
	public int pooledAmount;
	List<GameObject> pooledObjects;
	public bool willGrow = true;


	void Awake()
	{
		current = this;
	}

	void Start () {

		pooledObjects = new List<GameObject>();

		for(int i=0; i<pooledAmount; i++)
		{

			GameObject obj = Instantiate (pooledObject);
			obj.SetActive(false);
			pooledObjects.Add(obj);

		}

	}

	public GameObject GetPooledObject()
	{

		for (int i=0; i<pooledObjects.Count; i++)
		{
			if (!pooledObjects[i].activeInHierarchy)
			{
				return pooledObjects[i];
			}
		}

		if (willGrow) 
		{

			// A grown tile is returned while still active.
			GameObject obj = Instantiate (pooledObject);
			pooledObjects.Add(obj);
			return obj;

		}

		return null;

	}

}
