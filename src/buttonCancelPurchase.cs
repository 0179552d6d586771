/*
 * Escape while Purchase.isPaused, or a direct Click call, plays the press sound and then calls
 * Purchase.UnPause 0.4 s later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class buttonCancelPurchase : MonoBehaviour {
    
    public void Update() {
        if (Input.GetKeyDown(KeyCode.Escape) && Purchase.isPaused == true)
            StartCoroutine(Click());
    }
    
    public IEnumerator Click() {
        if (GetComponent<AudioSource>()) { // button press ääni
            GetComponent<AudioSource>().Play();
        }

        // WaitForSeconds counts scaled time, so this delay does not pass while Time.timeScale is
        // 0.
        yield return new WaitForSeconds(0.4f);
        Purchase.UnPause();
    }   
}
