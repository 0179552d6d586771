/*
 * Every fireTime seconds, takes a pooled object from ObjectPooler, moves it to this transform's
 * position and rotation, and activates it.
 */
using UnityEngine;

public class BulletFireScript : MonoBehaviour {

	public float fireTime = 0.05f;

	// Use this for initialization
	void Start () {

		InvokeRepeating("Fire", fireTime, fireTime);

	}
	

	void Fire()
	{

		GameObject Bullet = ObjectPooler.current.GetPooledObject(); 

		if (Bullet == null)
		{
			return;
		}

		Bullet.transform.position = transform.position;
		Bullet.transform.rotation = transform.rotation;
		Bullet.SetActive(true);

	}



}
