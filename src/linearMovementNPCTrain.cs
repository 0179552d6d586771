/*
 * Runs a rigidbody repeatedly along one local axis. Looper hides all child renderers and resets
 * the object to startPos. It then waits delay plus or minus delayRandomFeed seconds and picks a
 * new moveSpeed. Next it sends TuhoaJuna to this object, plays any AudioSource and shows the
 * renderers again. Update drives the velocity and restarts Looper at maxDist.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class linearMovementNPCTrain : MonoBehaviour
{
	public float moveSpeed = 10;
	public Vector3 startPos;
	public float maxDist = 300;
	public float delay = 2.8f;
	public float delayRandomFeed = 1;
	public bool x;
	public bool y;
	public bool z = true;
	public bool hold;
	private Rigidbody rb;
	private Component[] children;

	public void Start () {
		rb = GetComponent<Rigidbody>();
		startPos = transform.position;
		rb.velocity = Vector3.zero; // stand still
		StartCoroutine(Looper());
	}
	public void Update () {
		if(hold) return;
		if(z) {
			rb.velocity = transform.forward * Time.deltaTime * moveSpeed;
			if(transform.position.z >= maxDist) StartCoroutine(Looper());
		}
		else if(y) {
			rb.velocity = transform.up * Time.deltaTime * moveSpeed;
			if(transform.position.y >= maxDist) StartCoroutine(Looper());
		}
		else if(x) {
			rb.velocity = transform.right * Time.deltaTime * moveSpeed;
			// Unlike the z and y branches, x measures the distance travelled from startPos, so a
			// run ends after travel in either x direction.
			if((Mathf.Abs(startPos.x-transform.position.x)) >= maxDist) StartCoroutine(Looper());
		}
	}
	public IEnumerator Looper() {
		hold = true;
		Visibility(false);
		transform.position = startPos;
		rb.velocity = Vector3.zero; // stand still
		yield return new WaitForSeconds(delay + Random.Range(-delayRandomFeed,delayRandomFeed));
		// The integer Random.Range gives 1600 to 3999.
		moveSpeed = Random.Range(1600,4000);
		gameObject.SendMessage("TuhoaJuna");
		if(GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
		hold = false;
		Visibility(true);
	}
	public void Visibility(bool show) {
		// Renderers are looked up again on each call, so children added later are hidden too.
		children = GetComponentsInChildren(typeof(Renderer));
		foreach(Component rend in children) {
			rend.GetComponent<Renderer>().enabled = show;	
		}
	}
}
