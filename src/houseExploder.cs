/*
 * Each child with a Rigidbody is pushed outward from this object's centre, slightly upward, then
 * falls under gravity and spins.
 */
using UnityEngine;

[System.Serializable] public class houseExploder : MonoBehaviour  {
	public float radius = 5.0f;
	public float power = 10.0f;
	public void Start () {
		foreach (Transform T in transform) {
			Rigidbody rb = T.GetComponent<Rigidbody>();
			if (rb)
			{
		        var dir = (T.position - transform.position);
		        dir.Normalize();
		        // Tilts the push upward.
		        dir += new Vector3(0, 0.2f, 0);
		        rb.AddForce(dir * 150);
		        rb.useGravity = true;
		        rb.AddTorque(10, 5, 0);
		    }
		}
	}
}
