/*
 * Sends a NavMeshAgent from a start point to an end point. Once the agent is within one unit of
 * the destination, the object is teleported back to the start, so SetRoute must be called first.
 */
using UnityEngine;

[System.Serializable]
public class looper : MonoBehaviour
{ // full car routines from one point to another
	public NavMeshAgent navMeshComponent;
	public Transform startTarget;
	public Transform endTarget;
	public civilianAInavmesh carAI;

	public void SetRoute(Transform alku, Transform loppu) {
		startTarget = alku;
		endTarget = loppu;
		carAI.startpoint = alku;
		carAI.endpoint = loppu;
		navMeshComponent.destination = loppu.position;
		transform.LookAt(loppu);
	}
	public void Update() {
		if(navMeshComponent.remainingDistance < 1) TakaisinAlkuun();
	}
	public void TakaisinAlkuun() {
		transform.position = startTarget.position;
	}
}
