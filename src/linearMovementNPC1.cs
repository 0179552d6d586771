/*
 * Moves a rigidbody in a straight line along one local axis and loops it back to its start. Looper
 * puts it at startPos, holds it still for a random delay, plays its AudioSource if there is one,
 * then releases it. Update checks z first, then y, then x, and starts Looper once that world
 * coordinate reaches maxDist.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class linearMovementNPC1 : MonoBehaviour
{
	public float moveSpeed = 10;
	public Vector3 startPos;
	public float maxDist = 300;
	public float delay = 2.8f;
	public bool x;
	public bool y;
	public bool z = true;
	public bool hold;

	public void Start () {
		startPos = transform.position;
		hold = true;
		GetComponent<Rigidbody>().velocity = Vector3.zero; // stand still
		StartCoroutine(Looper());
	}
	public void Update () {
		if(hold) return;
		if(z) {
			GetComponent<Rigidbody>().velocity = transform.forward * Time.deltaTime * moveSpeed;
			if(transform.position.z >= maxDist) StartCoroutine(Looper());
		}
		else if(y) {
			GetComponent<Rigidbody>().velocity = transform.up * Time.deltaTime * moveSpeed;
			if(transform.position.y >= maxDist) StartCoroutine(Looper());
		}
		else if(x) {
			GetComponent<Rigidbody>().velocity = transform.right * Time.deltaTime * moveSpeed;
			if(transform.position.x >= maxDist) StartCoroutine(Looper());
		}
	}
	public IEnumerator Looper() {
		transform.position = startPos;
		// hold is set before the wait, so Update stops starting new Loopers while one is pending.
		hold = true;
		GetComponent<Rigidbody>().velocity = Vector3.zero; // stand still
		// With delay 2.8, the wait falls between 1.8 and 3.8 seconds.
		yield return new WaitForSeconds(Random.Range(delay-1,delay+1));
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		hold = false;
	}
}
