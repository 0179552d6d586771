/*
 * Flips this object 180 degrees about its up axis every 0.9 seconds, starting after 1 second.
 */
using System;
using UnityEngine;

[Serializable]
public class puhelinnaytto : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		InvokeRepeating("Soitto", 1, 0.9f);
	}
	
	public virtual void Soitto()
	{
		transform.Rotate((UnityEngine.Vector3.up * 180));
	}
}
