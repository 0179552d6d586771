/*
 * Moves this object under the GUI camera for the game-over screen or under the pause camera when
 * paused. It is hidden in all other cases.
 */
using UnityEngine;
 
public class gameOverPauseGUI : MonoBehaviour {
 	public Camera pauseCAM;
 	public Camera guiCAM;
 	
 	public virtual void Start () {
 		// The cameras are looked up by name when not assigned, so objects with these names must
 		// exist.
 		if (!pauseCAM) pauseCAM = GameObject.Find("Camera_PAUSE").GetComponent<Camera>();
 		if (!guiCAM) guiCAM = GameObject.Find("Camera_GUI").GetComponent<Camera>();
 		gameObject.GetComponent<Renderer>().enabled = false;
	}
	// Update is called once per frame
	public virtual void Update () {
		// Restart is checked first, so the game-over placement wins when the game is also paused.
		if (Score.restart) GameOverGUI();
		else if (core.isPaused && !Score.restart) PauseGUI();
		else gameObject.GetComponent<Renderer>().enabled = false;
	}
	 
 	public virtual void GameOverGUI () {
 
	  		// Assigning parent keeps the world position. Local x and z therefore come from the old
	  		// placement, and only y is zeroed.
	  		transform.parent=guiCAM.transform;
			Vector3 localV3 = transform.localPosition;
			localV3.y = 0;
			transform.localPosition = localV3;
	 		// The layer is switched to match the camera that now holds the object: 9 here and 10
	 		// for pause.
	 		gameObject.layer=9;
			gameObject.GetComponent<Renderer>().enabled = true;
 	}
 	
 	public virtual void PauseGUI () {
	  			transform.parent=pauseCAM.transform;
			Vector3 localV3 = transform.localPosition;
			localV3.y = 0;
			transform.localPosition = localV3;
	 		 gameObject.layer=10;
	 
			gameObject.GetComponent<Renderer>().enabled = true;
	}
}
