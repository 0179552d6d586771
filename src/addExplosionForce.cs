/*
 * At start, every child with a Renderer gets a Rigidbody if it lacks one, then a random twist and
 * an impulse pushing outward from this object's position.
 */
using UnityEngine;
[System.Serializable]
public class addExplosionForce : MonoBehaviour
{
private Component[] children;

public void  Start ()
	{
	// poksi
		children = GetComponentsInChildren(typeof(Renderer));
		foreach(Renderer child in children ){
		
		// if lacks component, add
			if (child.gameObject.GetComponent<Rigidbody>() == null) child.gameObject.AddComponent<Rigidbody>();
		
		// twist
			child.gameObject.GetComponent<Rigidbody>().AddTorque(transform.forward *Random.Range(-2,2),ForceMode.Impulse);
		
		// explode
			child.gameObject.GetComponent<Rigidbody>().AddExplosionForce(60, transform.position, 2.7f, 3.0f,ForceMode.Impulse);
		}


}
}
