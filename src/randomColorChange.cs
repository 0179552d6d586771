/*
 * Every delay seconds, starting at once, sets the renderer's material color to a random entry of
 * colors.
 */
using System;

[Serializable]
public class randomColorChange : UnityEngine.MonoBehaviour
{
	public UnityEngine.Renderer rendi;
	
	public UnityEngine.Color[] colors;
	
	public float delay = 0.6f;
	
	public virtual void Start()
	{
		if ((!rendi)) { rendi = GetComponent<UnityEngine.Renderer>(); }
		InvokeRepeating("ChangeColor", 0, delay);
	}
	
	public virtual void ChangeColor()
	{
		// Integer Range excludes the length, so the index always falls within the array.
		rendi.material.color = colors[UnityEngine.Random.Range(0, colors.Length)];
	}
}
