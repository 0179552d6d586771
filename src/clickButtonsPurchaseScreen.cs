/*
 * Sends Click to colliders tagged Button under the mouse, through this camera, while the purchase
 * screen is closed.
 */
using UnityEngine;

[System.Serializable]
public class clickButtonsPurchaseScreen : MonoBehaviour
{
	public Camera cam;
    
	public float delay;
    
	public void Start()
	{ cam = ((Camera)(gameObject.GetComponent(typeof(Camera))));}
	
	public void Update()
	{
		// While the purchase screen is open, the delay is held at 0.4, so presses in the first 0.4
		// s after it closes are ignored.
		if (Purchase.isPaused)
			delay = 0.4F;
		else if (!(delay <= 0))
			delay -= Time.deltaTime;
		else if (Input.GetMouseButton(0))
 			{
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit) && hit.collider.tag == "Button")
					hit.collider.gameObject.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
			}
	}
}
