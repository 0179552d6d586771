/*
 * Shows or hides this button's text and renderers every frame, depending on disabled. A click
 * while it is enabled calls Mainos.PyydaInterstitiaali and plays a press sound.
 */
using UnityEngine;

[System.Serializable]
public class buttonAdsPls : MonoBehaviour {
    public Renderer taustalappu;
    public Renderer rendi;
    public bool disabled = false;
    public TextMesh teksti;

    
    public void Update() {
        // Nothing in this class clears the flag again, so once MainosRajoite is above zero the
        // button stays disabled.
        if (PlayerPrefs.GetInt("MainosRajoite") > 0) disabled = true;
        
        if (disabled) {
            if (teksti) teksti.text = "NO ADS AVAILABLE ATM.";
            if (taustalappu) taustalappu.enabled = false;
            if (rendi) rendi.enabled = false;
        } else {
            if (teksti) teksti.text = "BAD CREDIT? WATCH SOME ADS.";
            if (taustalappu) taustalappu.enabled = true;
            if (rendi) rendi.enabled = true;
        }
    }
    
    public void Click() {
        // A click on a disabled button does nothing.
        if (disabled) return;
        
        Mainos.PyydaInterstitiaali();
        if (GetComponent<AudioSource>()) { // button press ääni
            GetComponent<AudioSource>().Play();
        }   
    }
}
