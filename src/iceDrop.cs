/*
 * Counts the first Player contact on a block and then drops the block. The contact starts a timer,
 * adds one to the achievement counter and schedules the object's destruction after 4 s. Once delay
 * (1.6 s by default) runs out, the block becomes a trigger, gains gravity and gets a one-time
 * spin.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class iceDrop : MonoBehaviour
{
	public bool timer;

	public bool falling;

	public float delay;

	public Rigidbody rb;

	public Collider colli;

	private int random;

	public iceCounter achieveCounter;

	public iceDrop()
	{
		delay = 1.6f;
	}

	public virtual void Start()
	{
		rb = this.GetComponent<Rigidbody>();
		colli = this.GetComponent<Collider>();
		// The integer Random.Range excludes its maximum, so this yields -1 or 0. With 0 the block
		// falls without spinning.
		random = Mathf.Clamp(UnityEngine.Random.Range(-1, 1), -1, 1);
	}

	public virtual void Update()
	{
		if (this.timer)
		{
			if (falling)
			{
				return;
			}
			if (!(delay <= 0f))
			{
				delay -= Time.deltaTime;
				return;
			}
			falling = true;
			colli.isTrigger = true;
			rb.useGravity = true;
			rb.isKinematic = false;
			// The torque is applied once, on the frame the fall starts, and is scaled by that
			// frame's deltaTime.
			rb.AddTorque(transform.forward * 600f * random * Time.deltaTime);
			rb.AddTorque(transform.right * 200f * random * Time.deltaTime);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (!falling)
		{
			if (!this.timer)
			{
				if (collision.gameObject.tag == "Player")
				{
					this.timer = true;
					achieveCounter.PlusOne();
					UnityEngine.Object.Destroy(gameObject, 4f);
				}
				return;
			}
		}
	}
}
