/*
 * Adds value to Score.score whenever this component gets disabled or destroyed.
 */
using UnityEngine;

public class scoreAdd : MonoBehaviour {

	public int value = 1;
	
	public void OnDisable() {
		Score.Add(value);
	}
}
