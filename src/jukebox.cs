/*
 * Plays a background music clip on the AudioSource of this object when the scene starts. Start
 * maps the loaded scene name to a track index. That index is used only when manualSetFirstTrack is
 * set; otherwise a random track is chosen. PlayTrack writes the chosen index to PlayerPrefs under
 * TrackNum and reads it back to pick the clip. The index therefore outlives the scene.
 */
using UnityEngine;

[System.Serializable]
public class jukebox : MonoBehaviour {
	public AudioClip[] tracks;
	private int random;
	public int firstTrack;
	public bool manualSetFirstTrack;

	public void Start() {
		if(tracks.Length < 1 ) return;
		// first track based on level
		if(Application.loadedLevelName == "mall") firstTrack = Random.Range(0,2);
		else if(Application.loadedLevelName == "suburbia") firstTrack = 2;
		else if(Application.loadedLevelName == "cemetery") firstTrack = 3;
		else if(Application.loadedLevelName == "highway") firstTrack = 4;
		else if(Application.loadedLevelName == "square") firstTrack = 5;
		else if(Application.loadedLevelName == "oldtown") firstTrack = 6;
		else if(Application.loadedLevelName == "desert") firstTrack = 7;
		else if(Application.loadedLevelName == "arena") firstTrack = 8;
		else if(Application.loadedLevelName == "airport") firstTrack = 9;
		else if(Application.loadedLevelName == "beach") firstTrack = 10;
		else if(Application.loadedLevelName == "hockey") firstTrack = 11;
		else if(Application.loadedLevelName == "finland") firstTrack = 12;
		else if(Application.loadedLevelName == "trailerpark") firstTrack = 13;
		else if(Application.loadedLevelName == "launchsite") firstTrack = 14;		
		else firstTrack = 0;
		// A level index past the end of the array falls back to 0. For example, "launchsite" maps
		// to 14, so with 10 tracks it plays track 0.
		if(firstTrack >= tracks.Length ) firstTrack = 0;

		// play on start
		if(manualSetFirstTrack) PlayTrack(firstTrack);
		else {
			// The integer Random.Range excludes its upper bound, so this picks 0 to Length-1. In
			// the same way, "mall" gets 0 or 1.
			random = Random.Range(0,tracks.Length);
			PlayTrack(random);
		}
	}

	public void PlayTrack(int trackNum) {
		if(tracks.Length < 1 ) return;
		if(trackNum >= tracks.Length) trackNum = 0;
		PlayerPrefs.SetInt("TrackNum",trackNum);
	   	GetComponent<AudioSource>().Stop();
      	GetComponent<AudioSource>().clip = tracks[PlayerPrefs.GetInt("TrackNum")];
      	GetComponent<AudioSource>().Play();
		Debug.Log("Soitetaan biisi no: "+trackNum);
	}
}
