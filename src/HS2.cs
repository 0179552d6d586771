/*
 * Posts a new time record to the online leaderboard. It lives on the level's _code object, where
 * carCtrl3 finds it and runs postScore on a time record when the player is Registered. The URL and
 * hash are built as scoreSync.PostScore builds them: the stored Password hashed with Md5, the time
 * sent as seconds with two decimals, and the hash taken over name + time + secretKey. A request
 * that reaches the server marks the record Posted.
 */
using System;
using System.Collections;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class HS2 : MonoBehaviour
{
	private string secretKey = "YOUR_SECRET_KEY";
	private string addScoreUrl = "http://scores.example/scoreServer/post.php?";
	
	public virtual IEnumerator postScore ( string name , string password , string levelCode , float time  ){
		string hashedpass = Md5.Md5Sum(password);
		// Whole hundredths as in scoreSync.PostScore: 83.456 s becomes 8346 and is sent as "83.46";
		// under a second it reads "0.46" rather than losing its seconds digit.
		int aika = (int)Mathf.Round(time*100);
		string scoreString = (aika/100) + "." + (aika%100).ToString("00");
		string hash = Md5.Md5Sum(name + scoreString + secretKey);
		string highscore_url=addScoreUrl+"username="+WWW.EscapeURL(name)+"&password="+hashedpass+"&level="+levelCode+"&time="+scoreString+"&hash="+hash;
		WWW hs_post=new WWW(highscore_url);
		yield return hs_post;
		if(!string.IsNullOrEmpty(hs_post.error)){
			print("There was an error posting the high score: "+hs_post.error);
		}else{
			print("high score posted: "+levelCode+" "+scoreString+" "+hs_post.text);
			PlayerPrefs.SetInt("Posted",1);
			PlayerPrefs.Save();
		}
	}
}
