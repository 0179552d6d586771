/*
 * Component whose Start and Update are empty, so it adds no behaviour.
 */
using System;

[Serializable]
public class soomlaInit : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
}
