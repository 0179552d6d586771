/*
 * Draws a Connect button that sends the ConnectToPlayService message to this object's components,
 * and logs the connected and disconnected callbacks.
 */
using System;
using UnityEngine;
[Serializable]
public class JSUseExample : MonoBehaviour {
	public virtual void OnGUI() {
		if (GUI.Button(new Rect(10, 70, 200, 70), "Connect")) {
			gameObject.SendMessage("ConnectToPlayService");
		}
	}
	public virtual void PlayerConnectd() {
		Debug.Log("Player Connected Event received");
	}
	public virtual void PlayerDisconected() {
		Debug.Log("Player Disconected Event received");
	}
}
