/*
 * Sets an AudioSource's volume every frame from saved settings, starting it silent.
 */
using UnityEngine;

public class muteFix : MonoBehaviour {
	
	private AudioSource myAudio;
	public bool music;
	public bool sfx = true;
	
	 void Awake () {
		 myAudio = GetComponent<AudioSource>();
		 myAudio.volume = 0;
		if (music) {
			// Music ignores the listener volume, so only the saved value sets it.
			myAudio.ignoreListenerVolume = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		 if (music) {
			if (PlayerPrefs.HasKey("MusicVolume")) {
		 	 myAudio.volume = PlayerPrefs.GetFloat("MusicVolume");
			}
		 }
		 // GetFloat returns 0 for a missing key, so effects stay silent until a positive SFXVolume
		 // is saved. When music and sfx are both on, this check runs last and wins.
		 if(PlayerPrefs.GetFloat("SFXVolume") > 0 && sfx) {
			 myAudio.volume = 1.0f;
		 }
	}
}
