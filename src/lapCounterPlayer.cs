/*
 * Gathers Checkpoint-tagged objects into a waypoint array ordered by each checkpoint's
 * porttinumero. Start then resets the lap state in Score and the statics, and colours every
 * waypoint red except the first, which is green.
 */
using UnityEngine;

[System.Serializable]
public class lapCounterPlayer : MonoBehaviour
{
	public Transform[] waypoints;
	public GameObject[] seekWaypoints;
	public int currentWaypoint;
	public int lap;
	private float closeDist = 8f;
	public static int currentCheckpoint;
	public static int currentLap = -1;

	public void Awake() {
		seekWaypoints = GameObject.FindGameObjectsWithTag("Checkpoint");
		waypoints = new Transform[seekWaypoints.Length];
		for(int i = 0; i < seekWaypoints.Length; i++) {
			if(seekWaypoints[i].GetComponent<checkpoint>() == null) return;
			int portNumber = seekWaypoints[i].GetComponent<checkpoint>().porttinumero;
			// porttinumero is used directly as the array index, so checkpoints must be numbered 0
			// to count-1 without gaps or repeats.
			waypoints[portNumber] = seekWaypoints[i].transform;
		}
	}
	public void Start() {
		currentCheckpoint = 0;
		currentLap = -1;
		Score.lapTime = 0;
		lap = 0;
		Score.lapCount = 0;
		foreach(Transform point in waypoints) point.GetComponent<Renderer>().material.color = Color.red;
		waypoints[0].GetComponent<Renderer>().material.color = Color.green;
	}
}
