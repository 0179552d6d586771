/*
 * On impact, spawns firePrefab at ground level under this object and pushes every rigidbody within
 * radius with an explosion force lifted by an upward modifier of 3.
 */
using UnityEngine;

public class setFireOnCollision : MonoBehaviour {
	
	public GameObject firePrefab;
	public float radius = 5.0f;
	public float power = 30000.0f;
	public float minMagnitude = 15;
	
	
	public void OnCollisionEnter(Collision collision) {
		// Player and Enemy hits always go off, while other objects trigger only when the relative
		// speed exceeds minMagnitude.
		if (collision.gameObject.tag != "Player" && collision.gameObject.tag != "Enemy")
		if (collision.relativeVelocity.magnitude <= minMagnitude) {
			return;
		}
		if (firePrefab) Instantiate(firePrefab, new Vector3(transform.position.x,0,transform.position.z), Quaternion.identity);
    	Vector3 explosionPos = new Vector3(transform.position.x,0,transform.position.z);

    Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
    foreach (Collider hit in colliders) {
        if (hit && hit.GetComponent<Rigidbody>())
            hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0f);
    }
	}
}
