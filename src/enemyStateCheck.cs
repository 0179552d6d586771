/*
 * Freezes a rigidbody enemy once it stops moving, and Bump wakes it again.
 */
using UnityEngine;

[System.Serializable]
public class enemyStateCheck : MonoBehaviour{

	private Vector3 prevPosition;
	private float enemyDeathTime;
	private float afterlifeTime = 1.6f;

	public bool saaLiikkua = true;
	
	private Rigidbody rb;
	
	public virtual void Start (){
		rb = GetComponent<Rigidbody>();
		enemyDeathTime = Time.time;
		prevPosition = transform.position;
		if ( rb )
			InvokeRepeating("EnemyStateCheck",0.02f,0.02f);
	}
	
	public virtual void EnemyStateCheck (){
		// Every 0.02 s: if the enemy moved less than 0.1 units since the last check (0.01 squared)
		// and 1.6 s have passed since Start, the body becomes kinematic.
		if ( saaLiikkua && (transform.position-prevPosition).sqrMagnitude < 0.01f && Time.time > enemyDeathTime + afterlifeTime )
		{
			rb.isKinematic = true;
			saaLiikkua = false;
		}
		prevPosition = transform.position;
	}
	
	public virtual void Bump (){
		if ( !saaLiikkua )
		{
			rb.isKinematic = false;
			saaLiikkua = true;
		}
	}
	
}
