/*
 * Exposes XmasHelper, which passes 1 to Score.XmasPresent when called.
 */
using System;

[Serializable]
public class xmasPresentHelper : UnityEngine.MonoBehaviour
{
	public virtual void XmasHelper()
	{
		{
			Score.XmasPresent(1);
		}
	}
}
