/*
 * Drives a NavMesh-agent enemy that chases the player and, on a crash, either resets to its start
 * pose or is taken out for good, depending on respawn. Start records the start pose, picks the
 * target and agent speed, then polls TracePlayer every 0.2 s to refresh the agent destination.
 * Collision callbacks and ManualCollision route to Bump (respawning) or Remove (permanent). Both
 * share the bump flag as a once-only guard, add one to Score and call Enemy.Calculate(-1) to
 * balance the +1 from Start. Bump then cycles PrepareRespawn, CheckSpot and WaitUntilCourseClear
 * until the start spot is free, and Respawn restores the agent.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class carAInavmeshPool : MonoBehaviour
{
	public bool respawn = true;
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
	private int moveSpeed = 12;
	public float curSpeed;
	private bool startSpotOpen;
	private Rigidbody rb;

	/// <summary>
	/// Runs as a coroutine so respawning cars can hold at speed 0 for a random 0.1 to 2.9 s,
	/// staggering their starts; the pose captured first is where Respawn returns the car.
	/// </summary>
	public IEnumerator Start ()
	{
		rb = GetComponent<Rigidbody>();
		startSpot = transform.position;
		startRot = transform.rotation;
		// Score.target is used only when no object is tagged Player.
		if (!player)
			if(GameObject.FindWithTag("Player")!=null)
				player = GameObject.FindWithTag("Player").transform;
			else if(Score.target != null)
				player = Score.target;
		if(!navMeshComponent)
			navMeshComponent = (NavMeshAgent) gameObject.GetComponent(typeof(NavMeshAgent));
		// ESpeed is written with 16 only when missing, so a stored value wins.
		if(!PlayerPrefs.HasKey("ESpeed"))	
			PlayerPrefs.SetFloat("ESpeed",16);
		navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
		InvokeRepeating("TracePlayer", tracingFrequency, tracingFrequency);
		Enemy.Calculate(1);
		if (respawn) {
			navMeshComponent.speed = 0;
			yield return new WaitForSeconds(Random.Range(0.1f, 2.9f));
			navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
		}
	}
	
	public void TracePlayer ()
	{
		// Respawning cars wait for Score.gameStarted, while non-respawning ones chase at once.
		if (!Score.gameStarted && respawn)
			return;
		if(!player)
			player = Score.target;
		// The agent is disabled while bumped, so no destination is set until Respawn re-enables
		// it.
		if (navMeshComponent && navMeshComponent.enabled) {
			navMeshComponent.destination = player.position;
		}
	}

	public void ManualCollision ()
	{
		if (respawn) {
			Bump ();
		} else {
			Remove ();
		}
	}
	
	public void OnCollisionEnter (Collision collision)
	{
		// Contacts on layers 8 and 14 or tagged Score never count, and neither does the player
		// before the game starts.
		if (collision.gameObject.layer != 8 && collision.gameObject.layer != 14 && collision.gameObject.tag != "Score") {
			if (collision.gameObject.tag == "Player" && !Score.gameStarted)
				return;
			if (respawn) {
				Bump ();
			} else {
				Remove ();
			}
		}
	}
	 
	public void Update ()
	{
		// Reapplied every frame while bumped, so the car stays frozen and non-colliding until
		// Respawn clears bump.
		if (bump) {
			rb.isKinematic = true;
			if (GetComponent<Collider>())
				GetComponent<Collider>().enabled = false;
		}

		// Slows the agent by 10 units per second after game over; from 16 it stops after about 1.6
		// s, and the test ends the decay once speed is zero or below.
		if (Score.gameOver && navMeshComponent && navMeshComponent.speed > 0)
			navMeshComponent.speed -= Time.deltaTime * 10;
	}
	
	private int collisionTimer = 0;

	/// <summary>
	/// OnCollisionStay fires each physics step for each touching collider, so the count is shared
	/// across all contacts off layer 8, and the 51st call counts as a crash.
	/// </summary>
	public void OnCollisionStay (Collision collisionInfo)
	{
		if (collisionInfo.gameObject.layer != 8) {
			collisionTimer++;

			if (collisionTimer > 50)
				if (respawn)
					Bump ();
				else
					Remove ();
		}
	}

	public void OnCollisionExit (Collision collisionInfo)
	{
		// Leaving any such collider clears the whole count, even if others still touch.
		if (collisionInfo.gameObject.layer != 8)
			collisionTimer = 0;
	}
	
	public void Bump ()
	{
		if (bump)
			return;
		bump = true;
		if (GetComponent<Collider>())
			GetComponent<Collider>().enabled = false;
		collisionTimer = 0;
		rb.isKinematic = true;
		// The key persists in PlayerPrefs, so the achievement message is sent only once per
		// device.
		if(!PlayerPrefs.HasKey("OfficerDownFixed"))
		{
			PlayerPrefs.SetInt("OfficerDownFixed",1);
			gameObject.SendMessage ("SubmitAchievement", "achievement_officer_down", SendMessageOptions.DontRequireReceiver);
		}
		Score.Add (1);
		Enemy.Calculate (-1);
		navMeshComponent.enabled = false;
		Vector3 velo = rb.velocity;
		velo.Normalize ();
		StartCoroutine(hylyt.Uusi (transform.position, transform.rotation, velo, KineticEnergy (rb)));
		PrepareRespawn ();
	}

	public void PrepareRespawn ()
	{
		transform.position = startSpot + Vector3.up * 10;
		// StartCoroutine runs CheckSpot up to its first yield before returning, so startSpotOpen
		// is already set for the test below.
		StartCoroutine(CheckSpot (startSpot, 3f));
		// When blocked, WaitUntilCourseClear calls back here every 0.7 s while the car waits 10
		// units above the spot.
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
		// The spot is open unless a non-trigger collider off layer 8 and not tagged Score overlaps
		// the sphere; an empty overlap keeps it open.
		startSpotOpen = true;
		Collider[] objectsInRange = Physics.OverlapSphere (location, radius);
		for (int i=0; i<objectsInRange.Length; i++) {
			if (objectsInRange[i].gameObject.layer != 8 && objectsInRange[i].gameObject.tag != "Score" && !objectsInRange[i].isTrigger)
				startSpotOpen = false;
		}
		yield return null;
	}

	public IEnumerator Respawn ()
	{
		transform.position = startSpot;
		transform.rotation = startRot;
		bump = false;
		navMeshComponent.enabled = true;
		// ResetPath drops the pre-crash route, and TracePlayer sets a new destination on its next
		// tick.
		navMeshComponent.ResetPath ();
		navMeshComponent.speed = 0;
		if (GetComponent<Collider>())
			GetComponent<Collider>().enabled = true;
		rb.isKinematic = false;
		yield return new WaitForSeconds (Random.Range (0.1f, 1.1f));
		navMeshComponent.speed = PlayerPrefs.GetFloat("ESpeed");
	}
	
	public void Remove ()
	{
		// Nothing restarts the car after Remove, so bump stays true and later collisions return
		// here at once.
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
		StartCoroutine(hylyt.Uusi (transform.position, transform.rotation, velo, KineticEnergy (rb)));
		transform.position = new Vector3 (2999, 0, 0);
	}
		
	/// <summary>
	/// Computes 0.5 × m × v²; mass 1000 at 10 units per second gives 0.5 × 1000 × 100 = 50000.
	/// </summary>
	public float KineticEnergy (Rigidbody rb)
	{ 
		return 0.5f * rb.mass * Mathf.Pow (rb.velocity.magnitude, 2);
	}
}
