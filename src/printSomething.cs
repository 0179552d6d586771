/*
 * Logs a fixed text followed by Mathf.Floor(4.2766666f), which is 4, at start.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class printSomething : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		UnityEngine.MonoBehaviour.print("dasda" + UnityEngine.Mathf.Floor(4.2766666f));
	}
	
	public virtual void Update()
	{
	}
}
