/*
 * Applies the saved SFXVolume preference to the global listener volume at start.
 */
using UnityEngine;

[System.Serializable]
public class volume : MonoBehaviour {

// Use this for initialization
public void Start () {
// A missing key reads as full volume, the default the game saves.
AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume", 1);
}

public void Update () {

}
}
