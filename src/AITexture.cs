/*
 * Replaces the main texture on kohde's material with the automaalit entry at the index SetPaint is
 * given.
 */
using System;
using UnityEngine;
[Serializable]
public class AITexture : MonoBehaviour {
	public Texture[] automaalit;
	public GameObject kohde;
	public virtual void SetPaint(int paintti) {
		kohde.GetComponent<Renderer>().material.mainTexture = automaalit[paintti];
	}
}
