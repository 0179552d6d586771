/*
 * Shows Score.score on this object's TextMesh every frame; when disableIfPaused is set and
 * core.isPaused is true, the last shown value stays.
 */
using UnityEngine;

public class scoreText : MonoBehaviour {
	public TextMesh tm;
	public bool disableIfPaused = false;
	
	public void Start () {
		tm = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
	}
	
	public void Update() {
		if (disableIfPaused && core.isPaused) return;
		tm.text = string.Empty + Score.score;
	}
}
