/*
 * Gives the rigidbody one upward impulse of size force at start.
 */
using UnityEngine;
[System.Serializable]
public class addForce1 : MonoBehaviour {
	public float force = 9000;
	public Rigidbody rb;
	
	public void Start () {
		print("dafdadsg");
		if(!rb) rb =  GetComponent<Rigidbody>();
		rb.AddForce (Vector3.up * force, ForceMode.Impulse);
	}
}
