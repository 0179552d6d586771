/*
 * Logs one finished run, then sends it as a Unity Analytics custom event named gameOver with
 * level, score, car and enemiesDown as parameters.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class basicGameOverInfo : MonoBehaviour {



	public void Analytiikka(string level, float score, string car, int enemiesDown)
	{
		Debug.Log("analytiikkaData: " + level + " " + score + " " + car + " " + enemiesDown);

		string eventName = "gameOver";

		
		var rawData = new Dictionary<string, object>();
	
		rawData.Add("level", level);
		rawData.Add("score", score);
		rawData.Add("car", car);
		rawData.Add("enemiesDown", enemiesDown);


		Analytics.CustomEvent(eventName, rawData);



	}
	

}
