/*
 * Stops the NavMeshAgent from moving or rotating the transform, and uses the object's own agent
 * when none is assigned.
 */
using UnityEngine;

[System.Serializable]
public class disableNavmesh : MonoBehaviour{
	
	public NavMeshAgent navMeshComponent;
	
	public virtual void Start (){
		if ( !navMeshComponent )
			navMeshComponent = gameObject.GetComponent("NavMeshAgent") as NavMeshAgent;
		
		navMeshComponent.updatePosition = false;
		navMeshComponent.updateRotation = false;
	}
}
