/*
 * Leaves the pause menu for the whereTo scene, started by a click or by joystick button 2 while
 * core reports a pause, and shows a loading label first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonQuitPauseMenu : MonoBehaviour
{
	public Material[] materials;
	public TextMesh teksti;
	public string whereTo = "game";
	public string initText = "QUIT";
	private string loadText = "LOADING";

	public virtual void Start ()
	{
		if (teksti)
			teksti.text = initText;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (core.isPaused == false)
			return;
		if (Input.GetButtonDown("joystick 1 button 2"))
			StartCoroutine(Click());
	}

	public virtual IEnumerator Click()
	{
		if (materials.Length > 0)
		{
			GetComponent<Renderer>().material = materials[1];
		}
		// Time scale returns to 1 before the wait, because WaitForSeconds counts scaled time and
		// would never end while paused at 0.
		Time.timeScale = 1.0f;
		if (GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(0.1f);
		if (materials.Length > 0)
		{
			GetComponent<Renderer>().material = materials[0];
		}
		if (teksti)
			teksti.text = loadText;
		// Waiting one frame lets the loading label draw before the scene load.
		yield return 1;
		if (whereTo == "title")
			Mainos.PiilotaBanneri();
		Application.LoadLevel(whereTo);
	}
}
