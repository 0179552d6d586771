/*
 * Tracks how far this object moves each frame. Start seeds the previous position, and LateUpdate
 * runs after Update movement to store the difference and advance the previous position.
 */
using System;
using UnityEngine;

[Serializable]
public class debugVelo : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector3 prevPos = new UnityEngine.Vector3(0, 0, 0);
	
	private UnityEngine.Vector3 dir;
	
	public virtual void Start()
	{
		{
			prevPos = transform.position;
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void LateUpdate()
	{
		{
			dir = (transform.position - prevPos);
			prevPos = transform.position;
		}
	}
}
