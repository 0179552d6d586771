/*
 * On the Windows Phone 8 player, removes the collider and hides the renderer so the object can be
 * neither seen nor clicked.
 */
using UnityEngine;

public class hideVisibleWP8 : MonoBehaviour {
	public virtual void Awake () {
 		if (Application.platform==RuntimePlatform.WP8Player) {
 			if (GetComponent<Collider>()) Destroy(GetComponent<Collider>());
			gameObject.GetComponent<Renderer>().enabled = false;
 		}
 	}
}
