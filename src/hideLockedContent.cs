/*
 * Each frame, shows naytettava and hides piilotettava while the "<level>Purchased" pref is missing
 * or below 1, and swaps them once it is 1 or more.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class hideLockedContent : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject naytettava;
	
	public UnityEngine.GameObject piilotettava;
	
	public string level;
	
	public virtual void Update()
	{
		if (((UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(level, "Purchased")) < 1) || ((UnityEngine.PlayerPrefs.HasKey(RuntimeServices.op_Addition(level, "Purchased"))) == false)))
		{
			piilotettava.SetActive(false);
			naytettava.SetActive(true);
		}
		else
		{
			naytettava.SetActive(false);
			piilotettava.SetActive(true);
		}
	}
}
