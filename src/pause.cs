/*
 * Escape toggles pause by swapping which camera renders, setting Time.timeScale to 0 or 1 and
 * mirroring the state in core.isPaused. Awake forces the unpaused state, and all input is ignored
 * once Score.gameOver is set.
 */
using UnityEngine;

[System.Serializable]
public class pause : MonoBehaviour {

    public core core;
    public Camera pauseCam;
    public Camera guiCam;

    public void Awake() {
        UnPause();
    }

    public void Update() {
        if (Score.gameOver) return; // GameOver

        ChangeMusic();
        
        // The else makes each Escape press toggle only once. A plain second if would see the state
        // just changed and undo it.
        if (Input.GetKeyDown(KeyCode.Escape) && !core.isPaused) Pause();
        else if (Input.GetKeyDown(KeyCode.Escape) && core.isPaused) UnPause();
    }

    public void ChangeMusic() {
        int trackNum = PlayerPrefs.GetInt("TrackNum"); // currently playing music track

        if (Input.GetKeyDown(KeyCode.Keypad0) && core.isPaused) {
            GameObject audio = GameObject.FindWithTag("Audio");
            // The incremented number is only sent, never saved, so a stored TrackNum of 2 sends 3
            // on every press.
            trackNum++;
            if (audio != null) audio.SendMessage("PlayTrack", trackNum);
        }
    }

    
    public void Pause() {
        guiCam.enabled = false;
        pauseCam.enabled = true;
        // Update still runs at timeScale 0, which is what lets Escape unpause.
        Time.timeScale = 0;
        core.isPaused = true;
    }

    public void UnPause() {
        pauseCam.enabled = false;
        guiCam.enabled = true;
        Time.timeScale = 1;
        core.isPaused = false;
    }
}
