/*
 * Goal starts a glow lasting kesto seconds, counts the goal and keeps the best goal count in
 * prefs. While the timer runs, Update calls Hehku to pulse the lamp color between yellow and red.
 * When the timer ends, Update hides the glow and resets the lamp to white.
 */
using System;
using UnityEngine;

[Serializable]
public class maaliLamppu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject valohehku;
	
	public UnityEngine.Renderer lamppuRendi;
	
	public float kesto = 2f;
	
	private float hehkunopeus = 0.6f;
	
	private float valoTimer;
	
	private UnityEngine.Renderer valoRendi;
	
	private UnityEngine.Color lerpedColor = UnityEngine.Color.yellow;
	
	public int currentGoalCount = 0;
	
	public virtual void Start()
	{
		{
			valoRendi = valohehku.GetComponent<UnityEngine.Renderer>();
		}
		valoRendi.enabled = false;
	}
	
	public virtual void Update()
	{
		if (!(valoTimer <= 0)) { Hehku(); }
		else
		{
			valoTimer = 0;
			valoRendi.enabled = false;
			lamppuRendi.material.color = UnityEngine.Color.white;
		}
	}
	
	public virtual void Goal()
	{
		valoTimer = kesto;
		valoRendi.enabled = true;
		currentGoalCount++;
		UnityEngine.PlayerPrefs.SetInt("LattyyPussiin", 1);
		// The first goal creates mostGoals; the next line raises it only when this session's count
		// beats the stored value.
		if (!UnityEngine.PlayerPrefs.HasKey("mostGoals")) { UnityEngine.PlayerPrefs.SetInt("mostGoals", currentGoalCount); }
		if ((currentGoalCount > UnityEngine.PlayerPrefs.GetInt("mostGoals"))) { UnityEngine.PlayerPrefs.SetInt("mostGoals", currentGoalCount); }
	}
	
	public virtual void Hehku()
	{
		valoTimer -= UnityEngine.Time.deltaTime;
		// PingPong over 0.6 seconds gives a value from 0 to 1; at time 0.3 it is 0.5, the halfway
		// color.
		float lerp = (UnityEngine.Mathf.PingPong(UnityEngine.Time.time, hehkunopeus) / hehkunopeus);
		lerpedColor = UnityEngine.Color.Lerp(UnityEngine.Color.yellow, UnityEngine.Color.red, lerp);
		lamppuRendi.material.color = lerpedColor;
	}
}
