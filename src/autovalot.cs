/*
 * Swaps the renderer's shared material between the light states. Update puts the normal material
 * back every frame, so Jarruta and Peruuta show only until the next Update unless they are called
 * every frame.
 */
using UnityEngine;
[System.Serializable]
public class autovalot : MonoBehaviour
{
	public Renderer rend;
	public Material normaalivalo;
	public Material peruutusvalo;
	public Material jarruvalo;

	public void Start () {
		rend = GetComponent<Renderer>();
	}

	public void Update () {
		rend.sharedMaterial = normaalivalo;
	}
	
	public void  Jarruta ()
	{
		rend.sharedMaterial = jarruvalo;
	}

	public void  Peruuta ()
	{
		rend.sharedMaterial = peruutusvalo;
	}

}
