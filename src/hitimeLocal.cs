/*
 * Reads a level's saved best time from PlayerPrefs at startup and writes it, with the saved record
 * name, into a TextMesh as minutes:seconds.hundredths.
 */
using UnityEngine;

[System.Serializable] public class hitimeLocal : MonoBehaviour  {
	public TextMesh teksti;
	public string format = "F2";
	public string level = "mall";
	public void Start () {
		if(!teksti) teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		var levelcode = level + "_time";
		if(PlayerPrefs.HasKey(levelcode)) FormatTime(levelcode);
	}
	public void FormatTime(string levelcode) {
		int minutes; int seconds;
		// Works in whole hundredths: a saved 83.456 becomes Round(8345.6) = 8346.
		var tempTime = (int)Mathf.Round(PlayerPrefs.GetFloat(levelcode)*100);
		string strTime = tempTime.ToString("F0");
		// Pads one digit to two so both Substring calls stay in range; 5 becomes "05", leaving an
		// empty seconds part that TryParse turns into 0.
		if(strTime.Length <= 1) strTime = "0" + strTime;
		string strMinutes; string strSeconds; string strCentiseconds;
		strSeconds = strTime.Substring(0,strTime.Length-2);
		if(int.TryParse(strSeconds, out seconds)) seconds = int.Parse(strSeconds);
		// For "8346": 83 seconds gives 1 minute and 23 seconds, and the last two digits "46" give
		// "01:23.46".
		minutes = (int)Mathf.Floor(seconds/60);
		seconds = seconds%60;
		strSeconds = string.Empty + seconds;
		if(seconds < 10) strSeconds = "0" + seconds;
		strMinutes = string.Empty + minutes;
		if(minutes < 10) strMinutes = "0" + minutes;
		strCentiseconds = strTime.Substring(strTime.Length-2);
		var aika = strMinutes + ":" + strSeconds + "." + strCentiseconds;
		if(level == "global") teksti.text = "GLOBAL HIGH-SCORE\n"+PlayerPrefs.GetString("RecordName") + " - " + aika;
		else teksti.text = "LEVEL HIGH-SCORE\n"+PlayerPrefs.GetString("RecordName") + " - " + aika;
	}
}
