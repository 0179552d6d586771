/*
 * Forwards left clicks on Button-tagged colliders to their Click method. Clicks are ignored while
 * Score.lukko is set or this camera is disabled.
 */
using UnityEngine;

public class clickButtonsTitle : MonoBehaviour {
	public Camera cam;
	 
	public virtual void Start () {
		// This always uses the camera on this object, even if one was assigned in the inspector.
		cam = (Camera)gameObject.GetComponent(typeof(Camera));
	}
	public virtual void Update () {
		 if (Score.lukko) return;// Events locked when true
		if (!cam.enabled) return;
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit)) {
				if (hit.collider.tag == "Button") {
						// DontRequireReceiver lets Button-tagged objects without a Click method be
						// hit without an error.
						hit.collider.gameObject.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
					 
				}
			}
		}
	}
}
