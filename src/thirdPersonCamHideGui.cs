/*
 * Hides this object's collider and renderer whenever the ThirdPersonMode key exists in
 * PlayerPrefs, whatever its value, and shows them otherwise.
 */
using UnityEngine;
 
public class thirdPersonCamHideGui : MonoBehaviour {
	private Collider colli;
	private Renderer rendi;
 
	// Use this for initialization
	public virtual void Start () {
		if (gameObject.GetComponent<Collider>()) colli = gameObject.GetComponent<Collider>();
		if (gameObject.GetComponent<Renderer>()) rendi = gameObject.GetComponent<Renderer>();
		// Start hides the object immediately so it is not visible for the first frame. Update then
		// keeps the state in step with the key every frame.
		if (!PlayerPrefs.HasKey("ThirdPersonMode")) return;
		if (colli) colli.enabled = false;
		if (rendi) rendi.enabled = false;
 	}
 	public virtual void Update () {
 		if (PlayerPrefs.HasKey("ThirdPersonMode")) {
			if (colli) colli.enabled = false;
			if (rendi) rendi.enabled = false;
		} else {
			if (colli) colli.enabled = true;
			if (rendi) rendi.enabled = true;
   		}
  	}
}
