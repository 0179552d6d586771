/*
 * Swaps this renderer's material by loaded scene name: mall through square map to indexes 0 to 4,
 * and any other scene maps to index 0.
 */
using UnityEngine;

public class setMaterial : MonoBehaviour {

	public Material[] materials;
	
	public void Start () {
		// An empty array leaves the material unchanged; otherwise each index a loaded scene maps
		// to must exist.
		if (materials.Length < 1) return;
		if (Application.loadedLevelName == "mall") GetComponent<Renderer>().material = materials[0];
		else if (Application.loadedLevelName == "suburbia") GetComponent<Renderer>().material = materials[1];
		else if (Application.loadedLevelName == "cemetery") GetComponent<Renderer>().material = materials[2];
		else if (Application.loadedLevelName == "highway") GetComponent<Renderer>().material = materials[3];
		else if (Application.loadedLevelName == "square") GetComponent<Renderer>().material = materials[4];
		else GetComponent<Renderer>().material = materials[0];
	
	}
}
