/*
 * Picks a random light color at start; for the upper color indices it also turns on rain, spawns
 * the ambient prefab and starts a repeating thunder check. While thunderTimer runs, Update shows a
 * white flash at lightningIntensity, and otherwise restores the saved color and intensity. The
 * component removes itself in Awake when weather changes are off or the third-person key exists.
 */
using System;
using UnityEngine;

[Serializable]
public class lamppuPreset : UnityEngine.MonoBehaviour
{
	public UnityEngine.Color[] color;
	
	public float minTime = 0.5f;
	
	public float lightningDuration = 0.2f;
	
	public float lightningIntensity = 2.2f;
	
	public float threshold = 0.7f;
	
	public UnityEngine.Light myLight;
	
	public bool thunder = true;
	
	public bool booli;
	
	public int sade = 3;
	
	private float thunderTimer;
	
	public UnityEngine.Color usedColor;
	
	public float usedIntensity;
	
	public UnityEngine.GameObject rain;
	
	public UnityEngine.GameObject ambient;
	
	public virtual void Awake()
	{
		// A missing WeatherChanges key reads as 0, so weather stays off unless the stored value is
		// 1 or more.
		if ((((UnityEngine.PlayerPrefs.GetInt("WeatherChanges")) < 1) || (UnityEngine.PlayerPrefs.HasKey("ThirdPersonMode"))))
		{
			UnityEngine.Object.Destroy(this);
			return;
		}
	}
	
	public virtual void Start()
	{
		if ((UnityEngine.PlayerPrefs.HasKey("ThirdPersonMode"))) { return; }
		if ((null != rain)) { rain.SetActive(false); }
		if ((null == myLight)) { myLight = (UnityEngine.Light)GetComponent(typeof(UnityEngine.Light)); }
		int alea = UnityEngine.Random.Range(0, color.Length);
		gameObject.GetComponent<UnityEngine.Light>().color = color[alea];
		// The color and intensity are saved so Update can restore the light after each flash.
		usedColor = gameObject.GetComponent<UnityEngine.Light>().color;
		usedIntensity = gameObject.GetComponent<UnityEngine.Light>().intensity;
		// Indices at or above sade count as stormy: with 5 colors and sade 3, indices 3 and 4
		// bring rain.
		if ((alea >= sade))
		{
			if (thunder) { UnityEngine.Object.Instantiate(ambient); }
			if ((null != rain)) { rain.SetActive(true); }
			// Checks run every minTime seconds after a 2-second wait.
			if (thunder) { InvokeRepeating("Thunder", 2, minTime); }
		}
	}
	
	public virtual void Update()
	{
		if ((UnityEngine.PlayerPrefs.HasKey("ThirdPersonMode"))) { return; }
		if (!thunder) { return; }
		if ((thunderTimer > 0))
		{
			booli = true;
			gameObject.GetComponent<UnityEngine.Light>().color = UnityEngine.Color.white;
			gameObject.GetComponent<UnityEngine.Light>().intensity = lightningIntensity;
			thunderTimer -= UnityEngine.Time.deltaTime;
		}
		else
		{
			booli = false;
			gameObject.GetComponent<UnityEngine.Light>().color = usedColor;
			gameObject.GetComponent<UnityEngine.Light>().intensity = usedIntensity;
		}
	}
	
	public virtual void Thunder()
	{
		if ((UnityEngine.PlayerPrefs.HasKey("ThirdPersonMode"))) { return; }
		// No new strike can start while a flash is still running.
		if (!(thunderTimer <= 0)) { return; }
		// A strike happens only when the roll is at or above threshold, which is about 30% of
		// checks at 0.7.
		if (!(UnityEngine.Random.value < threshold))
		{
			thunderTimer = lightningDuration;
			if ((null != GetComponent<UnityEngine.AudioSource>())) { GetComponent<UnityEngine.AudioSource>().Play(); }
		}
	}
}
