/*
 * Shows a share button whose renderer, collider and label are visible only while the static
 * Score.shareButtons flag is set, checked every frame in Update. Start hides everything and takes
 * lower and upper case level names from the loaded scene. Click runs as a coroutine: it swaps the
 * button material briefly and plays an optional sound. It then builds a Facebook feed dialog or
 * Twitter intent query from Score.niceTime and opens it in the external browser. The shown code
 * sets clicked back to false only in Start, so each button instance shares at most once per scene
 * load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class shareScore : MonoBehaviour
{
    public Material[] materials;
    public string levelname = "Suburbia";
    string lowername = "suburbia";
    string uppername = "SUBURBIA";
    public bool facebook;
    public bool twitter;

    public TextMesh teksti;
    /// <summary>
    /// Index 0 holds the label's normal colour captured in Start, and index 1 holds the greyed
    /// colour used while the button is disabled.
    /// </summary>
    Color[] colors;

    private string screenshotCompletePath;
    private string screenshotName;

   
    private bool disabled;
    private bool clicked;

    string twitterAddress ="http://twitter.com/intent/tweet";
	string fbAddress = "http://www.facebook.com/dialog/feed";

    string fbAppId= "YOUR_FACEBOOK_APP_ID";
    public string text= "Played Pako and got highscore on level Mall: 12:34.56 #pakohighscore #noescape";
	public string url= "https://itunes.apple.com/fi/app/id903183877";
	string pictureLink= "http://galdetec.com/pako/icon/";
	public string name2 = "Playing PAKO";
	public string caption="New high score!";
	public string description="00:54.32";
	string redirectUri = "http://www.facebook.com/";

    private string osoite;

	public string related="@galdetec";

    public string lang="en";



    
    public virtual void Start(){


        


        clicked = false;
		colors = new Color[2];
        colors[0] = teksti.color;
		colors[1] = new Color(0.7f,0.7f,0.7f, 0.5f);	

		// Hidden at start, and Update shows these again once Score.shareButtons is true.
		gameObject.GetComponent<Renderer>().enabled = false;
		gameObject.GetComponent<Collider>().enabled = false;
		teksti.GetComponent<Renderer>().enabled = false;

        if(materials.Length > 0){
			GetComponent<Renderer>().material = materials[0];
		}


		// The scene name replaces the inspector value, so the lowercase picture file name and the
		// uppercase title used in Click always match the loaded level.
		levelname = Application.loadedLevelName;
		screenshotName = Application.loadedLevelName + "_pic.png";


		lowername = levelname.ToLower();
        uppername = levelname.ToUpper();
    }

    public virtual void Update(){

		if(Score.shareButtons){

			gameObject.GetComponent<Renderer>().enabled = true;
			gameObject.GetComponent<Collider>().enabled = true;
			teksti.GetComponent<Renderer>().enabled = true;

            

			// This runs after the collider is enabled, so its later assignment wins: a disabled
			// button stays visible but cannot be clicked, and shows material 2 with grey text.
			if(disabled){
				gameObject.GetComponent<Collider>().enabled = false;

				if(materials.Length > 2){
					GetComponent<Renderer>().material = materials[2];
				}

				teksti.color = colors[1];
			}
		}
		else{
			gameObject.GetComponent<Renderer>().enabled = false;
			gameObject.GetComponent<Collider>().enabled = false;
			teksti.GetComponent<Renderer>().enabled = false;
		}
    }

	public virtual IEnumerator Click(){
		

		// clicked stops repeated taps from starting several shares, and the flag check means
		// nothing happens while the buttons are hidden.
		if(!clicked && Score.shareButtons){
			clicked = true;

			// Material 1 is the pressed look, shown only when materials has a second entry.
			if(materials.Length > 1){
				GetComponent<Renderer>().material = materials[1];
			}

			if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
			
			// The wait is multiplied by timeScale so the pressed look lasts about 0.06 real
			// seconds. When time is paused the wait is skipped, because a scaled WaitForSeconds
			// would never finish.
			if(Time.timeScale>0)yield return new WaitForSeconds(0.06f*Time.timeScale);

			if(materials.Length > 0){
				GetComponent<Renderer>().material = materials[0];
			}

			if(this.facebook){
				pictureLink = "http://galdetec.com/pako/icon/"+lowername+".jpg";
				name2 = "Got highscore on "+ uppername + ": " + Score.niceTime + "!";


				this.description = "Can YOU beat me?";

				this.caption = "Pako Car Chase Simulator";

				// Each value is URL-escaped, which encodes spaces as plus signs.
				osoite = fbAddress + "?app_id=" + fbAppId
				+ "&link=" + WWW.EscapeURL(url)
				+ "&name=" + WWW.EscapeURL(name2)
				+ "&caption=" + WWW.EscapeURL(caption)
				+ "&description=" + WWW.EscapeURL(description)
				+ "&picture=" + WWW.EscapeURL(pictureLink)
				+ "&redirect_uri=" + WWW.EscapeURL(redirectUri);


				 // Only escaped spaces produce plus signs here, since a literal plus is escaped as
				 // %2B, so this turns every space into %20.
				 osoite = osoite.Replace("+", "%20");
       		    Application.OpenURL(osoite);


			}
			else if(twitter){

				// Example: on scene Mall with Score.niceTime "01:23.45" the tweet begins "Played
				// PAKO and got highscore at MALL: 01:23.45."
				text = "Played PAKO and got highscore at "+ uppername + ": " + Score.niceTime +
				". Can YOU beat me?" + " http://galdetec.com/pako" +  " @galdetec" +
				 " #pakohighscore #noescape";

				osoite = twitterAddress + "?text=" + WWW.EscapeURL(text) + "&lang=" + WWW.EscapeURL(lang);
				osoite = osoite.Replace("+", "%20");
       		    Application.OpenURL(osoite);
			}
		}
	}
}
