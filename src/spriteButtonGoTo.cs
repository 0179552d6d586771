/*
 * Button that changes scene: shows frames[0] at start, and on Click plays its AudioSource if one
 * exists, switches to frames[1], then loads whereTo.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class spriteButtonGoTo : MonoBehaviour {

    public string whereTo = "game";
    public Sprite[] frames;
    SpriteRenderer spriteRenderer;

    public void Start()
    {
        spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
        if (frames.Length > 1) spriteRenderer.sprite = frames[0];
    }

    public IEnumerator Click()
    {
        // The time scale is restored first because WaitForSeconds uses scaled time and would not
        // finish while the game is paused.
        Time.timeScale = 1;
        if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.1f);
        if (frames.Length > 1) spriteRenderer.sprite = frames[1];
        yield return null;
        Application.LoadLevel(whereTo);
    }
}
