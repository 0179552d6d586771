/*
 * Each frame, a positive MainosRajoite preference sets disabled, which nothing here clears, and
 * shows the no-ads text. Both branches enable the renderer.
 */
using UnityEngine;
[System.Serializable]
public class adGuide : MonoBehaviour {
	
	public Renderer rendi;
	public bool disabled;
	public TextMesh teksti;

public void Start () {

}

public void Update () {

if (PlayerPrefs.GetInt("MainosRajoite") > 0){
disabled = true;
}

	if (disabled) {
		
		if(teksti) teksti.text = "NO ADS AVAILABLE AT THE MOMENT.";
		
		if(rendi)	rendi.enabled = true; 
	} else {
		if(rendi)	rendi.enabled = true; 
		}

}
}
