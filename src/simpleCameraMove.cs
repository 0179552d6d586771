/*
 * Moves its object steadily at moveSpeed units per second in one direction chosen by the flags,
 * where z takes priority over y and y over x.
 */
using System;
using UnityEngine;


[Serializable]
public class simpleCameraMove : MonoBehaviour
{
	public float moveSpeed = 10f;

	public bool x;
	public bool y;
	public bool z = true;

    
    public virtual void Update(){
		if(z)transform.Translate(Vector3.forward * Time.deltaTime*moveSpeed);
		else if(y)transform.Translate(Vector3.up * Time.deltaTime*moveSpeed);
		else if(x)transform.Translate(Vector3.right * Time.deltaTime*moveSpeed);


       
    }

}
