/*
 * Formats a level's stored best time from PlayerPrefs as mm:ss.hh, saves it under the level name
 * plus "_niceTime", and shows it with a prefix.
 */
using UnityEngine;
 
public class hitime : MonoBehaviour {
 	public TextMesh teksti;
 	public string format = "F2";
 	private bool demoday;
 	public string level = "mall";
	public int delay = 0;
	public string prefix = "HIGH-SCORE ";
	private string rank = string.Empty; // XX.
	private string niceTime = "00:00.00";
 	private string levelcode;
 	public bool useLevelname = false;
	
	public virtual void Start () {
		if (!teksti) teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
 		if (useLevelname) level = Application.loadedLevelName;
 		levelcode = level + "_time";
 		// The key is created with 0 so that a missing time shows as 00:00.00.
 		if (!PlayerPrefs.HasKey(levelcode)) PlayerPrefs.SetFloat(levelcode , 0);

		 
		// The stored time is reformatted 0.1 seconds after start and every 2 seconds after that.
		InvokeRepeating("FormatTime", 0.1f, 2.0f);
	}
	public virtual void FormatTime () {
		// The time is converted to hundredths. For example, 83.456 becomes 8346, which is split
		// into "83" seconds and "46".
		int	intTime = (int)(Mathf.Round(PlayerPrefs.GetFloat(levelcode) * 100.0f));

		string strTime = intTime.ToString("F0");

		// For a single digit such as 5, the result is "05", so the seconds part is empty. The
		// parse then fails, seconds stays 0, and the time reads 00:00.05.
		if (strTime.Length <= 1) strTime = "0" + strTime;

		string minutes = null;
		string seconds = null;
		string milliseconds = null;
		
		seconds = strTime.Substring(0, strTime.Length - 2);
		int niceSeconds = 0;
		if (int.TryParse(seconds, out niceSeconds)) niceSeconds = int.Parse(seconds);	
		
		// Continuing the example, 83 seconds becomes 1 minute and 23 seconds, so the result is
		// "01:23.46".
		int tempMinutes = (int)(Mathf.Floor(niceSeconds / 60));
		niceSeconds %= 60;
		
		seconds = niceSeconds + "";
		
		if (niceSeconds < 10) seconds = "0" + niceSeconds;
		
		minutes = tempMinutes + "";
		
		if (tempMinutes < 10) minutes = "0" + tempMinutes;
		
		milliseconds = strTime.Substring(strTime.Length - 2);
		
		niceTime = minutes + ":" + seconds + "." + milliseconds;
		
		PlayerPrefs.SetString(level+"_niceTime" , niceTime);
	}
	public virtual void Update () {
 		// The text only appears once a RecordName key exists.
 		if (!PlayerPrefs.HasKey("RecordName")) return;
		teksti.text = prefix + niceTime; 
	}
}
