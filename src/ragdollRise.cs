/*
 * Once Rise arms it, each frame eases the bone's rotation toward destRot, and also moves the
 * object named "Armature" toward destPos, until Deactivate stops it.
 */
using System;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class ragdollRise : MonoBehaviour
{
	public bool activated = false;
	public Vector3 destPos;
	public Quaternion destRot;
	private float posSpeed;
	private float rotSpeed;
	
	public ragdollRise (){
		posSpeed = 9;
		rotSpeed = 2;
	}
	
	public virtual void  Rise ( Vector3 pos ,  Quaternion rot  ){
		destPos = pos;
		destRot = rot;
		// For the root, the given position is replaced by the hips child's current position at a
		// height of 1.27.
		if (gameObject.name == "Armature"){
			destPos = transform.Find("hips").position;
			destPos.y = 1.27f;
		}
		activated = true; 
	}
	
	public virtual void  Deactivate (){
		activated = false;
	}
	
	public virtual void  Update (){
		if (activated){
			if (gameObject.name == "Armature"){
				// Lerp by deltaTime times speed closes a fixed share of the gap each frame, so
				// motion slows near the target.
				transform.position = Vector3.Lerp(transform.position, destPos, Time.deltaTime * posSpeed);
			}
			transform.rotation = Quaternion.Lerp(transform.rotation, destRot, Time.deltaTime * rotSpeed);
		}
	}
}
