/*
 * Returns to the scene stored as FromLevel, or to title when that key is absent. Before loading, a
 * press animation shrinks the button, swaps its material and plays a sound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonReturn : MonoBehaviour
{
	public Material[] materials;
	public TextMesh teksti;
	public string whereTo = "title";
	public string initText = "OK";
	private string loadText = "LOADING";
	private Vector3 startScale;
	private Vector3 onClickScale;

	public virtual void Start ()
	{
		startScale = transform.localScale;
		// The pressed scale is 90 percent of the start size, so 1,1,1 becomes 0.9,0.9,0.9.
		onClickScale = startScale*0.9f;
		if (teksti)
			teksti.text = initText;
		if (PlayerPrefs.HasKey("FromLevel"))
			whereTo = PlayerPrefs.GetString("FromLevel");
		else
			whereTo = "title";
	}

	public virtual IEnumerator Click()
	{
		Time.timeScale = 1.0f;
		if (materials.Length > 0)
		{
			GetComponent<Renderer>().material = materials[1];
		}
		if (GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().Play();
		}
		transform.localScale = onClickScale;
		yield return new WaitForSeconds(0.1f);
		transform.localScale = startScale;
		if (materials.Length > 0)
		{
			GetComponent<Renderer>().material = materials[0];
		}
		if (teksti)
			teksti.text = loadText;
		// Waits one frame so the loading label is drawn before the load starts.
		yield return 1;

		if (whereTo == null)
			whereTo = "title";

		Application.LoadLevel(whereTo);
	}
}
