/*
 * Resets scores on Start, then subtracts one point every delay seconds, with no floor at zero.
 */
using UnityEngine;

public class scoreReset : MonoBehaviour {
	public float delay = 10;
	public void Start () {
		Score.Reset();
		InvokeRepeating("ScoreBurn", delay, delay);
	}
	
	public void ScoreBurn() {
		Score.Minus(1); 
	}
}
