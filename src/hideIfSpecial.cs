/*
 * Each frame, toggles two groups of objects by the stored CurrentSpecial value. Above 0, Disabloi
 * hides the first group and shows the second; otherwise Enabloi does the reverse.
 */
using System;
using UnityEngine;

[Serializable]
public class hideIfSpecial : UnityEngine.MonoBehaviour
{
	public bool disabled;
	
	public UnityEngine.GameObject[] hideWhenSpecial;
	
	public UnityEngine.GameObject[] showWhenSpecial;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// A missing key reads as 0, so it counts as no special.
		if ((UnityEngine.PlayerPrefs.GetInt("CurrentSpecial") > 0))
		{
			disabled = true;
		}
		else
		{
			disabled = false;
		}
		if (disabled)
		{
			Disabloi();
		}
		else
		{
			Enabloi();
		}
	}
	
	public virtual void Disabloi()
	{
		for (int i = 0; (i < hideWhenSpecial.Length); i++)
		{
			hideWhenSpecial[i].SetActive(false);
		}
		for (int i = 0; (i < showWhenSpecial.Length); i++)
		{
			showWhenSpecial[i].SetActive(true);
		}
	}
	
	public virtual void Enabloi()
	{
		for (int i = 0; (i < hideWhenSpecial.Length); i++)
		{
			hideWhenSpecial[i].SetActive(true);
		}
		for (int i = 0; (i < showWhenSpecial.Length); i++)
		{
			showWhenSpecial[i].SetActive(false);
		}
	}
}
