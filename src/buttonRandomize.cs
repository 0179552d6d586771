/*
 * Builds a random 12-character player name from digits and uppercase letters and stores it as
 * PlayerName after the click flash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonRandomize : MonoBehaviour
{
	public Material[] materials;
	
	private string characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	private string code = string.Empty;
	private int desiredCodeLength = 12;
	private Renderer rendi;
	// Use this for initialization
	public virtual void Start ()
	{
		rendi = GetComponent<Renderer>();
	}
	

	public virtual IEnumerator Click()
	{
		rendi.material = materials[1];
		// Clearing first makes each click build a new name instead of keeping the previous
		// full-length one.
		code = string.Empty;
		Time.timeScale = 1.0f;
		if (GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(0.1f);
		rendi.material = materials[0];
		while(code.Length < desiredCodeLength)
		{
			// The int overload of Random.Range excludes its maximum, so indexes 0 to 35 can be
			// drawn.
			code += characters[UnityEngine.Random.Range(0,characters.Length)];
		}
		PlayerPrefs.SetString("PlayerName",code);
	}
}
