/*
 * Spins the object about each enabled local axis at spinni degrees per second; only y is on by
 * default, and enabling several axes combines their rotations.
 */
using System;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class rotateConstantly : MonoBehaviour
{
	public int spinni;
	public bool x;
	public bool y;
	public bool z;
	
	public rotateConstantly (){
		spinni = 10;
		y = true;
	}
	
	public virtual void  Update (){
		if (x){
			transform.Rotate(Vector3.right * Time.deltaTime * spinni);
		}
		if (y){
			transform.Rotate(Vector3.up * Time.deltaTime * spinni);
		}
		if (z){
			transform.Rotate(Vector3.forward * Time.deltaTime * spinni);
		}
	}
}
