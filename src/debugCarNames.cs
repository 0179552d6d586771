/*
 * Shows the stored CurrentSelection name and CurrentPrice in a top-left label on every GUI pass.
 * Missing keys show as empty and 0.
 */
using UnityEngine;
using System.Collections;[System.Serializable]
public class debugCarNames : MonoBehaviour {
	
		public void OnGUI() {
				GUI.Label(new Rect(10, 10, 200, 140), "Car: " + PlayerPrefs.GetString("CurrentSelection") + "\nPrice: " +PlayerPrefs.GetInt("CurrentPrice"));
		
		}
}
