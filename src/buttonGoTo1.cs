/*
 * Works like a scene-change button with a squash effect added. Click shrinks the object to 90
 * percent of its Start scale for 0.1 s and swaps materials. It then shows LOADING, waits a frame
 * and loads whereTo, hiding the banner through Mainos when going to the title scene.
 */
using System;
using UnityEngine;
using Boo.Lang;
using System.Collections.Generic;

[Serializable]
public class buttonGoTo1 : MonoBehaviour
{
    public Material[] materials;

    public TextMesh teksti;

    public string whereTo;

    public string initText;

    private string loadText;

    private Vector3 startScale;

    private Vector3 onClickScale;

    public buttonGoTo1()
    {
        this.whereTo = "game";
        this.initText = "QUIT";
        this.loadText = "LOADING";
    }

    public virtual void Start()
    {
        this.startScale = this.transform.localScale;
        // Both scales are fixed at Start, so a click returns the object to its Start scale even if
        // other code has changed it since.
        this.onClickScale = this.startScale * 0.9f;
        if (this.teksti)
        {
            this.teksti.text = this.initText;
        }
    }

    public virtual System.Collections.IEnumerator Click()
    {
        // Set first so that the scaled 0.1 s wait completes even if the game was paused.
        Time.timeScale = 1f;
        // When any materials are set, index 1 must exist, because it is the pressed look.
        if (this.materials.Length > 0)
        {
            this.GetComponent<Renderer>().material = this.materials[1];
        }
        if (this.GetComponent<AudioSource>())
        {
            this.GetComponent<AudioSource>().Play();
        }
        this.transform.localScale = this.onClickScale;
        yield return new WaitForSeconds(0.1f);
        this.transform.localScale = this.startScale;
        if (this.materials.Length > 0)
        {
            this.GetComponent<Renderer>().material = this.materials[0];
        }
        if (this.teksti)
        {
            this.teksti.text = this.loadText;
        }
        // Gives the LOADING text one frame to show before the level loads.
        yield return null;
        if (this.whereTo == "title")
        {
            Mainos.PiilotaBanneri();
        }
        Application.LoadLevel(this.whereTo);
    }
}
