/*
 * Confirms the entered player name when Escape or Return is pressed. Click flashes the pressed
 * material, plays the click sound and records NameEntered in PlayerPrefs. It then waits for the
 * Register coroutine of the register component on the same object and decides from its results
 * whether to load the whereTo scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonNamePrompt : MonoBehaviour
{
	public Material[] materials;
	public string whereTo = "title";
	private string secretKey = "YOUR_SECRET_KEY";
	public string nameUrl = "http://scores.example/demoday/checkname.php?";
	public string aika;
	public float aikaNum;

	// Use this for initialization
	public virtual void Start ()
	{

	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
		{
			// Click is an iterator, so calling it directly would only create it without running
			// any of its steps.
			StartCoroutine(Click());
		}
	}

	public virtual IEnumerator Click()
	{
		GetComponent<Renderer>().material = materials[1];
		Time.timeScale = 1.0f;
		if (GetComponent<AudioSource>())
			GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.1f);
		GetComponent<Renderer>().material = materials[0];
		PlayerPrefs.SetInt("NameEntered", 1);
		PlayerPrefs.Save();
		
		// Yielding on the nested coroutine holds Click until registration finishes, so the
		// Registered check below sees its result.
		yield return StartCoroutine(gameObject.GetComponent<register>().Register(PlayerPrefs.GetString("PlayerName")));
		if (PlayerPrefs.GetInt("Registered") > 0)
		{		
			PlayerPrefs.SetString("RecordName",PlayerPrefs.GetString("PlayerName"));
			PlayerPrefs.Save();
			Application.LoadLevel(whereTo);
		}
		else if (PlayerPrefs.GetInt("Registered") <= 0 && gameObject.GetComponent<register>().usercreated == true)
		{
				yield return new WaitForSeconds(2.2f);
				Application.LoadLevel(whereTo);				
		}		
	}
}
