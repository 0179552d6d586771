/*
 * Cycles the renderer colour from colorFrom to colorTo and back, each way taking duration seconds.
 */
using UnityEngine;
using System.Collections;[System.Serializable]
public class colorLerp : MonoBehaviour {
 
    public Color colorFrom = Color.red;
    public Color colorTo = Color.yellow;
    public Renderer rendi;
    public float duration=5;
 
    public void Awake ()
    {
        if (!rendi) rendi = gameObject.GetComponent(typeof(Renderer)) as Renderer;
    }
 
    public void Update () 
    {
        if (!rendi) return;
 
        // PingPong rises from 0 to duration and falls back, and dividing by duration maps it to
        // 0..1.
        var t = Mathf.PingPong(Time.time, duration) / duration;
        // Reading .material gives this renderer its own material copy, so other users of the
        // material are unaffected.
        rendi.material.color = Color.Lerp(colorFrom, colorTo, t);
    }
}
