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
using UnityScript;
using UnityScript.Lang;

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
		int num = 0;
		while (num < hylkyCount)
		{
			nn[num] = (Transform)(object)Instantiate(hylky, new Vector3((float)(-999 - num * 5), -999f, -999f), Quaternion.identity);
			num++;
		}
		rajahdykset = new ParticleSystem[hylkyCount];
		int num2 = 0;
		while (num2 < hylkyCount)
		{
			rajahdykset[num2] = (ParticleSystem)(object)((Component)nn[num2]).gameObject.GetComponent(typeof(ParticleSystem));
			num2++;
		}
	}

	public virtual IEnumerator Uusi(Vector3 pos, Quaternion rot, Vector3 velo, float energy)
	{
		// The rigidbody is made kinematic while it is moved, then made dynamic with gravity again.
		if ((bool)((Component)nn[laskuri]).GetComponent<Rigidbody>())
		{
			Rigidbody component = ((Component)nn[laskuri]).GetComponent<Rigidbody>();
			component.isKinematic = true;
		}
		nn[laskuri].position = pos;
		nn[laskuri].rotation = rot;
		if ((bool)((Component)nn[laskuri]).GetComponent<Rigidbody>())
		{
			Rigidbody component2 = ((Component)nn[laskuri]).GetComponent<Rigidbody>();
			component2.isKinematic = false;
			Rigidbody component3 = ((Component)nn[laskuri]).GetComponent<Rigidbody>();
			component3.useGravity = true;
		}
		if ((bool)rajahdykset[laskuri])
		{
			rajahdykset[laskuri].Play();
		}
		if ((bool)((Component)nn[laskuri]).gameObject.GetComponent<AudioSource>())
		{
			((Component)nn[laskuri]).gameObject.GetComponent<AudioSource>().Play();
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

	public virtual void Main()
	{
	}
}
