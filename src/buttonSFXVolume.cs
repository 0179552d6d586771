/*
 * Cycles the global listener volume from off up to full in steps of 0.2. The value is stored as
 * SFXVolume and shown as a percentage or as OFF.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonSFXVolume : MonoBehaviour
{
	public Material[] materials;
	public TextMesh teksti;
	public bool disableIfNotPaused;
	// Use this for initialization
	public virtual void Awake ()
	{
		// AudioListener.volume scales all audio heard through the listener, not only sound
		// effects.
		AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");
		if (teksti)
		{
			if(PlayerPrefs.GetFloat("SFXVolume") > 0)
				teksti.text = "SFX: "+Mathf.RoundToInt(PlayerPrefs.GetFloat("SFXVolume")*100)+"%";
			else
				teksti.text = "SFX: OFF";
		}
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// With disableIfNotPaused set, both the joystick button 4 shortcut and the label refresh
		// stop while core is not paused.
		if (disableIfNotPaused && !core.isPaused)
			return;

		if (Input.GetButtonDown("joystick 1 button 4"))
		{
			Click();
		}
		if (PlayerPrefs.GetFloat("SFXVolume") > 0)
			teksti.text = "SFX: "+Mathf.RoundToInt(PlayerPrefs.GetFloat("SFXVolume")*100)+"%";
		else
			teksti.text = "SFX: OFF";
	}

	public virtual void Click()
	{
		if (materials.Length > 0)
		{
			GetComponent<Renderer>().material = materials[1];
		}
		if (GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().Play();
		}
		if (materials.Length > 0)
		{
			GetComponent<Renderer>().material = materials[0];
		}
		// Each click adds 0.2 until the value reaches 1 or more; the next click then sets it to 0
		// and writes MuteSFX. Going from 0.8, one click gives about 1.0, shown as 100%, and the
		// following click turns the sound off.
		if (PlayerPrefs.GetFloat("SFXVolume") > 0)
		{
			if (PlayerPrefs.GetFloat("SFXVolume") < 1f)
			{
				PlayerPrefs.SetFloat("SFXVolume",PlayerPrefs.GetFloat("SFXVolume") + 0.2f);
				PlayerPrefs.DeleteKey("MuteSFX");
			}
			else
			{
				PlayerPrefs.SetFloat("SFXVolume",0);
				PlayerPrefs.SetInt("MuteSFX",0);
			}
		}
		else
		{
			PlayerPrefs.SetFloat("SFXVolume",PlayerPrefs.GetFloat("SFXVolume") + 0.2f);
			PlayerPrefs.DeleteKey("MuteSFX");
		}
		AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");
	}
}
