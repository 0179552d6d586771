/*
 * Shows the stored Score value once at start, with 0 used when the key is absent.
 */
using UnityEngine;
 
public class hiscore : MonoBehaviour {
 	public TextMesh teksti;
	// Use this for initialization
	public virtual void Start () {
 		teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		teksti.text = "HI-SCORE: " + PlayerPrefs.GetInt("Score");
	}
}
