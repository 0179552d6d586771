/*
 * Averages the frame rate over each updateInterval and shows it in an attached GUIText, or as a
 * label when there is none.
 */
using UnityEngine;

[System.Serializable]
public class fps : MonoBehaviour{
	
	public float updateInterval = 0.5f;
	
	private float accum;
	private int frames;
	private float timeleft;
	
	public virtual void Start (){
		timeleft = updateInterval;
	}
	
	public virtual void Update (){
		timeleft -= Time.deltaTime;
		// Sums the per-frame rates scaled by timeScale, and dividing by frames gives the mean;
		// e.g. frames of 0.02 s and 0.025 s average 45 FPS.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if ( timeleft <= 0.0f ){
			
			GUIText gui;
			// add in info:
			if ( gui = GetComponent("GUIText") as GUIText )
				gui.text = "" + (accum/frames).ToString("f1")+"FPS";
			
			// reset timer:
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}

	public virtual void OnGUI (){
		if ( (GetComponent("GUIText") as GUIText) == null && frames > 0 )
			GUI.Label(new Rect(10,10,100,20), ""+ (accum/frames).ToString("f1")+"FPS");
	}

}
