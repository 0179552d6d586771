/*
 * Lowers the material's alpha by fadeSpeed per second and removes this component once the alpha
 * reaches zero.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class alphaFade : MonoBehaviour
{
    public float fadeSpeed;

    public Renderer rendi;

    public alphaFade()
    {
        this.fadeSpeed = 0.6f;
    }

    public virtual void Start()
    {
        this.rendi = this.GetComponent<Renderer>();
        // Starting above 1 keeps the object fully opaque for a moment. At 0.6 per second, alpha
        // takes about 0.17 s to fall to 1 and about 1.8 s to reach 0.
        float startAlpha = 1.1f;
        Color color = this.rendi.material.color;
        color.a = startAlpha;
        this.rendi.material.color = color;
    }

    public virtual void Update()
    {
        float alpha;
        Color color;
        if (!(this.rendi.material.color.a <= 0f))
        {
            alpha = this.rendi.material.color.a - this.fadeSpeed * Time.deltaTime;
            color = this.rendi.material.color;
            color.a = alpha;
            this.rendi.material.color = color;
        }
        if (!(this.rendi.material.color.a > 0f))
        {
            // Only the script is removed; the material stays at zero alpha or below.
            UnityEngine.Object.Destroy(this);
        }
    }
}
