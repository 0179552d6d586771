/*
 * Resets the shared clocks at start, then adds each frame's time to Score.time until game over,
 * and also to Score.lapTime in the desert scene.
 */
using UnityEngine;

[System.Serializable]
public class timer : MonoBehaviour
{
    public bool disableIfPaused;

	public void Start(){
		Score.time = 0;
        Score.lapTime = 0;
	}
	
	public void Update(){

        if (disableIfPaused && core.isPaused) return;

        if (!Score.gameOver)
        {
			// Unscaled time keeps the clock running even when Time.timeScale is 0.
			Score.time += Time.unscaledDeltaTime;
		    if (Application.loadedLevelName == "desert") Score.lapTime += Time.unscaledDeltaTime;
        }
	}
}
