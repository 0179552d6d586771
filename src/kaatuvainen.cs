using UnityEngine;

[System.Serializable]
public class kaatuvainen : MonoBehaviour {
	public bool heavy; // can't be knocked over by small hits
	public int hitpoints;
	public kaatuvainen() { // set init values
		hitpoints = 3; // supposed to be hit 3 times before knocking over
	}
	// add force to break hierarchy
	public void OnCollisionEnter(Collision collision) {
		// check heavy state
		if(!heavy) Bump();
		else if(collision.gameObject.tag == "Tank") Bump();
	}
	public void Bump() {
		if(Score.gameOver) return;
		if(GetComponent<Rigidbody>() == null) gameObject.AddComponent(typeof(Rigidbody));
		GetComponent<Rigidbody>().mass = 100; // after hit, heavier object than before
		GetComponent<Rigidbody>().AddForce(Vector3.up * 10 );
		hitpoints--;
		if(hitpoints <= 0) gameObject.tag = "Explodable"; // ready to blow
	}
}
