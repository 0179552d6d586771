/*
 * Shows a labelled name field sized from the screen, normalises what the player types and writes
 * it straight back to PlayerPrefs on every GUI pass.
 */
using UnityEngine;

[System.Serializable]
public class enterNamePrompt : MonoBehaviour{
	
	public int buttonWidth = 120;
	public int buttonHeight = 100;
	public int margin = 10;

	public GUISkin GUISmall;
	public GUISkin GUIMedium;
	public GUISkin GUILarge;
	
	private GUISkin myGUI;
	
	public string playerName;
	public string password;
	public int minScreenWidth = 800;
	public int minScreenHeight = 480;

	public virtual void Start (){
		
		myGUI = GUISmall;
		buttonWidth = (int)( Screen.width * 0.75f );
		// Screens of at least 800x480 get height-based spacing and may use larger skins; e.g.
		// 1024x768 gives margin 51, button height 115 and the medium skin.
		if ( Screen.width >= minScreenWidth && Screen.height >= minScreenHeight )
		{
			margin = (int)( 0.067f * Screen.height );
			buttonHeight = (int)( 0.15f * Screen.height );
			if ( Screen.width >= 1024 && Screen.height >= 768 )
				myGUI = GUIMedium;
			if ( Screen.width >= 2048 && Screen.height >= 1536 )
				myGUI = GUILarge;
		}
		if ( !PlayerPrefs.HasKey("PlayerName") )
			PlayerPrefs.SetString("PlayerName","Player name");
	}
	
	public virtual void OnGUI (){
		GUI.skin = myGUI;
		GUI.Label(new Rect(Screen.width/2-buttonWidth/2,0,buttonWidth,margin), "Enter name:");
		playerName = PlayerPrefs.GetString("PlayerName");
		playerName = GUI.TextField( new Rect(Screen.width/2-buttonWidth/2,margin,buttonWidth,buttonHeight),
			playerName, 12);
		// Uppercases the name and folds the three listed accented letters to A or O, then replaces
		// anything other than A-Z, digits, underscore or space with an underscore; e.g. "äb-1"
		// becomes "AB_1".
		playerName = playerName.ToUpper();
		playerName = playerName.Replace("Ä","A");
		playerName = playerName.Replace("Ö","O");
		playerName = playerName.Replace("Å","A");
		playerName = System.Text.RegularExpressions.Regex.Replace(playerName, "[^A-Z0-9_ ]", "_");
		PlayerPrefs.SetString("PlayerName",playerName);
	}
}
