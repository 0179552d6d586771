/*
 * Picks the sprite from the shared game clock at 100 frames per game second, whatever the fps
 * field says.
 */
using UnityEngine;

[System.Serializable]
public class spriteTimer : MonoBehaviour
{

    public int indeksi = 1;
    public int index;
    public float fps = 60.0f;
    public Sprite[] frames;
    SpriteRenderer spriteRenderer;

    public void Start()
    {
        spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
        if (frames.Length > 1) spriteRenderer.sprite = frames[0];
    }

    public void Update()
    {
        if (frames.Length < 1) return;

        // With Score.time at 1.234 s, round(123.4) gives 123, and with 4 frames 123 % 4 gives
        // index 3.
        index = (int)Mathf.Round(Score.time*100);
        index = index % frames.Length;
        spriteRenderer.sprite = frames[index];
        print(index);

    }
}
