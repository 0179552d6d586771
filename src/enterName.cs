/*
 * Shows an editable name field on the right half of the screen. It reads and writes PlayerPrefs on
 * every GUI pass, so edits persist at once, and input is capped at 12 characters.
 */
using UnityEngine;

[System.Serializable]
public class enterName : MonoBehaviour{
	
	public int buttonWidth = 120;
	public int buttonHeight = 100;
	public int margin = 10;

	public GUISkin customGUI;
	public string playerName;

	public virtual void Start (){
		if ( !PlayerPrefs.HasKey("PlayerName") )
			PlayerPrefs.SetString("PlayerName","Player Name");
	}
	
	
	public virtual void OnGUI (){
		GUI.skin = customGUI;
		playerName = PlayerPrefs.GetString("PlayerName");
		playerName = GUI.TextField( new Rect(Screen.width/2,0,Screen.width/2,buttonHeight),
			playerName, 12);
		PlayerPrefs.SetString("PlayerName",playerName);
	}
}
