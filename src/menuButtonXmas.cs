/*
 * When Click runs, plays a sound, dims the text for 0.1 seconds, then tells the target's
 * menuScroll to move to targetPos. A click lock blocks repeats until Update clears it after
 * clickDelay seconds. Clicks are ignored while Score.lukko or Purchase.isPaused is set.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class menuButtonXmas : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject target;
	
	public UnityEngine.Color[] colors;
	
	public UnityEngine.TextMesh thisText;
	
	public float clickDelay = 0.4f;
	
	private float initDelay = 0.4f;
	
	private bool clickLock;
	
	public UnityEngine.Vector3 targetPos = UnityEngine.Vector3.right;
	
	public virtual void Start()
	{
		Score.Lukitse(false);
		// Saves the inspector delay so each click can restart the countdown from it.
		initDelay = clickDelay;
		if ((null == target)) { target = UnityEngine.GameObject.Find("target"); }
		if ((null == thisText)) { thisText = (UnityEngine.TextMesh)gameObject.GetComponent(typeof(UnityEngine.TextMesh)); }
		colors = new UnityEngine.Color[2];
		// Index 0 is the dimmed pressed color; index 1 keeps the text's starting color for the
		// restore.
		colors[0] = new UnityEngine.Color(0.7f, 0.7f, 0.7f, 0.5f);
		colors[1] = thisText.color;
	}
	
	public virtual void Update()
	{
		// The lock clears once the countdown reaches 0; with 0.4, it lasts about 0.4 seconds.
		if (!clickLock || clickDelay <= 0)
		{
			clickLock = false;
			return;
		}
		clickDelay -= UnityEngine.Time.deltaTime;
	}
	
	public virtual System.Collections.IEnumerator Click()
	{
		UnityEngine.Debug.Log("clickLock: " + clickLock + " scorelukko: " + Score.lukko + "purchasePaused: " + Purchase.isPaused);
		if (Score.lukko || Purchase.isPaused) { yield break; }
		if (clickLock) { yield break; }
		clickLock = true;
		clickDelay = initDelay;
		if ((null != GetComponent<UnityEngine.AudioSource>())) { GetComponent<UnityEngine.AudioSource>().Play(); }
		thisText.color = colors[0];
		yield return new UnityEngine.WaitForSeconds(0.1f);
		thisText.color = colors[1];
		target.GetComponent<menuScroll>().MoveTo(targetPos);
	}
}
