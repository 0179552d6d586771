/*
 * Drives forward at a constant speed while turning by steer. Handling reads the getButtons flags
 * or the horizontal axis, and Score.poisoned swaps left and right.
 */
using UnityEngine;
using System.Collections;[System.Serializable]
public class carDebug : MonoBehaviour {
	
	public float speed = 5;
	private float steer;
	
	public float turnSpeed = 5f;
	private float turnAngle;
	
	private Vector3 curVel = Vector3.zero;
	public void Start () {

	}
	
	public void Update () {
		Handling();
	 	

		// The turn rate is steer × turnSpeed × 30 degrees per second. Full steer with turnSpeed 5
		// gives 150°/s.
		turnAngle = steer * turnSpeed;
         // Steer
        transform.Rotate(Vector3.up*turnAngle*Time.deltaTime*30, Space.World);
		transform.Translate(Vector3.forward*speed*Time.deltaTime, Space.Self);
	}
	
	public void Handling () {
		if (getButtons.right || Input.GetAxis("Horizontal") > 0){
		// steer eases toward ±1 at rate deltaTime × turnSpeed. Right wins when both sides are
		// pressed.
		if (!Score.poisoned)steer = Mathf.Lerp(steer, 1, Time.deltaTime*turnSpeed);else steer = Mathf.Lerp(steer, -1, Time.deltaTime*turnSpeed);
		}
		else if (getButtons.left || Input.GetAxis("Horizontal") < 0){
		if (!Score.poisoned)steer = Mathf.Lerp(steer, -1, Time.deltaTime*turnSpeed);else steer = Mathf.Lerp(steer, 1, Time.deltaTime*turnSpeed);
		}
		else{

			// Releasing both sides snaps steer to zero with no ease-out.
			steer = 0;
			}
		
	}
	
}
