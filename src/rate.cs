/*
 * Handles a press on a rating button: it briefly shrinks the button and swaps to its second
 * material, plays any sound, sets NagTime to 20, opens url, then loads the title scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class rate : MonoBehaviour
{
	public Material[] materials;
	public string url;
	public TextMesh teksti;
	private Vector3 startScale;
	private Vector3 onClickScale;
	
	public rate (){
		url = "market://details?id=com.galdetec.pako";
	}
	
	public virtual void  Start (){
		startScale = transform.localScale;

		// The pressed look is 90% of the scale taken at Start.
		onClickScale = startScale * 0.9f;
	}
	
	public virtual IEnumerator Click (){
		// WaitForSeconds runs on scaled time, so with timeScale at 0 the coroutine would stall
		// here.
		Time.timeScale = 1;
		if (materials.Length > 1){
			GetComponent<Renderer>().material = materials[1];
		}
		if (GetComponent<AudioSource>()){
			GetComponent<AudioSource>().Play();
		}
		transform.localScale = onClickScale;
		yield return new WaitForSeconds(0.1f);
		transform.localScale = startScale;
		if (materials.Length > 0){
			GetComponent<Renderer>().material = materials[0];
		}
		PlayerPrefs.SetInt("NagTime",20);
		if (teksti){
			teksti.text = "YES!";
		}
		Application.OpenURL(url);
		yield return null;
		Application.LoadLevel("title");
	}
}
