/*
 * Destroys this object when the player hits it, or when an enemy hits it with a relative speed
 * above 0.05, adding value to Score and spawning the optional explosion.
 */
using UnityEngine;

[System.Serializable]
public class explodeBuilding : MonoBehaviour{

	public GameObject exploPrefab;
	public int value = 1;
	
	public virtual void Explode (){
		Score.Add(value);
		if ( exploPrefab )
			Instantiate( exploPrefab, transform.position, transform.rotation );
		Destroy( transform.gameObject );
	}
	
	public virtual void OnCollisionEnter (Collision collision){
		if ( collision.gameObject.tag == "Player" ||
			( collision.gameObject.tag == "Enemy" && collision.relativeVelocity.magnitude > 0.05f) )
		Explode();
	}
}
