/*
 * Launches a rocket when an object tagged Bullet hits it. Ignite plays the sound and starts every
 * fire system, then starts the smoke systems 0.75 seconds apart. Only after that does it set
 * ignition, so Update pushes the ConstantForce upward. Start silences all emitters first.
 */
using System;
using System.Collections;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class rocket : MonoBehaviour
{
	public float liftSpeed;
	public ConstantForce cf;
	public ParticleSystem[] fire;
	public ParticleSystem[] smoke;
	public int fireEmissionRate = 50;
	public int smokeEmissionRate = 50;
	public bool ignition;
	/// <summary>
	/// Set at the start of Ignite, so further hits during the smoke delays, while ignition is still
	/// false, cannot start a second Ignite.
	/// </summary>
	private bool sytytetty;
	
	public virtual void  Start (){
		for (int i = 0; i < fire.Length; i++){
			fire[i].emissionRate = 0;
		}
		for (int i = 0; i < smoke.Length; i++){
			smoke[i].emissionRate = 0;
		}
	}
	
	public virtual void  Update (){
		if (ignition){
			// The force is rewritten every frame, so a change to liftSpeed takes effect at once.
			cf.force = Vector3.up * liftSpeed;
		}
	}
	
	public virtual IEnumerator Ignite (){
		sytytetty = true;
		if (gameObject.GetComponent<AudioSource>()){
			gameObject.GetComponent<AudioSource>().Play();
		}
		int i = 0;
		while (i < fire.Length) {
			fire[i].emissionRate = fireEmissionRate;
			fire[i].Play();
			i++;
		}
		yield return new WaitForSeconds(0.01f);
		int k = 0;
		while (k < smoke.Length) {
			smoke[k].emissionRate = smokeEmissionRate;
			yield return new WaitForSeconds(0.75f);
			smoke[k].Play();
			k++;
		}
		ignition = true;
		// Any component on this object with an Achieve method receives it; having none is not an
		// error.
		gameObject.SendMessage("Achieve", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  ){
		if (collision.gameObject.tag == "Bullet" && !ignition && !sytytetty){
			StartCoroutine(Ignite());
		}
	}
}
