/*
 * After the 0.1 second click flash, with sound and normal time scale, reloads the currently loaded
 * scene by its index so that it starts over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonRestart : MonoBehaviour
{
	public Material[] materials;

	public virtual IEnumerator Click()
	{
		GetComponent<Renderer>().material = materials[1];
		Time.timeScale = 1.0f;
		if (GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(0.1f);
		GetComponent<Renderer>().material = materials[0];
		Application.LoadLevel(Application.loadedLevel);
	}
}
