/*
 * Toggles the WeatherChanges PlayerPrefs value between 0 and 1 on each click and shows the result
 * as ON or OFF text.
 */
using UnityEngine;
using System.Collections;
 
public class buttonWeather : MonoBehaviour {
 	public Material[] materials;
 	public TextMesh teksti;
 	public string initText = "QUIT";
 	private string loadText = "LOADING";
 	public int i;
 	public virtual void Start () {
		i = PlayerPrefs.GetInt("WeatherChanges");
		if (teksti) teksti.text = initText;
		 if (i>0)
			teksti.text = "WEATHER: ON";
		else 
			teksti.text = "WEATHER: OFF";
 	}
	public virtual IEnumerator Click () {
		// materials[1] is the pressed look and materials[0] is restored after 0.1 seconds. Either
		// step is skipped if the array is too short.
		if (materials.Length > 1) GetComponent<Renderer>().material = materials[1];
		// The scale is reset so that the scaled-time wait below can finish.
		Time.timeScale=1;
		if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
 
 		yield return new WaitForSeconds(0.1f);
		 
		if (materials.Length > 0) GetComponent<Renderer>().material = materials[0];
 		if (i < 1) {
 			i=1;
 			teksti.text = "WEATHER: ON";
 			PlayerPrefs.SetInt("WeatherChanges", i);
 		}
 		else
 		{
			i=0;
			teksti.text = "WEATHER: OFF";
			PlayerPrefs.SetInt("WeatherChanges", i);
		}		 
 	}
}
