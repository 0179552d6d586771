/*
 * The Click coroutine shrinks this object to 90% of its start scale for 0.1 s, then restores the
 * scale and opens url.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class openUrl : MonoBehaviour {

    public string url = "http://facebook.com/";
    private Vector3 startScale;
    private Vector3 onClickScale;
    
    public void Start () {
        // The scale is captured once here, so Click later restores this value even if other code
        // has changed the scale.
        startScale = transform.localScale;
        onClickScale = startScale * 0.9f;
    }
    
    public IEnumerator Click() {
        transform.localScale = onClickScale;
        yield return new WaitForSeconds(0.1f);
        transform.localScale = startScale;
        Application.OpenURL(url);
    }
}
