/*
 * Shows a "+N CREDITS" counter on the text mesh once the restart and started flags are both set.
 * It counts up toward the stored plusMoney amount, then adds a fade.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class gainCredits : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh teksti;
	
	public int laske = 0;
	
	private bool lisatty;
	
	public virtual void Start()
	{
		{
			teksti = GetComponent<UnityEngine.TextMesh>();
			teksti.text = " ";
		}
	}
	
	public virtual void Update()
	{
		if (!(Score.restart && Score.gameStarted)) { return; }
		if ((UnityEngine.PlayerPrefs.GetInt("plusMoney") < 1))
		{
			teksti.text = " ";
		}
		else
		{
			if ((laske < UnityEngine.PlayerPrefs.GetInt("plusMoney")))
			{
				{
					// Each step is a thirtieth of the target, but at least 1: a target of 300
					// counts up in steps of 10 over 30 frames, and a target of 20 in steps of 1.
					laske += UnityEngine.Mathf.Max(1, (UnityEngine.PlayerPrefs.GetInt("plusMoney") / 30));
				}
				if ((null != gameObject.GetComponent<UnityEngine.AudioSource>())) { gameObject.GetComponent<UnityEngine.AudioSource>().Play(); }
			}
			else
			{
				// Clamps any overshoot: a target of 200 steps by 6, reaches 204, then shows 200.
				laske = UnityEngine.PlayerPrefs.GetInt("plusMoney");
				// The fade is added only once, guarded by lisatty.
				if (!lisatty)
				{
					gameObject.AddComponent(typeof(alphaFade));
					lisatty = true;
				}
			}
			teksti.text = "+" + laske + " CREDITS";
		}
	}
}
