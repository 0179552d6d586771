/*
 * Once the restart flag is set, pressing either listed joystick button starts Click. Click plays a
 * sound, sets the manual-restart flag, waits briefly, calls Mainos.PiilotaBanneri and reloads the
 * current level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class manualRestart : UnityEngine.MonoBehaviour
{
	private bool clicked;
	
	public virtual void Start()
	{
		{
			clicked = false;
		}
	}
	
	public virtual void Update()
	{
		if (!Score.restart) { return; }
		if (UnityEngine.Input.GetButtonDown("joystick 1 button 0") || UnityEngine.Input.GetButtonDown("joystick 1 button 10")) { StartCoroutine_Auto(Click()); }
	}
	
	public virtual System.Collections.IEnumerator Click()
	{
		// clicked stops a repeat press from starting a second reload.
		if (clicked) { yield break; }
		clicked = true;
		if ((null != GetComponent<UnityEngine.AudioSource>())) { GetComponent<UnityEngine.AudioSource>().Play(); }
		Score.manualRestart = true;
		// The wait is skipped when time is paused, because WaitForSeconds runs on scaled time and
		// would never finish.
		if (!(Time.timeScale <= 0)) { yield return new UnityEngine.WaitForSeconds((0.1f * Time.timeScale)); }
		Mainos.PiilotaBanneri();
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
	}
}
