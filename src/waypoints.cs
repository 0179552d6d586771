/*
 * Advances a looping waypoint index when this object comes within 0.15 units of the current
 * waypoint. The object itself is not moved.
 */
using UnityEngine;
[System.Serializable]
public class waypoints : MonoBehaviour {
public Transform[] ro;
private int currentWaypoint = 0;

public void Update(){
float dis = Vector3.Distance(transform.position, ro[currentWaypoint].position);
 if (dis <= 0.15f){
      // After the last waypoint the index wraps back to 0.
      if (currentWaypoint < ro.Length - 1)
        currentWaypoint += 1;
      else
        currentWaypoint = 0;
    }
}
}
