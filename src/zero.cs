/*
 * Draws a debug button that wipes all PlayerPrefs, sets the music and effect volumes back to 1 and
 * Score to 0, saves, and reloads the current scene.
 */
using UnityEngine;

[System.Serializable]
public class zero : MonoBehaviour{
	
	public virtual void Start (){
	}

	public virtual void OnGUI (){
		if ( GUI.Button( new Rect(10,10,200,40), "DEBUG: RESET PREFS" ) )
		{
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetFloat("MusicVolume", 1);
			PlayerPrefs.SetFloat("SFXVolume", 1);
			PlayerPrefs.SetInt("Score", 0);
			PlayerPrefs.Save();
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
