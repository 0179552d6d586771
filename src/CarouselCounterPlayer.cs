/*
 * Resets the shared lap and checkpoint counters and the Score lap values when the scene starts. It
 * then colours each waypoint renderer red and the first one green.
 */
using UnityEngine;

public class carouselCounterPlayer : MonoBehaviour {
	public Transform[] waypoints;
	public int currentWaypoint;
	public int lap;
	float closeDist=8; // radius where the waypoint is counted as checked when car passes
	public static int currentCheckpoint;
	public static int currentLap=-1;
	public void Start()
	{
		currentCheckpoint=0;currentLap=-1;
		Score.lapTime=0;
		lap=0;Score.lapCount=0;
		// Returning here before reading waypoints[0] means an empty array only resets the
		// counters.
		if(waypoints.Length <1) return;
		foreach(Transform ua in waypoints)if(ua.GetComponent<Renderer>())ua.GetComponent<Renderer>().material.color=Color.red;
		if(waypoints[0].GetComponent<Renderer>())waypoints[0].GetComponent<Renderer>().material.color=Color.green;
	}
}
