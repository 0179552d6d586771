/*
 * Toggles the graphics quality level between 0 and 1 and labels the button as shadows on or off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonQuality : MonoBehaviour
{
	public Material[] materials;
	public TextMesh teksti;
	public string whereTo = "game";
	public string initText = "QUIT";
	private string loadText = "LOADING";
	public int i;
	public string[] names;
	public virtual void Start ()
	{
		names = QualitySettings.names;
		if (teksti)
			teksti.text = initText;
		// Any level above 0 reads as ON, so a starting level of 3 shows ON and the first click
		// drops it to 0.
		i = QualitySettings.GetQualityLevel();
		if (i > 0)
			teksti.text = "SHADOWS: ON";
		else
			teksti.text = "SHADOWS: OFF";
	}

	public virtual IEnumerator Click()
	{
		if (materials.Length > 0)
		{
			GetComponent<Renderer>().material = materials[1];
		}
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
		if (i < 1)
		{
			i = 1;
			teksti.text = "SHADOWS: ON";
		}
		else
		{
			i = 0;
			teksti.text = "SHADOWS: OFF";
		}
		// The new level is applied after the 0.1 second flash, in the same frame as the label
		// change.
		QualitySettings.SetQualityLevel(i);
	}
}
