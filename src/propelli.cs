/*
 * Spins this object about its local forward axis at 300 degrees per second while a game is
 * running.
 */
using System;
using UnityEngine;

[Serializable]
public class propelli : UnityEngine.MonoBehaviour
{
	public virtual void Update()
	{
		if (Score.gameOver || !Score.gameStarted) { return; }
		transform.Rotate((UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * 300));
	}
}
