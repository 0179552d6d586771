/*
 * Counts how many times the player circles a set of waypoints, using static progress on
 * carouselCounterPlayer that all instances share. A trigger hit counts only when this object is
 * the waypoint at the current index. When waypoint 0 is reached a lap is added and the count is
 * shown. From the fifth lap on, the count is also stored in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class checkpointCarousel : MonoBehaviour{
	
	public Transform playerTransform;
	public carouselCountTextStatic lapText;
	public int currentLapNumber;
	
	public virtual void Start (){
		if ( !playerTransform )
			playerTransform = GameObject.FindWithTag("Player").transform;
		
		print("loydetty: "+playerTransform.gameObject.name);
		currentLapNumber = 0;
	}
	
	public virtual void OnTriggerEnter (Collider other){
		if ( other.gameObject.tag == "Player" )
			ActivateUusKoodi();
	}

	public virtual void ActivateUusKoodi (){
		
		if ( !playerTransform.GetComponent("carouselCounterPlayer") )
			return;
		
		// Waypoints have to be entered in array order; any other waypoint leaves the state
		// unchanged.
		if ( transform == (playerTransform.GetComponent("carouselCounterPlayer") as carouselCounterPlayer).waypoints[
				 carouselCounterPlayer.currentCheckpoint
			 ].transform )
		{
			if ( carouselCounterPlayer.currentCheckpoint +1 < 
				(playerTransform.GetComponent("carouselCounterPlayer") as carouselCounterPlayer).waypoints.Length )
			{
				if ( carouselCounterPlayer.currentCheckpoint == 0 )
				{
					carouselCounterPlayer.currentLap++;
					if ( carouselCounterPlayer.currentLap > 0 )
					{
						lapText.FormatTime(carouselCounterPlayer.currentLap);
						// Only counts above 4 are saved; e.g. lap 5 writes 5 and lap 4 writes
						// nothing. The stored value is overwritten without being compared with an
						// earlier one.
						if ( carouselCounterPlayer.currentLap > 4 )
							PlayerPrefs.SetInt("carouselCount", carouselCounterPlayer.currentLap);
					}
				}
				carouselCounterPlayer.currentCheckpoint++;
			} else
				carouselCounterPlayer.currentCheckpoint = 0;
		}
	}
	
	/// <summary>
	/// Marks the waypoint at the current index green and every other waypoint red.
	/// </summary>
	public virtual void Colors (){
		foreach ( var wp in 
					(playerTransform.GetComponent("carouselCounterPlayer") as carouselCounterPlayer).waypoints )
			wp.GetComponent<Renderer>().material.color = Color.red;
		
		((playerTransform.GetComponent("carouselCounterPlayer") as carouselCounterPlayer).waypoints)[
			carouselCounterPlayer.currentCheckpoint
			].GetComponent<Renderer>().material.color = Color.green;
	}
}
