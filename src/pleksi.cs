/*
 * A hit from any layer other than 8 or 11 removes this object's collider and plays its sound. It
 * then gives each sirpaleet object a Rigidbody, one every 0.01 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pleksi : MonoBehaviour {
    public GameObject[] sirpaleet;

    
    /// <summary>
    /// Unity runs this as a coroutine, so the staggered waits do not block the frame.
    /// </summary>
    public IEnumerator OnCollisionEnter(Collision collision) {
        if (collision.gameObject.layer == 8 || collision.gameObject.layer == 11)
            yield break; // return
        
            // Tuho.
            Destroy(GetComponent<Collider>());
            if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();

            int i = 0;
            while (i < sirpaleet.Length) {
                // A shard that already has a Rigidbody is skipped, so it never gets a second one.
                if (sirpaleet[i].GetComponent<Rigidbody>() == null) sirpaleet[i].AddComponent(typeof(Rigidbody));
                yield return new WaitForSeconds(0.01f);
                i++;
            }
    }
}
