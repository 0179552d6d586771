/*
 * Switches a character's bone hierarchy under armature between a sampled idle pose, animation and
 * free physics, then eases it back up and swaps in a fresh driver. Start samples the first frame
 * of "driver_idle" and records each transform's world pose in hierarchy order. UnRagdoll later
 * hands those poses, by the same index, to each bone's ragdollRise. After the timer runs out or P
 * is pressed, UnRagdoll freezes the physics, waits a second, spawns driver at the armature and
 * destroys this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class ragdoll : MonoBehaviour
{
	public bool animated = false;
	public Transform armature;
	public Vector3[] positions;
	public Quaternion[] rotations;
	/// <summary>
	/// Shared counter that Start and UnRagdoll both reset before use.
	/// </summary>
	public int i = 0;
	public GameObject driver;
	/// <summary>
	/// Seconds left before Update starts UnRagdoll on its own.
	/// </summary>
	private float timer = 2.0f;
	/// <summary>
	/// Set on the first UnRagdoll run so that every later start exits at once.
	/// </summary>
	private bool unragging = false;
	
	public virtual void  Awake (){
		print("hjsakd");
	}
	
	public virtual void  Start (){
		if (animated){
			// Sampling at weight 1 and time 0 applies the first frame to the bones, so the poses
			// recorded below are the idle pose; disabling it afterwards keeps the clip from
			// playing.
			AnimationState idleState = ((Animation)GetComponent(typeof(Animation)))["driver_idle"];
			
			idleState.enabled = true;
			idleState.weight = 1;
			idleState.normalizedTime = 0;
			GetComponent<Animation>().Sample();
			idleState.enabled = false;
			
			i = 0;
			// The list includes armature itself, and its order must match the one in UnRagdoll so
			// each index pairs a bone with its own recorded pose.
			Component[] childit = armature.GetComponentsInChildren(typeof(Transform));
			foreach(Transform rd in childit){
				i++;
			}
			
			positions = new Vector3[(i)];
			rotations = new Quaternion[(i)];
			i = 0;
			foreach(Transform rd2 in childit){
				positions[i] = rd2.position;
				rotations[i] = rd2.rotation;
				i++;
			}
			((Animation)GetComponent(typeof(Animation)))["driver_idle"].enabled = false;
		}
	}
	
	public virtual void  Update (){
		// Once the timer reaches zero, a coroutine is started every frame; the unragging flag
		// makes all but the first return immediately.
		if (timer <= 0){
			StartCoroutine(UnRagdoll());
		}else{
			timer -= Time.deltaTime;
		}
		if (Input.GetKeyDown("p")){
			StartCoroutine(UnRagdoll());
		}
	}
	
	public virtual void  Animate (){
		Component[] childit = armature.GetComponentsInChildren(typeof(Transform));
		foreach(Transform rd in childit){
			((ragdollRise)rd.gameObject.GetComponent(typeof(ragdollRise))).Deactivate();
			if (rd.GetComponent<Rigidbody>()){
				rd.GetComponent<Rigidbody>().isKinematic = true;
			}
		}
		((Animation)GetComponent(typeof(Animation))).Play("driver_idle");
	}
	
	public virtual void  Ragdoll (){
		((Animation)GetComponent(typeof(Animation))).Stop();
		Component[] childit = armature.GetComponentsInChildren(typeof(Transform));
		foreach(Transform rd in childit){
			if (rd.GetComponent<Rigidbody>()){
				rd.GetComponent<Rigidbody>().isKinematic = false;
			}
		}
	}
	
	public virtual IEnumerator UnRagdoll (){
		print("unrag");
		if (unragging){
			yield break;
		}
		unragging = true;
		
		Component[] childit = armature.GetComponentsInChildren(typeof(Transform));
		i = 0;
		
		foreach(Transform rd in childit){
			if (rd.GetComponent<Rigidbody>()){
				rd.GetComponent<Rigidbody>().isKinematic = true;
			}
			if (rd.GetComponent<Collider>()){
				rd.GetComponent<Collider>().enabled = false;
			}
			((ragdollRise)rd.gameObject.GetComponent(typeof(ragdollRise))).Rise(positions[i], rotations[i]);
			i++;
		}
		
		yield return new WaitForSeconds(1);
		
		Transform realPos = transform.Find("Armature");
		Instantiate(driver, realPos.position, transform.rotation);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Matches children by name with Find, copying world pose and active state; children of dst
	/// with no same-named source keep their own state and subtrees.
	/// </summary>
	public static  void  CopyTransformsRecurse ( Transform src ,  Transform dst  ){
		dst.position = src.position;
		dst.rotation = src.rotation;
		dst.gameObject.SetActive(src.gameObject.activeSelf);
		
		foreach(Transform child in dst) {
			Transform source = src.Find(child.name);
			if (source){
				CopyTransformsRecurse(source,child);
			}
		}
	}
}
