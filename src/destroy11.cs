/*
 * Destroys its game object eight seconds after Start runs.
 */
using UnityEngine;

[System.Serializable]
public class destroy11 : MonoBehaviour{
	
	public virtual void Start (){
		Destroy(gameObject, 8);
	}
}
