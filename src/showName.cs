/*
 * Shows the stored record holder and time for the loaded level as "name - mm:ss.cc", and leaves
 * the label blank when either PlayerPrefs key is missing.
 */
using System;
using UnityEngine;

[Serializable]
public class showName : MonoBehaviour
{
	public TextMesh teksti;

	
    
    public virtual void Start(){
        
        if(!teksti) teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		teksti.text = " ";
		string levelcode = Application.loadedLevelName + "_time";
		FormatTime(levelcode);
    }

	public virtual void FormatTime(string levelcode){
		if(!PlayerPrefs.HasKey(levelcode) || !PlayerPrefs.HasKey("RecordName"))return;


		// The stored seconds become whole centiseconds: for example 83.456 becomes 8346, giving
		// seconds text "83" and centiseconds "46", which format as 01:23.46.
		int centisecondTime = Mathf.RoundToInt( PlayerPrefs.GetFloat(levelcode)*100);
		string timeTemp = centisecondTime.ToString("F0");

		// Padding to two digits keeps both Substring calls in range. For values under 100 the
		// seconds part is empty, TryParse fails and sec stays 0, so 5 becomes 00:00.05.
		if(timeTemp.Length<=1){
			timeTemp = "0"+timeTemp;
		}

		string minutes = null;
		string seconds = null;
		string centiseconds = null;

		seconds = timeTemp.Substring(0,timeTemp.Length- 2);
		int sec = 0;

		if(int.TryParse(seconds, out sec)){
		  sec = int.Parse(seconds);
		}

		var minutes_verbose= Mathf.Floor(sec/60);
		sec %= 60;

		seconds = sec + "";

		if(sec<10){
			seconds = "0"+sec;
		}

		minutes = minutes_verbose+"";

		if(minutes_verbose<10){
			minutes = "0"+minutes_verbose;
		}

		centiseconds = timeTemp.Substring(timeTemp.Length-2);
		
		string niceTime = minutes+":"+seconds+"."+centiseconds;		
		teksti.text = PlayerPrefs.GetString("RecordName") + " - "+niceTime;

	}

}
