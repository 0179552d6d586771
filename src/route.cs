/*
 * Hands a start and end transform to the looper and the car AI, turns the object to face the end,
 * and sends its NavMeshAgent there.
 */
using System;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class route : MonoBehaviour
{
	public looper looper;
	public civilianAInavmesh carAI;
	public NavMeshAgent navMeshComponent;
	
	public virtual void  Route ( Transform alku , Transform loppu  ){
		looper.startTarget = alku;
		looper.endTarget = loppu;
		carAI.startpoint = alku;
		carAI.endpoint = loppu;
		transform.LookAt(loppu);
		navMeshComponent.destination = loppu.position;
	}
}
