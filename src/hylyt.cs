/*
 * Pools wreck instances and reuses them in a fixed rotation. Start spawns hylkyCount copies parked
 * far below the level, spaced 5 apart on x, and caches each copy's particle system. Each call to
 * Uusi teleports the next copy to the given pose, restarts its physics and plays its particles and
 * sound. It then advances laskuri, so the oldest wreck is always the one reused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class hylyt : MonoBehaviour
{
	public Transform hylky;

	public Transform[] nn;

	public ParticleSystem[] rajahdykset;

	public int hylkyCount = 20;

	public int laskuri;

	public virtual void Start()
	{
		nn = new Transform[hylkyCount];
		for (int i = 0; i < hylkyCount; i++)
		{
			nn[i] = (Transform)Instantiate(hylky, new Vector3(-999 - i * 5, -999f, -999f), Quaternion.identity);
		}
		rajahdykset = new ParticleSystem[hylkyCount];
		for (int i = 0; i < hylkyCount; i++)
		{
			rajahdykset[i] = (ParticleSystem)nn[i].gameObject.GetComponent(typeof(ParticleSystem));
		}
	}

	public virtual IEnumerator Uusi(Vector3 pos, Quaternion rot, Vector3 velo, float energy)
	{
		// The rigidbody is made kinematic while it is moved, then made dynamic with gravity again.
		if (nn[laskuri].GetComponent<Rigidbody>())
		{
			nn[laskuri].GetComponent<Rigidbody>().isKinematic = true;
		}
		nn[laskuri].position = pos;
		nn[laskuri].rotation = rot;
		if (nn[laskuri].GetComponent<Rigidbody>())
		{
			nn[laskuri].GetComponent<Rigidbody>().isKinematic = false;
			nn[laskuri].GetComponent<Rigidbody>().useGravity = true;
		}
		if (rajahdykset[laskuri])
		{
			rajahdykset[laskuri].Play();
		}
		if (nn[laskuri].gameObject.GetComponent<AudioSource>())
		{
			nn[laskuri].gameObject.GetComponent<AudioSource>().Play();
		}
		// The index wraps round. With 20 wrecks, the call after index 19 reuses index 0, which
		// moves the first wreck away from wherever it lay.
		laskuri++;
		if (laskuri >= nn.Length)
		{
			laskuri = 0;
		}
		yield return null;
	}
}
