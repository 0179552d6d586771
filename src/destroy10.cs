/*
 * Destroys its game object ten seconds after Start runs.
 */
using UnityEngine;

[System.Serializable]
public class destroy10 : MonoBehaviour{
	
	public virtual void Start (){
		Destroy(gameObject, 10);
	}
}
