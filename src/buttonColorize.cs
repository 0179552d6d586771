/*
 * Cycles a set of car paint textures on each press and saves the choice per car type in player
 * settings. Start restores the saved index and paints every target. Click moves to the next index,
 * builds a colour gradient from pixels of the new texture, plays effects, repaints and saves.
 * Update runs the click cooldown and tints the particle system from that gradient.
 */
using System;
using UnityEngine;
using Boo.Lang;
using System.Collections.Generic;

[Serializable]
public class buttonColorize : MonoBehaviour
{
    public Texture2D[] maalit;

    public GameObject[] maalattavakohde;

    public string carType;

    public ParticleSystem particle;

    public AudioSource myAudio;

    public int i;

    public Color[] paintColors;

    private Gradient g;

    public float n;

    public float clickDelay;

    private float initDelay;

    private bool clickLock;

    public buttonColorize()
    {
        this.carType = "CAR";
        this.clickDelay = 0.4f;
        this.initDelay = 0.4f;
    }

    public virtual void Start()
    {
        // The clickDelay set in the inspector becomes the cooldown length that Click restores each
        // time.
        this.initDelay = this.clickDelay;
        this.paintColors = new Color[5];
        // On the first run this stores index 0 under the carType key, for example "CAR", and i
        // keeps its default.
        if (!PlayerPrefs.HasKey(this.carType))
        {
            PlayerPrefs.SetInt(this.carType, 0);
        }
        else
        {
            this.i = PlayerPrefs.GetInt(this.carType);
        }
        int index = 0;
        GameObject[] targets = this.maalattavakohde;
        int length = targets.Length;
        while (index < length)
        {
            targets[index].GetComponent<Renderer>().material.mainTexture = this.maalit[this.i];
            index++;
        }
        this.g = new Gradient();
    }

    public virtual void Update()
    {
        // Counts down while locked. The frame after the delay is used up, the lock clears, so with
        // default settings that is about 0.4 s after a click.
        if (this.clickLock && !(this.clickDelay <= 0f))
        {
            this.clickDelay -= Time.deltaTime;
        }
        else
        {
            this.clickLock = false;
        }
        // Takes the fractional part of ten times the elapsed time, so n sweeps from 0 to 1 every
        // 0.1 s. Until the first click, g is a default gradient.
        this.n = Time.timeSinceLevelLoad * 10f;
        this.n %= 1;
        if (this.particle)
        {
            this.particle.startColor = this.g.Evaluate(this.n);
        }
    }

    public virtual System.Collections.IEnumerator Click()
    {
        if (this.clickLock)
        {
            yield break;
        }
        this.clickLock = true;
        this.clickDelay = this.initDelay;
        this.i++;
        // With four textures, index 3 plus one wraps to 0.
        if (this.i >= this.maalit.Length)
        {
            this.i = 0;
        }
        // GetPixel needs the texture to be readable. Samples 0, 2 and 4 become gradient keys at 0,
        // 0.75 and 1, all at full alpha.
        this.paintColors[0] = this.maalit[this.i].GetPixel(0, 27);
        this.paintColors[1] = this.maalit[this.i].GetPixel(0, 19);
        this.paintColors[2] = this.maalit[this.i].GetPixel(0, 11);
        this.paintColors[3] = this.maalit[this.i].GetPixel(0, 3);
        this.paintColors[4] = this.maalit[this.i].GetPixel(19, 27);
        GradientColorKey[] gck = null;
        GradientAlphaKey[] gak = null;
        this.g = new Gradient();
        gck = new GradientColorKey[3];
        gck[0].color = this.paintColors[0];
        gck[0].time = 0;
        gck[1].color = this.paintColors[2];
        gck[1].time = 0.75f;
        gck[2].color = this.paintColors[4];
        gck[2].time = 1f;
        gak = new GradientAlphaKey[2];
        gak[0].alpha = 1f;
        gak[0].time = 0;
        gak[1].alpha = 1f;
        gak[1].time = 1f;
        this.g.SetKeys(gck, gak);
        yield return null;
        if (this.GetComponent<AudioSource>())
        {
            this.GetComponent<AudioSource>().Play();
        }
        if (this.particle)
        {
            this.particle.startColor = this.paintColors[UnityEngine.Random.Range(0, this.paintColors.Length)];
        }
        if (this.particle)
        {
            this.particle.Play();
        }
        if (this.myAudio)
        {
            // Pitch varies between 0.8 and 1.1 so that repeated clicks sound different.
            this.myAudio.pitch = UnityEngine.Random.Range(0.8f, 1.1f);
            this.myAudio.Play();
        }
        int index = 0;
        GameObject[] targets = this.maalattavakohde;
        int length = targets.Length;
        while (index < length)
        {
            targets[index].GetComponent<Renderer>().material.mainTexture = this.maalit[this.i];
            index++;
        }
        PlayerPrefs.SetInt(this.carType, this.i);
    }
}
