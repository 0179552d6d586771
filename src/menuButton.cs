/*
 * A menu button that flashes its text and sends Forward or Backward to a target object. Click is
 * ignored while Score.lukko or Purchase.isPaused is set, or while the button's own lock is held.
 * Update counts clickDelay down and releases that lock at zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuButton : MonoBehaviour
{
	public GameObject target;
	public bool forwardButton = true;
	public Color[] colors;
	public TextMesh thisText;
	public float clickDelay = 0.4f;
	private float initDelay = 0.4f;
	private bool clickLock;

	public void Start() {
		Score.Lukitse(false);
		// Keeps the inspector value so each Click can restart the countdown from it.
		initDelay = clickDelay;
		if(!target) target = GameObject.Find("target");
		if(!thisText) thisText = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		colors = new Color[2];
		colors[0] = new Color(0.7f,0.7f,0.7f,0.5f);
		// colors[1] keeps the original text colour so that the flash can restore it.
		colors[1] = thisText.color;
	}
	public void Update () {
		if(clickLock && clickDelay <= 0) clickLock = false;
		 else if(clickLock && clickDelay > 0) clickDelay -= Time.deltaTime;
	}
	public IEnumerator Click() {
		// prevent doubles
		Debug.Log("clickLock: "+clickLock+" scorelukko: "+Score.lukko+"purchasePaused: "+Purchase.isPaused);
		if(Score.lukko == true || Purchase.isPaused == true) yield break;
		if(clickLock) yield break;
		clickLock = true;
		clickDelay = initDelay;
		// sound?
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		// change text color for a bit
		thisText.color = colors[0];
		// The target is messaged only after the 0.1 second flash has ended.
		yield return new WaitForSeconds(0.1f);
		thisText.color = colors[1];
		if(forwardButton) target.SendMessage("Forward");
		else target.SendMessage("Backward");
	}
}
