/*
 * Pushes a rigidbody forward at moveSpeed every frame while LateUpdate turns it toward kohde. When
 * useWaypoints is set, Way runs every 0.2 seconds. It moves kohde to the next waypoint, wrapping
 * at the end, once the object is within closeDist.
 */
using UnityEngine;

[System.Serializable]
public class monstertruckWaypoints : MonoBehaviour
{
	public Transform kohde; //assign as target for AI
	private bool bump; //check if flat car
	private float tracingFrequency = 0.2f;
	public int moveSpeed = 16;
	public bool useWaypoints;
	public Transform[] waypoints;
	private int currentWaypoint;
	public float closeDist = 2;
	private Rigidbody rb;
	public float turnSpeed = 3;

	public void Start() {
		rb = GetComponent<Rigidbody>();
		InvokeRepeating("Tracekohde",tracingFrequency,tracingFrequency);
	}
	public void Tracekohde () {
		// slow down on game end
		if(Score.gameOver==true && moveSpeed > 0) moveSpeed = (int)(moveSpeed-Time.deltaTime);
		if(useWaypoints==true) Way();
	}

	public void LateUpdate() {
		Quaternion lookRot = Quaternion.LookRotation(kohde.position - transform.position, Vector3.up);
		lookRot.x = 0;
		lookRot.z = 0;
		transform.rotation = Quaternion.Slerp(transform.rotation, lookRot, Time.deltaTime * turnSpeed);		
	}
	public void Way() {
		float dist = (waypoints[currentWaypoint].position - transform.position).sqrMagnitude;
		if( dist < closeDist*closeDist)
		{ //don't need square roots in sqrmags here!
			if(currentWaypoint >= waypoints.Length-1) currentWaypoint=0;
			else currentWaypoint++;
		}
		// kohde is reassigned on every call, so LateUpdate always steers toward the current
		// waypoint.
		kohde = waypoints[currentWaypoint];
	}
	public void Update() {
		// going here
		rb.velocity = transform.forward * moveSpeed;
	}
}
