/*
 * Gives every child renderer the material for the active Score effect, and restores the original
 * materials and colours when no effect is active.
 */
using UnityEngine;
 
public class highlight : MonoBehaviour {
	public Material godmodeMat;
	public Material poisonedMat;
	public Material bullettimeMat;
	private Material[] origMats;
	private Color[] origCols;
	public int i;
	private Component[] children;
	private int montako;
	public float duration = 1;
	private Color lerpedColor = Color.yellow;
   public virtual void Start () {
		// children holds renderers in a fixed order. origMats and origCols use the same index, so
		// both loops rely on that order.
		children = GetComponentsInChildren(typeof(Renderer));
 		foreach(Renderer tempRenderer in children)
		{
			i++;
		}
		montako = i;
		origMats = new Material[montako];
		origCols = new Color[montako];
		i=0;
		foreach(Renderer tempRenderer in children)
		{
			// Reading material gives each renderer its own material instance, and that instance is
			// what Reset puts back.
			origMats[i] = tempRenderer.material;
			// Materials without _Color keep a default entry in origCols, which Reset never reads.
			if (tempRenderer.material.HasProperty("_Color"))
				origCols[i] = tempRenderer.material.color; 
			i++;
		}
   }
	// Update is called once per frame
	public virtual void Update () {
		if (Score.godmode || Score.poisoned || Score.bullettime)
			Highlight();
		else Reset();
	}
 	public virtual void Highlight () {
		foreach(Renderer tempRenderer in children)
		{
			// Renderers named skidRight or skidLeft keep their current material.
			if (tempRenderer.gameObject.name != "skidRight" && tempRenderer.gameObject.name != "skidLeft")
			{
				if (Score.godmode)		
	 				tempRenderer.material = godmodeMat;
				
				if (Score.poisoned)
	 				tempRenderer.material = poisonedMat;
 
				// Later checks overwrite earlier ones, so bullettime wins over poisoned, and
				// poisoned wins over godmode.
				if (Score.bullettime)		
	 				tempRenderer.material = bullettimeMat;
 			}
		}
 	}
 	/// <summary>
 	/// Runs every frame no effect is active, and reuses i as the shared index into the saved
 	/// arrays.
 	/// </summary>
 	public virtual void Reset () {
		i=0;
 		foreach(Renderer tempRenderer in children) {
 			tempRenderer.material = origMats[i];
 			if (tempRenderer.material.HasProperty("_Color"))
 				tempRenderer.material.color = origCols[i];
 			i++;
 		}
 	}
}
