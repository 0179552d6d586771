using UnityEngine;

[System.Serializable]
public class looper1 : MonoBehaviour
{ // full car routines from one point to another
	public NavMeshAgent navMeshComponent;
	public Transform startTarget;
	public Transform endTarget;
	public bool change;
	private float dist;

	public void Update() {
		if(change == false) {
			dist = (navMeshComponent.destination - transform.position).sqrMagnitude;
			if(dist < 25)
			{ // with large speed it tends to start circling, breaking here
				change = true;
			}
		}
		else
		{
			dist = (navMeshComponent.destination - transform.position).sqrMagnitude;
			if(dist < 25)
			{ // with large speed it tends to start circling, breaking here
				change = false;
			}
		}
		if(change) navMeshComponent.destination = startTarget.position;
		else navMeshComponent.destination = endTarget.position;
	}
}
