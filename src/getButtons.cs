/*
 * Turns the mouse position or the Horizontal axis into static steering state: left and right flags
 * plus a steer value eased toward -1, 0 or 1.
 */
using UnityEngine;

[System.Serializable]
public class getButtons : MonoBehaviour{
	public static bool left,right;
	public static float steer = 0;
	public static float steerSpeed = 1;

	public Camera cam;
	
	/// <summary>
	/// Dead zone for the Horizontal axis; values from -0.4 to 0.4 count as centred.
	/// </summary>
	private float treshold = 0.4f;
	private float timer;
	private bool timerDone;
	
	public static void SetSteering( float steering, string kuka )
	{
		steerSpeed = steering;
		Debug.Log("Steering speed set to: " + steerSpeed + " by " + kuka );
	}
	
	public virtual void Start (){
		if ( !cam )
			cam = GetComponent("Camera") as Camera;
	}
	
	public virtual void Update (){
		
		if ( timer > 0 )
			timer -= Time.deltaTime;
		if ( timer <= 0 )
			timerDone = true;
		else
			timerDone = false;
		
		// With two or more touches down, input handling is skipped, so steer and the flags keep
		// their last values.
		if ( Input.touchCount > 1 )
			return;
		
		Hiiri();
	}
	
	public virtual void Hiiri (){
		// A held mouse button steers toward the half of the screen that is pressed, and a press
		// exactly on the centre line eases steer back to zero.
		if ( Input.GetMouseButton(0) )
			if ( Input.mousePosition.x > Screen.width / 2 )
				Right();
			else if ( Input.mousePosition.x < Screen.width / 2  )
				Left();
			else
				Zero();
		else if ( Input.GetAxis("Horizontal") > treshold )
			Right();
		else if ( Input.GetAxis("Horizontal") < -treshold )
			Left();
		else
			Zero();
		
	}
	
	/// <summary>
	/// Reads the same axis as the keyboard path of Hiiri, and also maps joystick buttons 9 and 11
	/// to right and 8 and 10 to left.
	/// </summary>
	public virtual void Muu (){
		if ( Input.GetAxis("Horizontal") > treshold || Input.GetButton("joystick button 9") || Input.GetButton("joystick button 11") )
			Right();
		else if ( Input.GetAxis("Horizontal") < -treshold || Input.GetButton("joystick button 8") || Input.GetButton("joystick button 10") )
			Left();
		else
			Zero();
	}
	
	public virtual void Left (){
		left = true;
		right = false;
		// Lerp moves steer a fraction of the remaining way each frame; e.g. at steerSpeed 1 and 60
		// FPS, steer goes from 0 to about -0.017.
		steer = Mathf.Lerp(steer, -1, Time.deltaTime*steerSpeed);
	}
	
	public virtual void Right (){
		right = true;
		left = false;
		steer = Mathf.Lerp(steer, 1, Time.deltaTime*steerSpeed);
	}
	
	public virtual void Zero (){
		left = false;
		right = false;
		steer = Mathf.Lerp(steer, 0, Time.deltaTime*steerSpeed);
	}

}
