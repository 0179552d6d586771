/*
 * Drives a truck with physics force along its facing while turning it toward a target, which can
 * step through a looping list of waypoints. Start caches the Rigidbody and agent and schedules
 * Tracekohde every 0.2 seconds. Update keeps pushing forward and slows the agent once the game is
 * over.
 */
using UnityEngine;

public class monstertruckWaypoints1 : MonoBehaviour {

	public NavMeshAgent navMeshComponent;
	public Transform kohde;
	private bool bump;
	
	private float tracingFrequency = 0.2f;
	
	public int moveSpeed = 16;
	
	public bool useWaypoints;
	public Transform[] waypoints;
        private int currentWaypoint = 0;
        
        public float closeDist = 2;
        
        private Rigidbody rb;
	
	void Start () {
    rb= GetComponent<Rigidbody>();
    	if(!navMeshComponent)
			navMeshComponent = gameObject.GetComponent(typeof (NavMeshAgent)) as NavMeshAgent;
       		 navMeshComponent.speed = moveSpeed;
		
    	// The first call comes 0.2 seconds after Start, so kohde must already be set by then
    	// unless useWaypoints is on.
    	InvokeRepeating("Tracekohde", tracingFrequency, tracingFrequency);
	}
	
	void Tracekohde () {
        if(useWaypoints) Way ();
	        // Time.deltaTime is the current frame's step, so each 0.2-second call turns only part
	        // of the way toward the target.
	        Quaternion rotation = Quaternion.LookRotation (kohde.position - transform.position);
                transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 6);
	}
	
	void Way () {
		Vector3 w = waypoints[currentWaypoint].position - transform.position;
		// Squared distances avoid a square root. With closeDist 2, a waypoint counts as reached
		// inside 4 squared units, which is 2 units.
		float dist = w.sqrMagnitude;
		if(dist < closeDist * closeDist) {
                // After the last waypoint the index wraps to 0, so the route loops.
                if(currentWaypoint < waypoints.Length-1)
                    currentWaypoint += 1;
                else
                    currentWaypoint = 0;
		}
		kohde = waypoints[currentWaypoint];
	}
	
		void Update () {
	    // The force is applied every frame with no limit, so speed depends on the Rigidbody's drag
	    // and mass.
	    rb.AddForce(transform.forward * moveSpeed);
		
		// After game over the agent loses 10 speed per second until it reaches zero or less.
		if(Score.gameOver && navMeshComponent && navMeshComponent.speed > 0) {
			navMeshComponent.speed -= Time.deltaTime * 10;
		}
		
	}
}
