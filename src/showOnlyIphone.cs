/*
 * Hides its object at Awake by destroying any collider and disabling the renderer.
 */
using System;
using UnityEngine;

[Serializable]
public class showOnlyIphone : MonoBehaviour
{
    public virtual void Awake(){
		if(GetComponent<Collider>())
			Destroy(GetComponent<Collider>());
		GetComponent<Renderer>().enabled = false;
	}
}
