/*
 * Holds an inspector flag, rp, defaulting to false; Start does nothing.
 */
using System;

[Serializable]
public class devBuild : UnityEngine.MonoBehaviour
{
	public bool rp = false;
	
	public virtual void Start()
	{
	}
}
