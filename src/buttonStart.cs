/*
 * Starts a game. After the click flash it writes defaults for volume, score, time and movement
 * settings into PlayerPrefs for any key not yet set, saves them and loads scene index 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonStart : MonoBehaviour
{
	public Material[] materials;
	public float friction = 1.1f;
	public float playerSpeed = 5.5f;
	public float enemySpeed = 20;
	public float turnSpeed = 4;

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

		// Existing values are kept, so earlier changes survive; only missing keys get defaults
		// such as ESpeed 20 from enemySpeed.
		if (!PlayerPrefs.HasKey("MusicVolume"))
			PlayerPrefs.SetFloat("MusicVolume",1f);
		if (!PlayerPrefs.HasKey("SFXVolume"))
			PlayerPrefs.SetFloat("SFXVolume",1f);
		if (!PlayerPrefs.HasKey("Score"))
			PlayerPrefs.SetInt("Score",0);
		if (!PlayerPrefs.HasKey("Time"))
			PlayerPrefs.SetInt("Time",0);
		if (!PlayerPrefs.HasKey("ESpeed"))
			PlayerPrefs.SetFloat("ESpeed",enemySpeed);
		if (!PlayerPrefs.HasKey("PSpeed"))
			PlayerPrefs.SetFloat("PSpeed",playerSpeed);
		if (!PlayerPrefs.HasKey("Friction"))
			PlayerPrefs.SetFloat("Friction",friction);
		if (!PlayerPrefs.HasKey("Sensitivity"))
			PlayerPrefs.SetFloat("Sensitivity",turnSpeed);

		// Save writes the preferences out before the scene changes.
		PlayerPrefs.Save();
		Application.LoadLevel(2);
	}
}
