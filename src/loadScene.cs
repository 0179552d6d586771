/*
 * Start runs as a coroutine, waits delay seconds, then loads the scene named whereTo.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadScene : MonoBehaviour
{
	public string whereTo = "title";
	public float delay = 1.6f; // for screenshot and GUI texts
	public IEnumerator Start() {
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(whereTo);
	}
}
