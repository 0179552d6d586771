/*
 * Mirrors the paused click script: a left click is forwarded to Button-tagged colliders only while
 * core.isPaused is false.
 */
using UnityEngine;
 
public class clickButtonsUnpaused : MonoBehaviour {
 	public Camera cam;
 	public virtual void Start () {
		if (!cam) cam = (Camera)gameObject.GetComponent(typeof(Camera));
 	}
	public virtual void Update () {
		if (core.isPaused) return;
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit)) {
				if (hit.collider.tag == "Button") {
					hit.collider.gameObject.SendMessage("Click", 0);
				}
			}
		}
	}
}
