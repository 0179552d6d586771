/*
 * Drives the main start button and a second button beside it from whether the vehicle being
 * browsed is owned. Update reads CurrentSelection from PlayerPrefs every frame and calls Activate,
 * which swaps the text, colliders, materials and red stripe between the two states. Click, reached
 * through SendMessage, plays a sound, flashes the text, makes sure Levelname has a value, then
 * loads that scene after short waits. A lock set in Click and released by the countdown in Update
 * keeps a second call from restarting the sequence.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class buttonStartContinue : MonoBehaviour
{
	public GameObject uusiRedstripe;
	public TextMesh teksti;
	public string whereTo = "mall";
	public string level = "mall";
	public string initText = "NEW GAME";
	public Color[] colors;
	public Collider colli;
	public Renderer rendi;
	public Renderer lappurendi;
	public Material lappumatsku;
	public Material redstripematsku;
	public Material harmaamatsku;
	public Collider colliyla;
	public Renderer lappurendiyla;
	public TextMesh tekstiyla;
	
	private bool purchased;
	
	public float clickDelay = 0.4f;
	/// <summary>
	/// Holds the inspector value of clickDelay, because clickDelay itself is counted down and Click
	/// refills it from here.
	/// </summary>
	private float initDelay = 0.4f;
	private bool clickLock;
    
	public void Awake()
	{
		Score.Lukitse(false);
		initDelay = clickDelay;
		teksti = ((TextMesh)(gameObject.GetComponent(typeof(TextMesh))));
		teksti.text = initText;
		colors = new Color[2];
		colors[0] = new Color(0.5f, 0.5f, 0.5f, 0.8F);
		colors[1] = teksti.color;
		// Keeps the first label's starting material so that Activate can put it back after greying
		// the label out.
		lappumatsku = lappurendi.material;
	}
	
	public void Update()
	{
		// The lock lasts about initDelay seconds: with 0.4, Update subtracts frame times until
		// clickDelay reaches zero, and the next frame clears clickLock.
		if (clickLock && !(clickDelay <= 0))
			clickDelay -= Time.deltaTime; else clickLock = false;
		string currentSelection = null;
		currentSelection = PlayerPrefs.GetString("CurrentSelection");
		if (PlayerPrefs.GetInt((currentSelection + "Purchased")) < 1)
			Activate(0); else Activate(1);
	}
	
	public IEnumerator Click()
	{
		if (clickLock)
			yield break;
		clickLock = true;
		clickDelay = initDelay;
		Score.niceTime = "00:00.00";
		Time.timeScale = 1;
		if (gameObject.GetComponent<AudioSource>())
			gameObject.GetComponent<AudioSource>().Play();
		teksti.color = colors[0];
		yield return new WaitForSeconds(0.1F);
		teksti.color = colors[1];
		teksti.text = "LOADING";
		if (!PlayerPrefs.HasKey("Levelname"))
			PlayerPrefs.SetString("Levelname", "mall");
		PlayerPrefs.Save();
		whereTo = PlayerPrefs.GetString("Levelname");
		Mainos.LuoInterstitiaali();
		GameObject search = GameObject.FindWithTag("Audio");
		if (search != null)
			Destroy(search); yield return null;
		gameObject.SendMessage("AchievementDoubleCheck", SendMessageOptions.DontRequireReceiver);
		Score.Lukitse(true);
		yield return new WaitForSeconds(0.8F);
		Application.LoadLevel(whereTo);
		yield break;
	}
	
	public void Activate(int yes)
	{
		if (yes > 0)
		{
			// The early return applies only to this branch, so it runs once per change, while the
			// other branch reapplies its settings on every frame.
			if (purchased)
				return;
			purchased = true;
			teksti.text = initText;
			colli.enabled = true;
			uusiRedstripe.SetActive(false);
			colliyla.enabled = false;
			teksti.color = colors[1];
			lappurendi.material = lappumatsku;
			tekstiyla.color = colors[0];
			lappurendiyla.material = harmaamatsku;
		}
		else
		{
			purchased = false;
			teksti.text = "CONTINUE";
			colli.enabled = false;
			colliyla.enabled = true;
			uusiRedstripe.SetActive(true);
			teksti.color = colors[0];
			lappurendi.material = harmaamatsku;
			tekstiyla.text = " ";
			lappurendiyla.material = redstripematsku;
			tekstiyla.color = colors[1];
		}
	}
}
