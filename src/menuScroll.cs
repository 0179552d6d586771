/*
 * Moves this object between the positions of cameraSpots. Gamepad axes and buttons call Backward,
 * Forward or StartGame. Each move sets target and starts a 0.4 second input lock. The current
 * index mones is copied to Score.alkuMenu, and Awake restores it from there unless aloitaNollasta
 * is set.
 */
using UnityEngine;
using System;

[System.Serializable]
public class menuScroll : MonoBehaviour
{
	public float speed = 6;
	public float minDist = 1;
	public Vector3 target;
	public float[] targets;
	public int mones;
	public int aloitusnumero = 1;
	private float clickdelay;
	private bool clickLock;
	public bool aloitaNollasta;
	public GameObject[] startButtons;
	public bool moving;
	private float floater;
	private float floater2;
	public GameObject[] cameraSpots; // replaces targets

	public void Awake() {
		Time.timeScale = 1;
		mones = aloitusnumero; // default 1 = ensikosketus
		if( !aloitaNollasta ) Aloituspaikka(Score.alkuMenu);
	}
	public void Update() {
		floater = Input.GetAxis("1_X axis");
		floater2 =  Input.GetAxis("1_5th axis");
		bool left = false;
		bool right = false;

		if(1 <= floater) right = true;
		else if(1 <= floater2) right = true;
		else if(floater <= -1) left = true;
		else if(floater2 <= -1) left = true;

		// clicklock
		if(clickdelay <= 0 ) clickLock = false;
		else {
			clickLock = true;
			// The lock lasts until clickdelay runs out, which is about 0.4 seconds after each
			// move.
			clickdelay -= Time.deltaTime;
		}
		
		// If one axis is fully right and the other fully left, Backward wins, because this test
		// checks the raw axes first.
		if(left || Input.GetButtonDown("joystick 1 button 4") || floater <= -1 || floater2 <= -1) Backward();
		else if(right || Input.GetButtonDown("joystick 1 button 5") || floater >= 1 || floater2 >= 1) Forward();

		if(Input.GetButtonDown("joystick 1 button 10") || Input.GetButtonDown("joystick 1 button 0")) StartGame();

		// While moving, the position is set to target outright. Each move therefore finishes in
		// one frame, and the distance check below clears moving.
		if(moving) transform.position = target; // to prevent object from overshooting
		float dist = Vector3.Distance(target,transform.position);
		if(dist < minDist)
		{
			transform.position = target;
			moving = false;
		}
	}
	public void Forward() {
		Debug.Log("forward");
		if(moving || clickLock) return;
		moving = true;
		clickdelay = 0.4f;
		mones++;
		// Forward wraps to aloitusnumero rather than 0. For example, with 5 spots and
		// aloitusnumero 1, index 4 moves to 1.
		if(mones >= cameraSpots.Length) mones = aloitusnumero;
		target = cameraSpots[mones].transform.position;
		Score.alkuMenu = mones;
	}
	public void Backward() {
		Debug.Log("backward");
		if(moving || clickLock) return;
		moving = true;
		clickdelay = 0.4f;
		mones--;
		if(mones < 0 ) mones = 0;
		target = cameraSpots[mones].transform.position;
		Score.alkuMenu = mones;
	}
	public void StartGame() {
		if(clickLock) return;
		// Spots from index 2 onward map to startButtons, so spot 2 clicks startButtons[0], and
		// spots 0 and 1 start nothing.
		if( mones > 1 ) startButtons[mones-2].SendMessage("Click");
	}
	public void Aloituspaikka(int numero) {
		mones = numero;
		if(mones < 0) mones = 0;
		else if(mones >= cameraSpots.Length ) mones = cameraSpots.Length-1;
		target = cameraSpots[mones].transform.position;
		transform.position = target;
	}
	public void MoveTo(Vector3 where) {
		Debug.Log("moving to "+where);
		if(moving || clickLock) return;
		moving = true;
		clickdelay = 0.4f;
		target = where;
	}
}
