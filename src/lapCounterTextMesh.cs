/*
 * Shows LAP #0, then from two seconds on refreshes the text from Score.lapCount every 0.4 seconds.
 */
using UnityEngine;

[System.Serializable]
public class lapCounterTextMesh : MonoBehaviour
{
	public TextMesh teksti;

	public void Start() {
		if(!teksti) teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		if(teksti) teksti.text = "LAP #0";
		InvokeRepeating("LapCount", 2, 0.4f);
	}
	public void LapCount() {
		if(teksti) teksti.text = "LAP #" + Score.lapCount;
	}
}
