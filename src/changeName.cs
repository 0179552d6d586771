/*
 * Changes the player's online nickname: the counterpart of register, run by
 * buttonChangeNamePrompt with the typed PlayerName. It logs in to changename.php as the current
 * RecordName with the stored Password (hashed with Md5, the hash taken over the name and
 * secretKey as in scoreSync) and asks for the new name, sending along the password that goes with
 * it on this device (device id + new name, as register makes it). On "name changed." RecordName
 * and Password follow the new name; "user recognized." (the same name) changes nothing. Either
 * sets NameChanged to 1 and namechanged, and the prompt leaves. A refusal (name taken, login
 * error) sets neither, so the prompt stays; no connection leaves NameChanged at 0 but sets
 * namechanged, so the prompt puts PlayerName back and leaves.
 */
using System;
using System.Collections;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class changeName : MonoBehaviour
{
	private string secretKey = "YOUR_SECRET_KEY";
	private string changeNameUrl = "http://scores.example/scoreServer/changename.php?";
	public TextMesh guide;
	public string myText;
	public string temppass;
	public bool namechanged = false;
	private string hashedpass;
	private string newpass;
	private string realhash;
	
	public virtual void  Awake (){
		if(guide) guide.text = "ENTER NEW NICKNAME FOR ONLINE LEADERBOARDS.";
		namechanged = false;
	}
	
	public virtual IEnumerator ChangeName ( string nimi  ){
		namechanged = false;
		PlayerPrefs.SetInt("NameChanged",0);
		if(guide) guide.text = "Connecting...";
		string oldname = PlayerPrefs.GetString("RecordName");
		hashedpass = Md5.Md5Sum(PlayerPrefs.GetString("Password"));
		temppass = SystemInfo.deviceUniqueIdentifier + nimi;
		newpass = Md5.Md5Sum(temppass);
		realhash = Md5.Md5Sum(oldname + secretKey);
		string changename_url=changeNameUrl+"username="+WWW.EscapeURL(oldname)+"&password="+hashedpass+"&temp="+newpass+"&newname="+WWW.EscapeURL(nimi)+"&hash="+realhash;
		WWW name_post=new WWW(changename_url);
		yield return name_post;
		if(!string.IsNullOrEmpty(name_post.error)){
			print("error in name change: "+name_post.error);
			myText = "no internet connection.\nname not changed.";
			if(guide) guide.text = myText;
			namechanged = true;
		}else{
			myText = name_post.text;
			if(guide) guide.text = myText;
			if (myText == "name changed."){
				PlayerPrefs.SetString("Password", temppass);
				PlayerPrefs.SetString("RecordName", nimi);
				PlayerPrefs.SetInt("NameChanged",1);
				namechanged = true;
			}else if (myText == "user recognized."){
				PlayerPrefs.SetInt("NameChanged",1);
				namechanged = true;
			}else{
				PlayerPrefs.SetInt("NameChanged",0);
				namechanged = false;
			}
		}
		PlayerPrefs.Save();
	}
}
