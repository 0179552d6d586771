/*
 * Destroys its game object twenty seconds after Start begins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroySoon : MonoBehaviour{
	
	public virtual IEnumerator Start (){
		yield return new WaitForSeconds(20);
		Destroy(gameObject);
	}
}
