/*
 * Every delay seconds, snaps this object's x to the next value in lanes, cycling back to the first
 * after the last.
 */
using System;
using UnityEngine;

[Serializable]
public class laneChecker : UnityEngine.MonoBehaviour
{
	public bool x;
	
	public bool y;
	
	public bool z;
	
	public float[] lanes;
	
	public float delay = 0.7f;
	
	private int i;
	
	public virtual void Start()
	{
		InvokeRepeating("ChangeLane", delay, delay);
	}
	
	public virtual void ChangeLane()
	{
		float laneX = lanes[i];
		UnityEngine.Vector3 paikka = transform.position;
		paikka.x = laneX;
		transform.position = paikka;
		i++;
		// With three lanes, the order is 0, 1, 2, 0, and so on.
		if ((i >= lanes.Length)) { i = 0; }
	}
}
