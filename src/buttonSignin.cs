/*
 * Shows this button only while the Registered preference is 0, rechecking every frame. On Click it
 * asks components on the same object to connect to the play service.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonSignin : MonoBehaviour
{
	public Material[] materials;
	public TextMesh teksti;
	public Collider colli;

	// Use this for initialization
	public virtual void Start ()
	{
		// colli must be set before Active or Unactive runs, as both use it.
		colli = GetComponent<Collider>();

		if (PlayerPrefs.GetInt("Registered") == 0)
			Active();
		else
			Unactive();
	}
	
	public virtual void Active()
	{
		GetComponent<Renderer>().enabled = true;
		colli.enabled = true;		
	}
	
	public virtual void Unactive()
	{
		GetComponent<Renderer>().enabled = false;
		colli.enabled = false;
	}

	public virtual void Update ()
	{
		if (PlayerPrefs.GetInt("Registered") == 0)
			Active();
		else
			Unactive();
	}

	public virtual void Click()
	{
		// The pressed and normal materials are set in the same frame, so only the normal one is
		// drawn.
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
		gameObject.SendMessage("ConnectToPlayService");
	}
}
