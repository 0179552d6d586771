/*
 * Unparents this object at start so it no longer follows its former parent.
 */
using System;

[Serializable]
public class detach : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		{
			transform.parent = null;
		}
	}
}
