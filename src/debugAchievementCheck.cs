/*
 * Debug overlay that shows the debugAchievements text and three centred buttons. Update polls
 * whether the preference at achievementID is positive, and the third button's caption shows the
 * result.
 */
using UnityEngine;
[System.Serializable]
public class debugAchievementCheck : MonoBehaviour
{
	public int  buttonWidth = 220;
	public int  buttonHeight = 40;
	public string  achievementID = "ACHIEVEMENT_ID_PLACEHOLDER";
	public bool  ostettu;

	public void Start ()
	{
	}
	
	public void Update ()
	{
		// A missing key reads as 0, so ostettu is false.
		if(PlayerPrefs.GetInt(achievementID) > 0) ostettu = true;else ostettu = false;
	}

	public void OnGUI() {
	
		GUI.Label(new Rect(10, 10, Screen.width, Screen.height), PlayerPrefs.GetString("debugAchievements"));
		
		// The buttons stack upward from the bottom with 10-pixel gaps. With a screen height of 800
		// and buttons 40 tall, their tops are at 650, 700 and 750.
		if (GUI.Button (new Rect (Screen.width/2-buttonWidth/2, Screen.height - 10-buttonHeight-10-buttonHeight-10-buttonHeight, buttonWidth, buttonHeight), "LOAD ACHIEVEMENTS")) {
	}

		 if (GUI.Button (new Rect (Screen.width / 2-buttonWidth/2, Screen.height - 10-buttonHeight-10-buttonHeight, buttonWidth, buttonHeight), "POST: " + achievementID)) { // Button 2
	}

		 if (GUI.Button (new Rect (Screen.width / 2-buttonWidth/2, Screen.height - 10-buttonHeight, buttonWidth, buttonHeight), "CHECK: " +achievementID +" is: " +ostettu)) { // Button 3
		}
	
	}
	
}
