/*
 * Overwrites the PlayerName and RecordName preferences with a fixed name every time this starts.
 */
using UnityEngine;
using System.Collections;[System.Serializable]
public class debugName : MonoBehaviour {

public void Start () {
PlayerPrefs.SetString ("PlayerName", "Sample Driver");
PlayerPrefs.SetString ("RecordName", "Sample Driver");
}

public void Update () {
	
}
}
