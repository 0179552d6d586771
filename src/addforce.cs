/*
 * Pushes the rigidbody along its forward direction each physics step while thrust decays. At a
 * 0.02 s step, thrust keeps 90% per step, so 9000 falls below 0.1 after about 108 steps, about 2.2
 * s.
 */
using UnityEngine;
[System.Serializable]
public class addForce : MonoBehaviour {
public float thrust = 9000;
	public Rigidbody rb;
	
	public void Start () {
		if(!rb) rb =  GetComponent<Rigidbody>();
	}
	
	public void FixedUpdate () {
	
		if(thrust > 0.1f){
		rb.AddForce(transform.forward * thrust);
		thrust = Mathf.Lerp(thrust, 0, Time.deltaTime*5);
		}
		else {
		thrust=0;
		}
	}
}
