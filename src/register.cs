/*
 * Registers a nickname with an online score server and, for a returning user, copies their saved
 * level times into PlayerPrefs. Register derives a password hash from the device identifier plus
 * the nickname, and a request hash from the nickname plus secretKey. GetScore reuses both hashes,
 * so it needs Register to have set them first. usercreated becomes true after a network error as
 * well as after success.
 */
using System;
using System.Collections;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class register : MonoBehaviour
{
	private string secretKey = "YOUR_SECRET_KEY";
	private string regUrl = "http://galdetec.com/scoreServer/pako/reg.php?";
	private string getScoreUrl = "http://galdetec.com/scoreServer/pako/get.php?";
	public TextMesh guide;
	public string myText;
	public string temppass;
	public bool usercreated = false;
	private string hashedpass;
	private string realhash;
	
	public virtual void  Awake (){
		guide.text = "ENTER NICKNAME FOR ONLINE LEADERBOARDS.";
		if(PlayerPrefs.GetInt("Registered")<=0){
			usercreated = false;
		}
	}
	
	public virtual IEnumerator Register ( string nimi  ){
		guide.text = "Connecting...";
		// This unhashed value is what gets stored under "Password" on success.
		temppass = SystemInfo.deviceUniqueIdentifier + nimi;
		hashedpass = Md5.Md5Sum(temppass);
		realhash = Md5.Md5Sum(nimi + secretKey);
		string register_url=regUrl+"username="+WWW.EscapeURL(nimi)+"&password="+hashedpass+"&hash="+realhash;
		WWW reg_post=new WWW(register_url);
		yield return reg_post;
		if(!string.IsNullOrEmpty(reg_post.error)){
			print("error in registration: "+reg_post.error);
			myText = "no internet connection.\nno hiscores will be posted.";
			guide.text = myText;
			usercreated = true;
		}else{
			myText = reg_post.text;
			guide.text = myText;
			// Replies are compared as exact strings; any other text, even with extra whitespace,
			// falls to the last branch and clears Registered.
			if (myText == "user created."){
				PlayerPrefs.SetString("Password", temppass);
				PlayerPrefs.SetInt("Registered",1);
				usercreated = true;
			}else if (myText == "user recognized."){
				PlayerPrefs.SetString("Password", temppass);
				// The levels are fetched one after another; a failed fetch shows the error text,
				// but the sequence continues and "welcome back." then overwrites it.
				yield return StartCoroutine(GetScore("mall_time", nimi));
				yield return StartCoroutine(GetScore("suburbia_time", nimi));
				yield return StartCoroutine(GetScore("cemetery_time", nimi));
				yield return StartCoroutine(GetScore("highway_time", nimi));
				yield return StartCoroutine(GetScore("square_time", nimi));
				yield return StartCoroutine(GetScore("global_time", nimi));
				myText = "welcome back.";
				guide.text = myText;
				PlayerPrefs.SetInt("Registered",1);
				usercreated = true;
			}else{
				PlayerPrefs.SetInt("Registered",0);
				usercreated = false;
			}
		}
	}
	
	public virtual IEnumerator GetScore ( string level , string nimi  ){
		guide.text = "Getting scores...";
		string getscore_url=getScoreUrl+"username="+WWW.EscapeURL(nimi)+"&password="+hashedpass+"&level="+WWW.EscapeURL(level)+"&hash="+realhash;
		WWW get_score=new WWW(getscore_url);
		yield return get_score;
		if(!string.IsNullOrEmpty(get_score.error)){
			print("error in registration: "+get_score.error);
			myText = "no internet connection.\nno hiscores will be posted.";
			guide.text = myText;
			usercreated = true;
		}else{
			float onlineTime = new float();
			// When parsing fails, onlineTime stays 0 and the stored value is left as it is unless
			// it is negative.
			if(float.TryParse(get_score.text, out onlineTime)){
				onlineTime = float.Parse(get_score.text);
			}
			// The server sends hundredths, so "12345" becomes 123.45, which is saved only if it
			// beats the stored time.
			onlineTime/=100;
			if(onlineTime > PlayerPrefs.GetFloat(level)) PlayerPrefs.SetFloat(level,onlineTime);
		}
	}
}
