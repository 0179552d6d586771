/*
 * Shows this object's renderer only while no NameEntered key is saved, checking every frame.
 */
using UnityEngine;

public class namePrompt : MonoBehaviour {
	
	void Start () {
		gameObject.GetComponent<Renderer>().enabled = false;
	}

	void Update () {
		if (!PlayerPrefs.HasKey("NameEntered")) {
			gameObject.GetComponent<Renderer>().enabled = true;
		}else{
			gameObject.GetComponent<Renderer>().enabled = false;
		}
	}
}
