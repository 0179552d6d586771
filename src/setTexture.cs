/*
 * Sets this renderer's main texture by the loaded scene name. Each of fifteen known scenes takes
 * its own index from 0 to 14 in the order listed, and any other scene falls back to index 0.
 */
using UnityEngine;

public class setTexture : MonoBehaviour {

	/// <summary>
	/// Indexes follow the scene order below, so inserting a texture shifts every later scene; a
	/// scene only needs its own index to exist.
	/// </summary>
	public Texture[] textures;
	public void Start () {
		// With no textures assigned nothing changes; Renderer.material gives this renderer its own
		// material instance, so the texture change does not reach other objects sharing the
		// material.
		if (textures.Length < 1) return;
		if (Application.loadedLevelName == "mall") GetComponent<Renderer>().material.mainTexture = textures[0];
		else if (Application.loadedLevelName == "suburbia") GetComponent<Renderer>().material.mainTexture = textures[1];
		else if (Application.loadedLevelName == "cemetery") GetComponent<Renderer>().material.mainTexture = textures[2];
		else if (Application.loadedLevelName == "highway") GetComponent<Renderer>().material.mainTexture = textures[3];
		else if (Application.loadedLevelName == "square") GetComponent<Renderer>().material.mainTexture = textures[4];
		else if (Application.loadedLevelName == "oldtown") GetComponent<Renderer>().material.mainTexture = textures[5];
		else if (Application.loadedLevelName == "desert") GetComponent<Renderer>().material.mainTexture = textures[6];
		else if (Application.loadedLevelName == "arena") GetComponent<Renderer>().material.mainTexture = textures[7];
		else if (Application.loadedLevelName == "airport") GetComponent<Renderer>().material.mainTexture = textures[8];
		else if (Application.loadedLevelName == "beach") GetComponent<Renderer>().material.mainTexture = textures[9];
		else if (Application.loadedLevelName == "hockey") GetComponent<Renderer>().material.mainTexture = textures[10];
		else if (Application.loadedLevelName == "finland") GetComponent<Renderer>().material.mainTexture = textures[11];
		else if (Application.loadedLevelName == "trailerpark") GetComponent<Renderer>().material.mainTexture = textures[12];
		else if (Application.loadedLevelName == "launchsite") GetComponent<Renderer>().material.mainTexture = textures[13];
		else if (Application.loadedLevelName == "moon") GetComponent<Renderer>().material.mainTexture = textures[14];
		else GetComponent<Renderer>().material.mainTexture = textures[0];
	
	}
}
