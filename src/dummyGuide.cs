/*
 * On Awake, spawns the guide prefab at a fixed world point, but only when a prefab is assigned and
 * the stored player car index is 8.
 */
using System;
using UnityEngine;

[Serializable]
public class dummyGuide : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject guide;
	
	private UnityEngine.Vector3 pos;
	
	public dummyGuide()
	{
		{
			pos = new UnityEngine.Vector3(-400, 104.7f, -5);
		}
	}
	
	public virtual void Awake()
	{
		if (null == guide) { return; }
		if ((UnityEngine.PlayerPrefs.GetInt("PlayerCar") == 8)) { UnityEngine.Object.Instantiate(guide, pos, UnityEngine.Quaternion.identity); }
	}
}
