/*
 * Waits delay seconds and spawns the optional explosion prefab unrotated at this position, then
 * destroys the object 0.05 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyDelay : MonoBehaviour{
	
	public float delay = 3;
	public Transform explosionPrefab;
	
	public virtual IEnumerator Start (){
		yield return new WaitForSeconds(delay);
		
		if ( explosionPrefab )
			Instantiate(explosionPrefab,transform.position,Quaternion.Euler(0,0,0));
		
		yield return new WaitForSeconds(0.05f);
		
		Destroy(gameObject);
	}


}
