/*
 * Counts the iceDrop components under this object at Start. Each PlusOne call plays a pitch-varied
 * sound and counts one drop; when the count reaches the total, the achievement flag is stored.
 */
using System;
using UnityEngine;

[Serializable]
public class iceCounter : UnityEngine.MonoBehaviour
{
	public int count = 0;
	
	public int total = 0;
	
	public UnityEngine.Component[] iceCount;
	
	public string achievementID = "JarviAvattu";
	
	public UnityEngine.AudioSource myAudio;
	
	public virtual void Start()
	{
		if ((!myAudio)) { myAudio = GetComponent<UnityEngine.AudioSource>(); }
		count = 0;
		total = 0;
		iceCount = GetComponentsInChildren(typeof(iceDrop));
		total = iceCount.Length;
	}
	
	public virtual void PlusOne()
	{
		if ((null != myAudio))
		{
			myAudio.pitch = UnityEngine.Random.Range(0.85f, 1.1f);
			myAudio.Play();
		}
		count++;
		// The check is equality, so the flag is written on the call that hits the total; with 3
		// drops, that is the third call.
		if (count == total) { Achieve(); }
	}
	
	public virtual void Achieve()
	{
		UnityEngine.PlayerPrefs.SetInt(achievementID, 1);
	}
}
