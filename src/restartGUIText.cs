/*
 * Shows its text mesh only while Score.restart or Score.manualRestart is set, and writes
 * RESTARTING... once a manual restart is flagged; nothing changes the text back.
 */
using System;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class restartGUIText : MonoBehaviour
{
	public TextMesh teksti;
	
	public restartGUIText (){
	}
	
	public virtual void  Start (){
		gameObject.GetComponent<Renderer>().enabled = false;
		// Falls back to the TextMesh on this object when none is assigned.
		if (!teksti){
			teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		}
	}
	
	public virtual void  Update (){
		if (Score.restart || Score.manualRestart){
			gameObject.GetComponent<Renderer>().enabled = true;
		}else{
			gameObject.GetComponent<Renderer>().enabled = false;
		}
		if (Score.manualRestart){
			teksti.text = "RESTARTING...";
		}
	}
}
