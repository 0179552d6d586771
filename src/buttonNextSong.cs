/*
 * Shows the current track number from PlayerPrefs as a two-digit label, and on Click asks the
 * object tagged Audio to play the next track.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class buttonNextSong : MonoBehaviour
{
	public Material[] materials;
	public TextMesh teksti;
	public bool disableIfNotPaused;
	// Use this for initialization
	public virtual void Start ()
	{
		// Numbers below 10 get a leading zero, so 7 shows as #07 and 12 as #12.
		if (PlayerPrefs.GetInt("TrackNum") < 10)
			teksti.text = "#0"+PlayerPrefs.GetInt("TrackNum");
		else
			teksti.text = "#"+PlayerPrefs.GetInt("TrackNum");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (disableIfNotPaused && !core.isPaused)
			return;

		if (PlayerPrefs.GetInt("TrackNum") < 10)
			teksti.text = "#0"+PlayerPrefs.GetInt("TrackNum");
		else
			teksti.text = "#"+PlayerPrefs.GetInt("TrackNum");
	}

	public virtual void Click()
	{
		if (GetComponent<AudioSource>())
			GetComponent<AudioSource>().Play();
		int trackNum = PlayerPrefs.GetInt("TrackNum");
		GameObject audioo = GameObject.FindWithTag("Audio");
		// Only the local copy is increased; TrackNum is not written here.
		trackNum++;
		if (audioo != null)
			audioo.SendMessage("PlayTrack",trackNum);
	}
}
