/*
 * Remembers its start position, returns there with zero velocity on Blocker, and plays a hit sound
 * on collisions.
 */
using UnityEngine;

[System.Serializable]
public class kiekko : MonoBehaviour
{
	public Vector3 startSpot;
	public AudioSource myAudio;
	public AudioClip[] clips;

	public void Start() {
		startSpot = transform.position;
		if(!myAudio) myAudio = GetComponent<AudioSource>();
	}
	public void Blocker() {
		transform.position = startSpot;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
	public void OnCollisionEnter(Collision collision) {
		// At least two clips are needed, because non-Player hits use clips[1].
		if(collision.gameObject.layer == 8 || collision.gameObject.layer == 11 || clips.Length < 2) return;
		if(myAudio != null && !myAudio.isPlaying) {
			if(collision.gameObject.tag == "Player") myAudio.clip = clips[0];
			else myAudio.clip = clips[1];
			myAudio.Play();
		}
	}
}
