/*
 * Shows the car tuning values stored in PlayerPrefs as a label in the top-left corner on every GUI
 * pass; any key that was never set reads as 0.
 */
using UnityEngine;

[System.Serializable]
public class debugCarVal : MonoBehaviour{

	public virtual void OnGUI (){
		GUI.Label(
			new Rect(10,20,200,140), 
			"Speed: " + PlayerPrefs.GetFloat("PSpeed")+
			"\nAcceleration: " + PlayerPrefs.GetFloat("PAcceleration") +
			"\nDeceleration: " + PlayerPrefs.GetFloat("PDeceleration") +
			"\nFriction: " + PlayerPrefs.GetFloat("Friction") +
			"\nSideFriction: " + PlayerPrefs.GetFloat("SideFriction") +
			"\nTurnSpeed: " + PlayerPrefs.GetFloat("Sensitivity") +
			"\nEnemySpeed: " + PlayerPrefs.GetFloat("ESpeed")
			);
	}

}
