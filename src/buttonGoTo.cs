/*
 * Turns a button press into a scene change. Click shows the pressed material for 0.1 s, switches
 * the label to LOADING, waits one more frame and loads whereTo. When going to the title scene it
 * first hides a banner through Mainos.
 */
using System;
using UnityEngine;
using Boo.Lang;
using System.Collections.Generic;

[Serializable]
public class buttonGoTo : MonoBehaviour
{
    public Material[] materials;

    public TextMesh teksti;

    public string whereTo;

    public string initText;

    private string loadText;

    public Renderer rendi;

    public buttonGoTo()
    {
        this.whereTo = "game";
        this.initText = "QUIT";
        this.loadText = "LOADING";
    }

    public virtual void Start()
    {
        this.rendi = this.GetComponent<Renderer>();
        if (this.teksti)
        {
            this.teksti.text = this.initText;
        }
    }

    public virtual System.Collections.IEnumerator Click()
    {
        // When any materials are given, at least two are needed, because index 1 is the pressed
        // look.
        if (this.materials.Length > 0)
        {
            this.rendi.material = this.materials[1];
        }
        // Time scale 1 lets the scaled 0.1 s wait finish even from a paused game.
        Time.timeScale = 1f;
        if (this.GetComponent<AudioSource>())
        {
            this.GetComponent<AudioSource>().Play();
        }
        yield return new WaitForSeconds(0.1f);
        if (this.materials.Length > 0)
        {
            this.rendi.material = this.materials[0];
        }
        if (this.teksti)
        {
            this.teksti.text = this.loadText;
        }
        // The extra frame lets the LOADING text render before the level loads.
        yield return null;
        if (this.whereTo == "title")
        {
            Mainos.PiilotaBanneri();
        }
        Application.LoadLevel(this.whereTo);
    }
}
