/*
 * On trigger contact with an Enemy, Breakable or Explodable object, sends it ManualCollision, then
 * retags it Score and moves it to layer 11.
 */
using System;

[Serializable]
public class puskuri : UnityEngine.MonoBehaviour
{
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if ((((other.gameObject.tag == "Enemy") || (other.gameObject.tag == "Breakable")) || (other.gameObject.tag == "Explodable")))
		{
			UnityEngine.Debug.Log("puskuri activated");
			other.gameObject.SendMessage("ManualCollision", UnityEngine.SendMessageOptions.DontRequireReceiver);
			other.gameObject.tag = "Score";
			other.gameObject.layer = 11;
		}
	}
}
