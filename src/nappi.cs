/*
 * Share button that opens a Twitter or Facebook post page built from its fields. Start shows the
 * normal texture. Click swaps the texture briefly and opens the pages for whichever flags are set.
 */
using UnityEngine;
using System.Collections;

public class nappi : MonoBehaviour {
	private string twitterAddress = "http://twitter.com/intent/tweet";
	private string fbAddress = "http://www.facebook.com/dialog/feed";
	/// <summary>
	/// This ID goes into the Facebook URL unescaped, unlike the other fields.
	/// </summary>
	private string fbAppId = "YOUR_FB_APP_ID";//place your FB app ID here.
	public string text = "Played Pako and got highscore on level Mall: 12:34.56 #pakohighscore #noescape";
	public string url = "https://itunes.apple.com/fi/app/idYOUR_APP_ID";
	public string pictureLink = "http://games.example/logo/120x60pako.png";
	public string name2 = "";
	public string caption = "";
	public string description = "";
	public string redirectUri = "";
	public string related = "@gamesexample";
	public string lang = "en";
	
	/// <summary>
	/// usual is the idle texture and clicked is the pressed texture.
	/// </summary>
	public Texture usual, clicked;
	public bool twitter, facebook;

	void Start () {
		GetComponent<Renderer>().material.mainTexture = usual;
	}

 /// <summary>
 /// Both flags can be set, and then both pages open, Twitter first. With neither flag set, nothing
 /// happens.
 /// </summary>
 IEnumerator Click () {
		if(twitter) {
		GetComponent<Renderer>().material.mainTexture = usual;
		GetComponent<Renderer>().material.mainTexture = clicked;
			// Each value is URL-escaped, so spaces, colons and the # tags in text reach Twitter as
			// literal text.
			Application.OpenURL(twitterAddress + "?text=" + WWW.EscapeURL(text) + "&url=" + WWW.EscapeURL(url) + "&related=" + WWW.EscapeURL(related) + "&lang=" + WWW.EscapeURL(lang));
			// The pressed texture stays for 0.1 seconds before it reverts.
			yield return new WaitForSeconds(0.1f);
			GetComponent<Renderer>().material.mainTexture = usual;
		}
		if(facebook)
			Application.OpenURL(fbAddress + "?app_id=" + fbAppId + "&link=" + WWW.EscapeURL(url) + "&picture=" + WWW.EscapeURL(pictureLink) + "&name=" + WWW.EscapeURL(name2) + "&caption=" + WWW.EscapeURL(caption) + "&description=" + WWW.EscapeURL(description) + "&redirect_uri=" + WWW.EscapeURL(redirectUri));
	}
}
