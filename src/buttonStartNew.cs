/*
 * Shows a menu button that starts a level. Each frame it checks the level's purchased flag in
 * PlayerPrefs to show the button as locked or available. A click on a locked button calls Unlock.
 * Otherwise the button plays a press effect, writes session settings, and loads the whereTo scene.
 * While clickLock is set, further clicks are ignored until Update counts clickDelay down.
 */
using UnityEngine;
using System.Collections;
 
public class buttonStartNew : MonoBehaviour {
	public float enemySpeed = 19;
 	public TextMesh teksti;
 	public string whereTo = "mall";
	public string level = "mall";
 	public int price = 84999;
	public string initText = "NEW GAME";
	public Color[] colors;
 	public bool locked;
 	private bool purchased;
	public float clickDelay = 0.4f;
	private float initDelay = 0.4f;
	private bool clickLock;

	private Vector3 startScale;
	private Vector3 onClickScale;
 	public virtual void Start () {
		startScale = transform.localScale;
		// The pressed size is 88% of the width and 90% of the height, with depth unchanged.
		onClickScale = new Vector3(startScale.x * 0.88f, startScale.y * 0.9f, startScale.z);
		 
		PlayerPrefs.SetInt("CurrentSpecial", 0);
		Score.Lukitse(false);
 		// initDelay keeps the configured delay so that Click can refill clickDelay after Update
 		// has counted it down.
 		initDelay = clickDelay;
 
		PlayerPrefs.SetInt("mallPurchased", 1);
		 
		PlayerPrefs.SetInt("holidayPurchased", 1);
 		if (!teksti) teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		teksti.text = initText;
		// Inspector colours are replaced here. Index 0 is a half-transparent grey for the pressed
		// state, and index 1 is the text's own colour for restoring it.
		colors = new Color[2];
		colors[0] = new Color(0.7f, 0.7f, 0.7f, 0.5f);
		colors[1] = teksti.color;
 		purchased = false;
 	}
 	public virtual void Update () {
		// With the default 0.4, clicks are ignored for about 0.4 seconds after one is accepted.
		if (clickLock && clickDelay > 0)
			clickDelay -= Time.deltaTime;
		else clickLock = false;
 
		 if (PlayerPrefs.GetInt(level + "Purchased") <= 0) 
		{
 			locked = true;
 			teksti.color = Color.red;
 			teksti.text = " ";
 		}
 		else Purchased();
	}
	public virtual IEnumerator Click () {
		if (clickLock) yield break;
		clickLock = true;
		clickDelay = initDelay;
 		if (locked) {
 			Unlock();
			yield break;
		}
	
		Score.niceTime = "00:00.00";
		// WaitForSeconds uses scaled time, so the scale is set back to 1 first; otherwise the
		// waits below would never finish if the scale were 0.
		Time.timeScale=1;
		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		teksti.color = colors[0];
		transform.localScale = onClickScale;
		yield return new WaitForSeconds(0.1f);
		teksti.color = colors[1];
		transform.localScale = startScale;
		teksti.text = "LOADING";
 
		//PlayerPrefs
		if (!PlayerPrefs.HasKey("MusicVolume")) PlayerPrefs.SetFloat("MusicVolume", 1.0f);
		if (!PlayerPrefs.HasKey("SFXVolume")) PlayerPrefs.SetFloat("SFXVolume", 1.0f);
		if (!PlayerPrefs.HasKey("Score")) 	  PlayerPrefs.SetInt("Score", 0);
		if (!PlayerPrefs.HasKey("Time")) 	  PlayerPrefs.SetInt("Time", 0);
		 
		PlayerPrefs.SetFloat("ESpeed", enemySpeed);
		PlayerPrefs.SetString("Levelname", level);
		if (!PlayerPrefs.HasKey("PlayerName")) 	PlayerPrefs.SetString("PlayerName", "Player name");
		// The record name is copied from whatever player name is stored at the first click.
		if (!PlayerPrefs.HasKey("RecordName")) 	PlayerPrefs.SetString("RecordName", PlayerPrefs.GetString("PlayerName"));
 		PlayerPrefs.SetString("CurrentSelection", level);
 		PlayerPrefs.Save();
		 
		Mainos.LuoInterstitiaali();
		GameObject search = GameObject.FindWithTag("Audio");
		if (search != null) Destroy(search);
		yield return null;
		string achievementinNimi = "achievement_" + level;
		gameObject.SendMessage("SubmitAchievement", achievementinNimi, SendMessageOptions.DontRequireReceiver);
		Score.Lukitse(true);
		yield return new WaitForSeconds(0.8f);
 		Application.LoadLevel(whereTo);
 	}
	public virtual void Unlock () {
		if (Purchase.isPaused) return;
		 
		if (PlayerPrefs.GetInt("CurrentSpecial") < 1)
		{
			PlayerPrefs.SetString("CurrentSelection", level);
 			PlayerPrefs.SetInt("CurrentPrice", price);
 			Purchase.Pause();
 		}
	}
	public virtual void Purchased () {
		// The body runs at most once per component lifetime, because purchased only goes back to
		// false in Start.
		if (purchased) return;
		purchased = true;
		locked = !purchased;
		teksti.text = initText;
 		teksti.color = colors[1];
 	}
}
