/*
 * Drives one civilian car toward endpoint. With a NavMeshAgent the agent is sent there; without
 * one the car turns and moves straight to it at nopeus. spawnerCivilian hands a new car its
 * target with SetTarget, which counts it in Civilian.count; such a car has no startpoint and is
 * destroyed when it arrives, and OnDestroy takes it off the count. A car given a startpoint (the
 * route and looper cars) is left to its looper, which sends it back to startpoint.
 * civilianAInavmesh, the name route and looper use, is this same class.
 */
global using civilianAInavmesh = civilianAI;

using UnityEngine;

[System.Serializable]
public class civilianAI : MonoBehaviour {

	public NavMeshAgent navMeshComponent;
	public Transform startpoint; // where a looping car starts again
	public Transform endpoint; // where the car drives
	public float nopeus = 8; // speed without a NavMeshAgent
	public float arriveDistance = 5; // roomy: a fast agent tends to circle its target (see looper1)
	private bool counted = false;

	public virtual void Awake () {
		if (!navMeshComponent) navMeshComponent = GetComponent<NavMeshAgent>();
	}

	public virtual void Start () {
		if (!navMeshComponent) navMeshComponent = GetComponent<NavMeshAgent>();
		if (endpoint && navMeshComponent) navMeshComponent.destination = endpoint.position;
	}

	public virtual void SetTarget (Transform target) {
		endpoint = target;
		if (!counted) {
			counted = true;
			Civilian.Calculate(1);
		}
		if (navMeshComponent) navMeshComponent.destination = endpoint.position;
	}

	public virtual void Update () {
		if (!endpoint) return;

		Vector3 suunta = endpoint.position - transform.position;
		suunta.y = 0; // distance and heading on the ground plane

		if (suunta.sqrMagnitude <= arriveDistance * arriveDistance) {
			Arrive();
			return;
		}

		if (!navMeshComponent) {
			transform.rotation = Quaternion.LookRotation(suunta);
			transform.position = transform.position + suunta.normalized * Mathf.Clamp(nopeus * Time.deltaTime, 0, suunta.magnitude);
		}
	}

	public virtual void Arrive () {
		if (!startpoint) Destroy(gameObject);
	}

	public virtual void OnDestroy () {
		if (counted) {
			counted = false;
			Civilian.Calculate(-1);
		}
	}
}
