/*
 * Each frame, projects the target's world position through this object's camera and flips y,
 * because GUI coordinates start at the top. OnGUI then draws a fixed text label at that screen
 * point.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class indikaattori : MonoBehaviour
{
	public Transform target;

	private Vector3 screenPos;

	public virtual void Update()
	{
		screenPos = this.GetComponent<Camera>().WorldToScreenPoint(target.position);
		screenPos.y = Screen.height - screenPos.y;
	}

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(screenPos.x, screenPos.y, 120f, 20f), "teksti");
	}
}
