/*
 * Puts a texture picked at random from automaalit on the renderer's material at Start; an empty
 * array makes the indexing throw.
 */
using System;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class randomTexture : MonoBehaviour
{
	public Texture[] automaalit;
	private int randomi;
	
	public randomTexture (){
	}
	
	public virtual void  Start (){
		randomi = UnityEngine.Random.Range(0, automaalit.Length);
		GetComponent<Renderer>().material.mainTexture = automaalit[randomi];
	}
}
