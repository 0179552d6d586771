/*
 * On Awake, stores FirstBoot as 1 in player prefs.
 */
using System;

[Serializable]
public class nollaaAdsit : UnityEngine.MonoBehaviour
{
	public virtual void Awake()
	{
		{
			UnityEngine.PlayerPrefs.SetInt("FirstBoot", 1);
		}
	}
}
