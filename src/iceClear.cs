/*
 * Starts hidden at zero scale. The first collision with an object tagged Player sets the grow flag
 * and makes the renderer visible.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class iceClear : MonoBehaviour
{
	public float maxSize = 1f;

	public float growthRate = 1f;

	public float scale;

	private bool grow;

	public virtual void Start()
	{
		this.transform.localScale = Vector3.zero;
		this.GetComponent<Renderer>().enabled = false;
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			grow = true;
			this.GetComponent<Renderer>().enabled = true;
		}
	}
}
