/*
 * Gives the attached rigidbody, if any, one impulse at Start along its forward direction tilted
 * upward and scaled by power.
 */
using System;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class ragdollForce : MonoBehaviour
{
	public float power;
	
	public ragdollForce (){
		power = 380;
	}
	
	public virtual void  Start (){
		if (GetComponent<Rigidbody>()){
			GetComponent<Rigidbody>().AddForce((transform.forward + new Vector3(0,0.6f,0)) * power, ForceMode.Impulse);
		}
	}
}
