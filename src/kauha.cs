/*
 * Sends GotHit to myRoot when this collider touches an object tagged Untagged or Breakable; myRoot
 * needs no receiver for it.
 */
using UnityEngine;

[System.Serializable]
public class kauha : MonoBehaviour
{
	public GameObject myRoot;

	public void OnCollisionEnter(Collision collision) {
		if(myRoot == null) return;
		if(collision.gameObject.tag == "Untagged" || collision.gameObject.tag == "Breakable") myRoot.SendMessage("GotHit", SendMessageOptions.DontRequireReceiver);
	}
}
