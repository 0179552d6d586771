/*
 * Works like the in-game share button but for a title screen: the button is always shown, and its
 * label greys out and its collider turns off while disabled is set. Click reads the best time from
 * PlayerPrefs under the lowercase level name plus "_niceTime" instead of using the live score.
 * Here levelname comes from the inspector, not from the loaded scene. After it opens the Facebook
 * or Twitter page, the coroutine waits one frame and clears clicked, so the button can be used
 * again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class shareScoreTitle : MonoBehaviour
{

	public Material[] materials;

	
    public string levelname = "Suburbia";
    string lowername = "suburbia";
    string uppername = "SUBURBIA";
    public bool facebook;
    public bool twitter;
    public TextMesh teksti;
    Color[] colors;

    private string screenshotCompletePath;
    private string screenshotName;

   
    private bool clicked;
    private bool disabled;

    string twitterAddress ="http://twitter.com/intent/tweet";
	string fbAddress = "http://www.facebook.com/dialog/feed";

    string fbAppId= "YOUR_FACEBOOK_APP_ID";
    public string text= "Played Pako and got highscore on level Mall: 12:34.56 #pakohighscore #noescape";
	public string url= "https://itunes.apple.com/fi/app/id903183877";
	public string pictureLink= "http://galdetec.com/pako/icon/";
	public string name2 = "Playing PAKO";
	public string caption="New high score!";
	public string description="00:54.32";
	string redirectUri = "http://www.facebook.com/";

    private string osoite;

	public string related="@galdetec";

    public string lang="en";

    /// <summary>
    /// Cached in Start and used for every material swap in Update and Click.
    /// </summary>
    public Renderer rendi;


    
    public virtual void Start(){
		
        rendi = GetComponent<Renderer>();

        

        colors = new Color[2];
        colors[0] = teksti.color;
		colors[1] = new Color(0.7f,0.7f,0.7f, 0.5f);	


        clicked = false;

		if(materials.Length > 0){
			rendi.material = materials[0];
		}

		



		


		// These derived names choose both the PlayerPrefs key and the picture file name; for
		// example "Suburbia" gives the key "suburbia_niceTime" and the picture "suburbia.jpg".
		lowername = levelname.ToLower();
        uppername = levelname.ToUpper();
    }

    public virtual void Update(){
		// Runs every frame, so the collider and label colour always follow disabled; the material
		// returns to index 0 only through Click.
		if(!disabled){
			gameObject.GetComponent<Collider>().enabled = true;
			teksti.color = colors[0];

		}
		else{
			gameObject.GetComponent<Collider>().enabled = false;
			if(materials.Length > 2){
				rendi.material = materials[2];
			}
			teksti.color = colors[1];

		}
    }

	public virtual IEnumerator Click(){
		

		// clicked blocks re-entry while this coroutine is still running.
		if(!clicked){
			clicked = true;

			if(materials.Length > 1){
				rendi.material = materials[1];
			}

			if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();


			// Scaled so the pressed material shows for about 0.06 real seconds, and skipped when
			// paused because a scaled wait would never finish.
			if(Time.timeScale>0)yield return new WaitForSeconds(0.06f*Time.timeScale);

			if(materials.Length > 0){
				rendi.material = materials[0];
			}



			if(this.facebook){
				pictureLink = "http://galdetec.com/pako/icon/"+lowername+".jpg";
				name2 = "Got highscore on "+ uppername + ": " + PlayerPrefs.GetString(lowername+"_niceTime") + "!";


				this.description = "Can YOU beat me?";

				this.caption = "Pako Car Chase Simulator";

				text = "Played PAKO and got highscore at "+ uppername + ": " + PlayerPrefs.GetString(lowername+"_niceTime") +
				". Can YOU beat me? @galdetec"  +
				 " #pakohighscore #noescape";



				osoite = fbAddress + "?app_id=" + fbAppId
				+ "&link=" + WWW.EscapeURL(url)
				+ "&name=" + WWW.EscapeURL(name2)
				+ "&caption=" + WWW.EscapeURL(caption)
				+ "&description=" + WWW.EscapeURL(description)
				+ "&picture=" + WWW.EscapeURL(pictureLink)
				+ "&redirect_uri=" + WWW.EscapeURL(redirectUri);


				 // Escaping encodes spaces as plus signs, and these are rewritten to %20 so the
				 // page shows spaces.
				 osoite = osoite.Replace("+", "%20");
       		    Application.OpenURL(osoite);
			}
			else if(twitter){

				text = "Played PAKO and got highscore at "+ uppername + ": " + PlayerPrefs.GetString(lowername+"_niceTime") +
				". Can YOU beat me?" + " http://galdetec.com/pako" +  " @galdetec" +
				 " #pakohighscore #noescape";

				osoite = twitterAddress + "?text=" + WWW.EscapeURL(text) + "&lang=" + WWW.EscapeURL(lang);
				osoite = osoite.Replace("+", "%20");
       		    Application.OpenURL(osoite);
			}

			// clicked is cleared one frame after the page is opened, which makes the button usable
			// again.
			yield return 0;


			clicked = false;
		}
	}
}
