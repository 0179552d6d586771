/*
 * Advances the player's lap state when the player enters this trigger, but only if this object is
 * the waypoint the player has to reach next. Progress is kept in static fields on
 * lapCounterPlayer, so every checkpoint shares one counter. Passing waypoint 0 starts a new lap,
 * takes its time from Score and updates the fastest and slowest lap times in PlayerPrefs. After
 * each valid hit the waypoints are recoloured and any attached sound plays.
 */
using UnityEngine;

[System.Serializable]
public class checkpoint : MonoBehaviour{
	
	public Transform playerTransform;
	public int porttinumero;
	public lapTimeTextStatic lapText;
	public float currentLapTime;
	
	public virtual void Start (){
		if ( !playerTransform )
			playerTransform = GameObject.FindWithTag("Player").transform;
	}
	
	public virtual void OnTriggerEnter (Collider other){
		if ( other.gameObject.tag == "Player" )
			ActivateUusKoodi();
	}

	public virtual void ActivateUusKoodi (){
		
		if ( !playerTransform.GetComponent<lapCounterPlayer>() )
			return;
		
		// Hits on any other waypoint are ignored, so waypoints must be taken in array order.
		if ( transform == playerTransform.GetComponent<lapCounterPlayer>().waypoints[
				 lapCounterPlayer.currentCheckpoint
			 ].transform )
		{
			// On the last waypoint the index wraps to 0 instead of advancing; e.g. with 4
			// waypoints, index 3 resets to 0.
			if ( lapCounterPlayer.currentCheckpoint +1 < playerTransform.GetComponent<lapCounterPlayer>().waypoints.Length )
			{
				if ( lapCounterPlayer.currentCheckpoint == 0 )
				{
					lapCounterPlayer.currentLap++;
					// Skipped while the incremented counter is still 0 or less, so a counter that
					// starts at -1 records nothing on its first crossing.
					if ( lapCounterPlayer.currentLap > 0 )
					{
						Score.Lap(1);
						currentLapTime = Score.lapTime;
						lapText.FormatTime(currentLapTime);
						
						// The first recorded lap sets both stored records, so the comparisons
						// below always have a stored value to compare against.
						if ( !PlayerPrefs.HasKey("SlowestLap") )
							PlayerPrefs.SetFloat("SlowestLap", currentLapTime);
						
						if ( !PlayerPrefs.HasKey("lap_time") )
							PlayerPrefs.SetFloat("lap_time", currentLapTime);
						
						
						if ( currentLapTime < PlayerPrefs.GetFloat("lap_time") )
							PlayerPrefs.SetFloat("lap_time", currentLapTime);
						
						if ( currentLapTime > PlayerPrefs.GetFloat("SlowestLap") )
							PlayerPrefs.SetFloat("SlowestLap", currentLapTime);
						
						// Cleared only after it is stored, so the next lap is measured from zero.
						Score.lapTime = 0;
					}
				}
				lapCounterPlayer.currentCheckpoint++;
			} else
				lapCounterPlayer.currentCheckpoint = 0;
			
			Colors();
			
			if ( GetComponent<AudioSource>() )
				GetComponent<AudioSource>().Play();
		}
	}
	
	/// <summary>
	/// Paints every waypoint red and then the one at the current index green; it runs after the
	/// index moves, so green marks the next target.
	/// </summary>
	public virtual void Colors (){
		foreach ( var wp in playerTransform.GetComponent<lapCounterPlayer>().waypoints )
			wp.GetComponent<Renderer>().material.color = Color.red;
		
		(playerTransform.GetComponent<lapCounterPlayer>().waypoints)[
			lapCounterPlayer.currentCheckpoint
			].GetComponent<Renderer>().material.color = Color.green;
	}
}
