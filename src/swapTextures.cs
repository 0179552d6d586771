/*
 * Cycles the renderer's main texture through frames at framesPerSecond based on Time.time. For
 * example, with 2 fps and 3 frames, Time.time 2.7 gives int(5.4) = 5, and 5 % 3 gives index 2.
 */
using UnityEngine;

[System.Serializable]
public class swapTextures : MonoBehaviour
{
	public Texture2D[] frames;
    public Texture2D[] altFrames;
    public float framesPerSecond = 2f;
    int random;
    Renderer rendi;


	public void Start()
	{
        rendi = GetComponent<Renderer>();
	}

	public void Update()
	{
        int index = (int)(Time.time * framesPerSecond);
        index = index % frames.Length;
        rendi.material.mainTexture = frames[index];
	}
}
