/*
 * Ensures RecordName exists by copying PlayerName or using a default, then writes the preferences
 * to disk.
 */
using UnityEngine;

public class nameCheck : MonoBehaviour {
	
	void Awake() {
		if (!PlayerPrefs.HasKey("RecordName")) {
			if (PlayerPrefs.HasKey("PlayerName"))
				PlayerPrefs.SetString("RecordName", PlayerPrefs.GetString("PlayerName"));
			else
				PlayerPrefs.SetString("RecordName", "Player name");
			}
		PlayerPrefs.Save();
	}
}
