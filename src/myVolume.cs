/*
 * Sets this object's AudioSource once at start to the saved music volume, independent of the
 * listener volume.
 */
using UnityEngine;

public class myVolume : MonoBehaviour {
	
	void Start() {
		if(GetComponent<AudioSource>())
			GetComponent<AudioSource> ().ignoreListenerVolume = true;
			// SetVolume runs whether or not an AudioSource is present and checks again itself.
			SetVolume();
	}
	
	void SetVolume () {
		if(GetComponent<AudioSource>())
			if(PlayerPrefs.HasKey("MusicVolume"))
				GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
	}
}
