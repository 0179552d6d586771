/*
 * Visible and clickable only while Registered equals 1, checked each frame, and on Click it sends
 * DisConnectFromPlayService to its own object.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonSignout : MonoBehaviour
{
	public Material[] materials;
	public TextMesh teksti;
	// Use this for initialization
	public virtual void Start ()
	{
		// Any other value, including a missing key, which GetInt reads as 0, hides the button.
		if (PlayerPrefs.GetInt("Registered") == 1)
			Active();
		else
			Unactive();
	}
	
	public virtual void Active()
	{
		GetComponent<Renderer>().enabled = true;
		GetComponent<Collider>().enabled = true;		
	}
	
	public virtual void Unactive()
	{
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
	}
	public virtual void Update ()
	{
		if (PlayerPrefs.GetInt("Registered") == 1)
			Active();
		else
			Unactive();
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
		gameObject.SendMessage("DisConnectFromPlayService");
	}
}
