/*
 * Click pushes the button down by offset along local y and marks it clicked. Update then eases it
 * back toward the height recorded in Awake and, once within 0.01 units, snaps it there through
 * Reset so it can be clicked again.
 */
using System;
using UnityEngine;

[Serializable]
public class remoteCtrlButton : UnityEngine.MonoBehaviour
{
	public float startPos;
	
	public float offset = 0.075f;
	
	public float speed = 0.9f;
	
	private bool clicked;
	
	public virtual void Awake()
	{
		startPos = transform.localPosition.y;
	}
	
	public virtual void Update()
	{
		if (!clicked) { return; }
		UnityEngine.Vector3 paikka = transform.localPosition;
		paikka.y = UnityEngine.Mathf.Lerp(transform.localPosition.y, startPos, (UnityEngine.Time.deltaTime * speed));
		transform.localPosition = paikka;
		if ((UnityEngine.Mathf.Abs((transform.localPosition.y - startPos)) > 0.01f)) { return; }
		Reset();
	}
	
	public virtual void Click()
	{
		// Clicks are ignored until the return finishes.
		if (clicked) { return; }
		UnityEngine.Vector3 paikka = transform.localPosition;
		paikka.y = (transform.localPosition.y - offset);
		transform.localPosition = paikka;
		clicked = true;
	}
	
	public virtual void Reset()
	{
		UnityEngine.Vector3 paikka = transform.localPosition;
		paikka.y = startPos;
		transform.localPosition = paikka;
		clicked = false;
	}
}
