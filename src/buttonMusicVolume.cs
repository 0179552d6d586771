/*
 * Steps the saved MusicVolume setting on each press and keeps a label showing it as a percentage
 * or as OFF. Update refreshes the label every frame and treats a joystick button as a press. With
 * disableIfNotPaused set, Update does nothing unless core.isPaused. Click writes player settings,
 * then tells the Audio-tagged object to SetVolume.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class buttonMusicVolume : MonoBehaviour
{
    public Material[] materials;

    public TextMesh teksti;

    public bool disableIfNotPaused;

    public Renderer rendi;

    public buttonMusicVolume()
    {
    }

    public virtual void Start()
    {
        this.rendi = this.GetComponent<Renderer>();
        // A missing key reads as 0 and shows OFF.
        if (!(PlayerPrefs.GetFloat("MusicVolume") <= 0f))
        {
            // A stored 0.4, for example, reads as MUSIC: 40%.
            this.teksti.text = "MUSIC: " + Mathf.RoundToInt(PlayerPrefs.GetFloat("MusicVolume") * 100) + "%";
        }
        else
        {
            this.teksti.text = "MUSIC: OFF";
        }
    }

    public virtual void Update()
    {
        if (this.disableIfNotPaused && !core.isPaused)
        {
            return;
        }
        if (Input.GetButtonDown("joystick 1 button 5"))
        {
            this.Click();
        }
        if (!(PlayerPrefs.GetFloat("MusicVolume") <= 0f))
        {
            this.teksti.text = "MUSIC: " + Mathf.RoundToInt(PlayerPrefs.GetFloat("MusicVolume") * 100) + "%";
        }
        else
        {
            this.teksti.text = "MUSIC: OFF";
        }
    }

    public virtual void Click()
    {
        if (this.materials.Length > 0)
        {
            this.rendi.material = this.materials[1];
        }
        if (this.GetComponent<AudioSource>())
        {
            this.GetComponent<AudioSource>().Play();
        }
        if (this.materials.Length > 0)
        {
            this.rendi.material = this.materials[0];
        }
        // The cycle goes from 0 to 0.2, then up in steps of 0.2. Once the value is 1 or more it
        // wraps to 0 and Mute is set, and any raise clears Mute.
        if (!(PlayerPrefs.GetFloat("MusicVolume") <= 0f))
        {
            if (!(PlayerPrefs.GetFloat("MusicVolume") >= 1f))
            {
                PlayerPrefs.SetFloat("MusicVolume", PlayerPrefs.GetFloat("MusicVolume") + 0.2f);
                PlayerPrefs.DeleteKey("Mute");
            }
            else
            {
                PlayerPrefs.SetFloat("MusicVolume", 0);
                PlayerPrefs.SetInt("Mute", 0);
            }
        }
        else
        {
            PlayerPrefs.SetFloat("MusicVolume", PlayerPrefs.GetFloat("MusicVolume") + 0.2f);
            PlayerPrefs.DeleteKey("Mute");
        }
        GameObject audioObject = GameObject.FindWithTag("Audio");
        if (audioObject)
        {
            // This is sent without options, so Unity logs an error if the Audio object has no
            // SetVolume receiver.
            audioObject.SendMessage("SetVolume", 0);
        }
    }
}
