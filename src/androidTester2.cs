/*
 * Draws three buttons across the top of the screen, and each one loads a different scene when it
 * is pressed.
 */
using UnityEngine;

[System.Serializable]
public class androidTester2 : MonoBehaviour{

	public virtual void OnGUI (){
		if ( GUI.Button( new Rect(10,10,Screen.width/4,40), "BM w boxes" ) )
			Application.LoadLevel("bareMinimum");
		// Centred: half the screen width minus half the quarter-width button.
		if ( GUI.Button( new Rect(Screen.width/2-Screen.width/8,10,Screen.width/4,40), "BM 20x20" ) )
			Application.LoadLevel("bareMinimum20x20");
		if ( GUI.Button( new Rect(Screen.width-Screen.width/4-10,10,Screen.width/4,40), "BM 10x10" ) )
			Application.LoadLevel("bareMinimum10x10");
	}
}
