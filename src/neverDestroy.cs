/*
 * Keeps this object alive across scene loads.
 */
using UnityEngine;


public class neverDestroy : MonoBehaviour {
	
	void Awake() {
	    DontDestroyOnLoad(gameObject);    
	}
}
