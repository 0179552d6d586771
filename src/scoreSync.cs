/*
 * Syncs best times between PlayerPrefs and a score server as a chain of coroutines started from
 * Click. Click hashes the stored password with Md5.Md5Sum and sends a name-change request carrying
 * the same name as both old and new. Only on the reply "user recognized." does it run GetScore for
 * six level keys, one after another. GetScore keeps the larger of the online and local time in
 * PlayerPrefs, or otherwise posts the local one through PostScore. The guide TextMesh shows
 * progress, and the fields set in Click are reused by the later requests.
 */
using UnityEngine;
using System.Collections;

public class scoreSync : MonoBehaviour {

	private string secretKey = "YOUR_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
	private string changeNameUrl = "http://scores.example/scoreServer/pako/changename.php?";
	private string getScoreUrl = "http://scores.example/scoreServer/pako/get.php?";
	private string addScoreUrl = "http://scores.example/scoreServer/pako/post.php?";
	public TextMesh guide;
	public string myText;
	private string hashedpass;
	private string realhash;
	private string renewPass;
	private string playername;
	private string scoreString;
	private string scoreMins;
	private string scoreSecs;
	private string scoreMicrosecs;
	
	public void Awake () {
		guide.text = "SYNC SCORES";
	}
	
	public IEnumerator Click () {
		// Disabled so a second click can't start an overlapping sync; it is re-enabled at the end
		// on every path through Click.
		if(GetComponent<Collider>()) GetComponent<Collider>().enabled = false;
		guide.text = "CONNECTING...";
		string myPass = PlayerPrefs.GetString("Password");
		hashedpass = Md5.Md5Sum(myPass);
		playername = PlayerPrefs.GetString("RecordName");
		realhash = Md5.Md5Sum (playername + secretKey);
		string changeName_url = changeNameUrl + "username=" + WWW.EscapeURL(playername) + "&password=" + 
		hashedpass +  "&temp=" + hashedpass
		+ "&newname=" + WWW.EscapeURL(playername) +
        "&hash=" + realhash;
        WWW name_post = new WWW(changeName_url);
        yield return name_post;
        if(!string.IsNullOrEmpty(name_post.error)) {
        	print("error in name change: " + name_post.error);
        	guide.text = "ERROR";
        	yield return new WaitForSeconds (0.5f);
        }
        else {
       		myText = name_post.text;
        	if (myText == "user recognized.") {
        		yield return StartCoroutine(GetScore("mall_time"));
				yield return StartCoroutine(GetScore("suburbia_time"));
				yield return StartCoroutine(GetScore("cemetery_time"));
				yield return StartCoroutine(GetScore("highway_time"));
				yield return StartCoroutine(GetScore("square_time"));
				yield return StartCoroutine(GetScore("global_time"));
				guide.text = "SYNC SCORES";
			} else if (myText == "login error.") {
				guide.text = "ERROR";
				yield return new WaitForSeconds (0.5f);
				guide.text = "SYNC SCORES";
			}
        }
        guide.text = "SYNC SCORES";
		if(GetComponent<Collider>()) GetComponent<Collider>().enabled = true;
	}
	
	public IEnumerator GetScore(string level) {
		guide.text = "SYNCING...";
		string getscore_url = getScoreUrl + "username=" + WWW.EscapeURL(playername) + "&password=" +
		hashedpass + "&level=" + WWW.EscapeURL(level) +
		"&hash=" + realhash;
		WWW get_score = new WWW(getscore_url);
        yield return get_score;
        if (!string.IsNullOrEmpty(get_score.error)) guide.text = "ERROR"; else {
        	float onlineTime = 0.0f;
        	// If the reply doesn't parse, onlineTime stays 0; the server value is in hundredths,
        	// so "12345" becomes 123.45.
        	if (float.TryParse(get_score.text, out onlineTime)) onlineTime = float.Parse(get_score.text);
        	onlineTime = onlineTime/100;
        	// Larger is kept as better: an online 123.45 over a local 100 overwrites the local
        	// value, while an equal or smaller online time makes this post the local one.
        	if (onlineTime > PlayerPrefs.GetFloat(level)) PlayerPrefs.SetFloat(level, onlineTime);
        	else if (onlineTime <= PlayerPrefs.GetFloat(level)) yield return StartCoroutine
        	(PostScore(level,PlayerPrefs.GetFloat(level)));
        }
        guide.text = "DONE.";
	}
	
	public IEnumerator PostScore(string level, float aika) {
	 	guide.text = "SYNCING..";
	 	// Rounded to hundredths and padded to three digits so at least one digit precedes the
	 	// point: 123.456 gives "12346" and then "123.46", and 0.05 gives "005" and then "0.05".
	 	aika = Mathf.Round(aika*100);
	 	scoreString = aika.ToString("000");
	 	scoreSecs = scoreString.Substring(0, scoreString.Length - 2);
	 	scoreMicrosecs = scoreString.Substring(scoreString.Length - 2);
	 	scoreString = scoreSecs + "." + scoreMicrosecs;
        string hash = Md5.Md5Sum(playername + scoreString + secretKey);
        string highscore_url = addScoreUrl + "username=" + WWW.EscapeURL(playername) + "&password=" +
        hashedpass +
        "&level=" + level + "&time=" + scoreString + "&hash=" + hash;
        WWW hs_post = new WWW(highscore_url);
        yield return hs_post;
        if(!string.IsNullOrEmpty(hs_post.error)) guide.text = "ERROR"; else guide.text = "SYNC OK";
	}
}
