/*
 * Enables this object's collider at start and switches it off on any frame where the game-over
 * flag is set.
 */
using System;
using UnityEngine;

[Serializable]
public class gameOverDestroy : UnityEngine.MonoBehaviour
{
	public UnityEngine.Collider colli;
	
	public virtual void Start()
	{
		{
			colli = GetComponent<UnityEngine.Collider>();
		}
		if ((null != colli)) { colli.enabled = true; }
	}
	
	public virtual void Update()
	{
		if (Score.gameOver && null != colli) { colli.enabled = false; }
	}
}
