/*
 * A navmesh chaser whose target can be a looping list of waypoints instead of the player. Start
 * snapshots the pose, applies moveSpeed and holds respawning cars for a random minWait to maxWait
 * delay. TracePlayer then runs every 0.2 s and, with useWaypoints, first lets Way replace player
 * with the current waypoint. A crash goes to Bump, which retries PrepareRespawn until the start
 * spot is clear and then calls Respawn, or to Remove, which hides the car for good; the bump flag
 * guards both.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class carAInavmeshPoolWaypoints : MonoBehaviour
{
	public bool respawn = true;
	public float minWait = 0.1f;
	public float maxWait = 3.1f;
	public hylyt hylyt;
	private Vector3 startSpot;
	private Quaternion startRot;
	private Vector3 crashSpot;
	private Quaternion crashRotation;
	public tiltAI tilttaus;
	public NavMeshAgent navMeshComponent;
	public Transform player;
	private bool bump;
	private float tracingFrequency = 0.2f;
	public int moveSpeed = 16;
	public float curSpeed;
	private bool startSpotOpen;
	public bool useWaypoints;
	public Transform[] waypoints;
	private int currentWaypoint;
	public float closeDist = 2.0f;
	private Rigidbody rb;

	public IEnumerator Start ()
	{
		rb = GetComponent<Rigidbody>();
		startSpot = transform.position;
		startRot = transform.rotation;
		// No fallback exists here, so an object tagged Player must exist whenever player is
		// unassigned.
		if (!player)
			player = GameObject.FindWithTag("Player").transform;
		if(!navMeshComponent)
			navMeshComponent = (NavMeshAgent) gameObject.GetComponent(typeof(NavMeshAgent));
		navMeshComponent.speed = moveSpeed;
		InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
		Enemy.Calculate(1);
		if (respawn) {
			navMeshComponent.speed = 0;
			yield return new WaitForSeconds(Random.Range(minWait, maxWait));
			navMeshComponent.speed = moveSpeed;
		}
	}
	
	public void TracePlayer ()
	{
		// Way rewrites player before the destination is set, so with waypoints on, the agent heads
		// for the current waypoint and the player found in Start is overwritten.
		if (useWaypoints)
			Way ();
		if (navMeshComponent && navMeshComponent.enabled) {
			navMeshComponent.destination = player.position;
		}
	}
	
	public void Way ()
	{
		// Squared distances avoid a square root: with closeDist 2 a waypoint counts as reached
		// under 4, so one 1.5 units away (2.25) advances the index, and after the last entry it
		// wraps to 0.
		Vector3 dirToWaypoint = waypoints [currentWaypoint].position - transform.position;
		float dirMag = dirToWaypoint.sqrMagnitude;
		if (dirMag < (closeDist * closeDist))
			if (currentWaypoint < waypoints.Length - 1)
				currentWaypoint = currentWaypoint + 1;
			else
				currentWaypoint = 0;
		player = waypoints [currentWaypoint];
	}
	
	public void OnCollisionEnter (Collision collision)
	{
		print ("collided with " + collision.gameObject.name + "  " + collision.gameObject.tag);
		// Every contact except layer 8 or tag Score counts as a crash, including the player at any
		// time.
		if (collision.gameObject.layer != 8 && collision.gameObject.tag != "Score") {
			if (respawn) {
				Bump ();
			} else {
				Remove ();
			}
		}
	}
	 
	public void Update ()
	{
		if (bump) {
			rb.isKinematic = true;
			if (GetComponent<Collider>())
				GetComponent<Collider>().enabled = false;
		}

		if (Score.gameOver && navMeshComponent && navMeshComponent.speed > 0)
			navMeshComponent.speed -= Time.deltaTime * 10;
	}

	public void Bump ()
	{
		if (bump)
			return;
		bump = true;
		if (GetComponent<Collider>())
			GetComponent<Collider>().enabled = false;
		rb.isKinematic = true;
		
		Score.Add (1);
		Enemy.Calculate (-1);
		navMeshComponent.enabled = false;
		Vector3 velo = rb.velocity;
		velo.Normalize ();
		// With hylyt unset the crash still scores and respawns, just without the Uusi call.
		if(this.hylyt!=null)
		StartCoroutine(hylyt.Uusi (transform.position, transform.rotation, velo, KineticEnergy (rb)));
		PrepareRespawn ();
	}

	public void PrepareRespawn ()
	{
		transform.position = startSpot + Vector3.up * 10;
		// CheckSpot runs synchronously up to its yield, so startSpotOpen is current when tested
		// next.
		StartCoroutine(CheckSpot (startSpot, 3f));
		if (startSpotOpen)
			StartCoroutine(Respawn());
		else
			StartCoroutine(WaitUntilCourseClear ());
	}
	
	public IEnumerator WaitUntilCourseClear ()
	{
		yield return new WaitForSeconds (0.7f);
		PrepareRespawn ();
	}
	
	public IEnumerator CheckSpot (Vector3 location, float radius)
	{
		startSpotOpen = true;
		Collider[] objectsInRange = Physics.OverlapSphere (location, radius);
		int i = 0;
		while (i < objectsInRange.Length) {
			if (objectsInRange[i].gameObject.layer != 8 && objectsInRange[i].gameObject.tag != "Score" && !objectsInRange[i].isTrigger)
				startSpotOpen = false;
			i++;
		}
		yield return null;
	}

	public IEnumerator Respawn ()
	{
		// Restarts the waypoint loop from the first entry, matching the start pose restored below.
		currentWaypoint = 0;
		transform.position = startSpot;
		transform.rotation = startRot;
		bump = false;
		navMeshComponent.enabled = true;
		navMeshComponent.ResetPath ();
		navMeshComponent.speed = 0;
		if (GetComponent<Collider>())
			GetComponent<Collider>().enabled = true;
		rb.isKinematic = false;
		yield return new WaitForSeconds (Random.Range (0.1f, 1.1f));
		// Speed returns to moveSpeed after a random 0.1 to 1.1 s hold at zero.
		navMeshComponent.speed = moveSpeed;
	}
	
	public void Remove ()
	{
		if (bump)
			return;
		bump = true;
		if (GetComponent<Collider>())
			GetComponent<Collider>().enabled = false;
		if (GetComponent<Renderer>())
			GetComponent<Renderer>().enabled = false;
		if (rb) {
			rb.useGravity = false;
			rb.isKinematic = true;
		}
		if (!PlayerPrefs.HasKey("OfficerDown"))
			PlayerPrefs.SetInt ("OfficerDown",1);
		
		Score.Add (1);
		Enemy.Calculate (-1);
		navMeshComponent.enabled = false;
		Vector3 velo = rb.velocity;
		velo.Normalize ();
				if(this.hylyt!=null)
		StartCoroutine(hylyt.Uusi (transform.position, transform.rotation, velo, KineticEnergy (rb)));
		// No respawn follows, so the hidden car stays parked here with bump set.
		transform.position = new Vector3 (2999, 0, 0);
	}
		
	public float KineticEnergy (Rigidbody rb)
	{ 
		return 0.5f * rb.mass * Mathf.Pow (rb.velocity.magnitude, 2);
	}
}
