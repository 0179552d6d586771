/*
 * Every 0.6 seconds, picks a random target color with alpha included; each frame, eases the
 * renderer's material color toward it.
 */
using System;
using UnityEngine;

[Serializable]
public class randomColor : UnityEngine.MonoBehaviour
{
	public UnityEngine.Color newColor;
	
	public float smooth = 2f;
	
	public UnityEngine.Renderer rendi;
	
	public virtual void Start()
	{
		rendi = GetComponent<UnityEngine.Renderer>();
		InvokeRepeating("ChangeColor", 0, 0.6f);
	}
	
	public virtual void Update()
	{
		// Lerping by smooth times deltaTime closes a fraction of the remaining gap each frame: at
		// 60 fps with 2, about 3%.
		rendi.material.color = UnityEngine.Color.Lerp(rendi.material.color, newColor, (smooth * UnityEngine.Time.deltaTime));
	}
	
	public virtual void ChangeColor()
	{
		newColor = new UnityEngine.Color(UnityEngine.Random.Range(0, 1.0f), UnityEngine.Random.Range(0, 1.0f), UnityEngine.Random.Range(0, 1.0f), UnityEngine.Random.Range(0, 1.0f));
	}
}
