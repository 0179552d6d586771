/*
 * Applies the saved SFXVolume preference to the global listener volume at start.
 */
using UnityEngine;

[System.Serializable]
public class volume : MonoBehaviour {

// Use this for initialization
public void Start () {
// A missing key reads as 0, which mutes all audio.
AudioListener.volume = PlayerPrefs.GetFloat("SFXVolume");
}

public void Update () {

}
}
