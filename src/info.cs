/*
 * Draws the screen resolution, device model, processor type and core count as top-left debug
 * labels on every GUI pass.
 */
using UnityEngine;

[System.Serializable]
public class info : MonoBehaviour
{
	public void OnGUI() // use this for debugging / info
	{
		GUI.Label(new Rect( 5, 5, Screen.width, 50), "PAKO test version 1310 @ "+Screen.width+"x"+Screen.height);
		GUI.Label(new Rect( 5, 25, Screen.width, 50),
			"" + SystemInfo.deviceModel +
			"\n" + SystemInfo.processorType +
			", " + SystemInfo.processorCount);
	}
}
