/*
 * Shows the saved RecordName on a TextMesh and refreshes it every frame.
 */
using UnityEngine;

public class myNameIs : MonoBehaviour {
	
	public TextMesh teksti;

	// Use this for initialization
	void Start () {
		if(!teksti)
			teksti = gameObject.GetComponent(typeof (TextMesh)) as TextMesh;
		if (!PlayerPrefs.HasKey("RecordName")) {
			// An empty name is seeded so Update has a key to read.
			PlayerPrefs.SetString("RecordName", "");
		}
	}
	
	// Update is called once per frame
     void Update () {
		if (!PlayerPrefs.HasKey("RecordName")) {
				return;
		}
		// Reading every frame picks up a name saved later without any extra call.
		teksti.text = PlayerPrefs.GetString("RecordName") + "";
	}
}
