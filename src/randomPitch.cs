/*
 * Sets the AudioSource pitch once on Awake to a random value from min to max, 0.6 to 1.2 by
 * default.
 */
using System;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class randomPitch : MonoBehaviour
{
	public float min;
	public float max;
	
	public randomPitch (){
		min = 0.6f;
		max = 1.2f;
	}
	
	public virtual void  Awake (){
		if (GetComponent<AudioSource>()){
			GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(min, max);
		}
	}
}
