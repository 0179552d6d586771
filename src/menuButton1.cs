/*
 * Gives a menu button click feedback: a sound and a 0.1 s flash to a translucent grey before the
 * text's starting colour returns.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuButton1 : MonoBehaviour
{
	public bool forwardButton = true;
	public Color[] colors;
	public TextMesh thisText;
	public void Start()
	{
		if (!thisText)
			thisText = ((TextMesh)(gameObject.GetComponent(typeof(TextMesh))));
		colors = new Color[2];
		colors[0] = new Color(0.7F, 0.7F, 0.7F, 0.5F);
		// Captures the starting colour after thisText has been resolved, so the flash always
		// returns to the inspector colour.
		colors[1] = thisText.color;
	}
	
	public IEnumerator Click()
	{
		if (gameObject.GetComponent<AudioSource>())
			gameObject.GetComponent<AudioSource>().Play();
		thisText.color = colors[0];
		yield return new WaitForSeconds(0.1F);
		thisText.color = colors[1];
		yield break;
	}
}
