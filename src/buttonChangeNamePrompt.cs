/*
 * Confirms a name entry when Escape or Return is pressed. It shows the pressed material briefly
 * and records NameEntered in player settings. It then waits for the changeName component's
 * ChangeName coroutine, run with the stored PlayerName, and chooses whether to load a scene from
 * the result.
 */
using System;
using UnityEngine;
using Boo.Lang;
using System.Collections.Generic;

[Serializable]
public class buttonChangeNamePrompt : MonoBehaviour
{
    public Material[] materials;

    public string whereTo;

    private string secretKey;

    public string aika;

    public float aikaNum;

    public Renderer rendi;

    public buttonChangeNamePrompt()
    {
        this.whereTo = "title";
        this.secretKey = "SECRET_KEY_PLACEHOLDER";
    }

    public virtual void Start()
    {
        this.rendi = this.GetComponent<Renderer>();
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
        {
            this.StartCoroutine(this.Click());
        }
    }

    public virtual System.Collections.IEnumerator Click()
    {
        this.rendi.material = this.materials[1];
        // Setting time scale to 1 lets the scaled WaitForSeconds below finish even if the game was
        // paused at zero.
        Time.timeScale = 1f;
        if (this.GetComponent<AudioSource>())
        {
            this.GetComponent<AudioSource>().Play();
        }
        yield return new WaitForSeconds(0.1f);
        this.rendi.material = this.materials[0];
        PlayerPrefs.SetInt("NameEntered", 1);
        PlayerPrefs.Save();
        // A changeName component must be on this same object, and Click waits here until its
        // coroutine ends.
        yield return this.StartCoroutine(((changeName)this.gameObject.GetComponent(typeof(changeName))).ChangeName(PlayerPrefs.GetString("PlayerName")));
        if (PlayerPrefs.GetInt("NameChanged") > 0)
        {
            Application.LoadLevel(this.whereTo);
        }
        else if (PlayerPrefs.GetInt("NameChanged") <= 0 && ((changeName)this.gameObject.GetComponent(typeof(changeName))).namechanged)
        {
            // NameChanged is zero or less but the component reports a change, so it waits 2.2 s
            // and restores PlayerName from RecordName before leaving. In any other case the scene
            // stays as it is.
            yield return new WaitForSeconds(2.2f);
            PlayerPrefs.SetString("PlayerName", PlayerPrefs.GetString("RecordName"));
            Application.LoadLevel(this.whereTo);
        }
    }
}
