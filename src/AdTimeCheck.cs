/*
 * At start, a FirstBoot key skips the ad roll once and is deleted; otherwise Score.AdTime may run.
 */
using System;
using UnityEngine;
[Serializable]
public class AdTimeCheck : MonoBehaviour {
	public virtual void Start() {
		if (PlayerPrefs.HasKey("FirstBoot")) {
			PlayerPrefs.DeleteKey("FirstBoot");
		} else {
			int vuoro = UnityEngine.Random.Range(0, 100);
			// Range(0, 100) yields 0 to 99, so 0 to 5 is 6 chances in 100.
			if (vuoro <= 5) {
				Score.AdTime();
			}
		}
	}
}
