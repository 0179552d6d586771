/*
 * Keeps the object visible and clickable until Score.gameOver is set, then hides it; this script
 * never shows it again.
 */
using UnityEngine;
 
public class gameOverHide : MonoBehaviour {
 	public virtual void Start () {
 		if (GetComponent<Collider>()) GetComponent<Collider>().enabled = true;
		gameObject.GetComponent<Renderer>().enabled = true;
	}
	// Update is called once per frame
	public virtual void Update () {
		if (!Score.gameOver) return;
		
 		if (GetComponent<Collider>()) GetComponent<Collider>().enabled = false;
		gameObject.GetComponent<Renderer>().enabled = false;
    }
}
