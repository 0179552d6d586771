/*
 * Sets the renderer's material alpha to 0.3 once at Start, then removes this component after
 * Score.duration seconds.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class alphaFadeInfo : MonoBehaviour
{
    private float fadeSpeed;

    public Renderer rendi;

    public alphaFadeInfo()
    {
        this.fadeSpeed = 1f;
    }

    public virtual void Start()
    {
        this.rendi = this.GetComponent<Renderer>();
        float startAlpha = 0.3f;
        Color color = this.rendi.material.color;
        color.a = startAlpha;
        this.rendi.material.color = color;
        // Destroying the component does not restore the material's earlier alpha.
        UnityEngine.Object.Destroy(this, Score.duration);
    }
}
