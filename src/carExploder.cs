/*
 * Turns this object into flying debris on its first collision with anything not tagged Ground or
 * Score. Bump adds a Rigidbody with mass 500 if none exists and blows it away from the object that
 * hit it.
 */
using UnityEngine;

public class carExploder : MonoBehaviour {
	bool bump=false;
	Transform bumper;
	public float impakti;
	public Vector3 suunta;
	Rigidbody rb;
	//Debrit to car.
	public void Start()
	{
		rb=GetComponent<Rigidbody>();
	}

	public void OnCollisionEnter(Collision collision)
	{
		// suunta and impakti are recorded on every collision, including ones that do not trigger
		// Bump.
		suunta =collision.gameObject.transform.forward;//usually zombies
		impakti = collision.relativeVelocity.magnitude;
		if(!bump && collision.gameObject.tag!="Ground" && collision.gameObject.tag!="Score")
		{
			bumper=collision.gameObject.transform;
			Bump();
		}
	}
	public void Bump()
	{
		bump=true;
		if(!(Rigidbody)gameObject.GetComponent(typeof(Rigidbody))){
			gameObject.AddComponent(typeof(Rigidbody));
			rb=GetComponent<Rigidbody>();
			rb.mass=500;}
		// The explosion has force 65000, radius 5 and upward modifier 3, centred on the object
		// that hit this one.
		rb.AddExplosionForce(65000,bumper.position,5,3);
	}
}
