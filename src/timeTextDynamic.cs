/*
 * While a run is in progress, shows Score.time as mm:ss.s and turns the text recordtimeColor once
 * the time passes the value stored for this scene under "<scene>_time".
 */
using UnityEngine;
using System;

[System.Serializable]
public class timeTextDynamic : MonoBehaviour
{
    public TextMesh tm;
    public string format = "F1";
    public Color recordtimeColor = Color.yellow;
	private float levelRecord;
	private string levelcode;
    Renderer rendi;
	
	public void Start()
	{
        rendi = GetComponent<Renderer>();
		tm = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
		levelcode = Application.loadedLevelName + "_time";
		levelRecord = PlayerPrefs.GetFloat(levelcode);
	}

	public void Update()
	{
		if(Score.gameOver || !Score.gameStarted) return;
		FormatTime();
	}

	public void FormatTime()
	{
		float minutes = Mathf.Floor(Score.time / 60);
		float seconds = Score.time % 60;
		string kasi = seconds.ToString(format);

		string niceTime = null;
		// Seconds below 10 get a leading zero. At 125.3 s this gives minutes 2 and "5.3", which
		// becomes "05.3", so the output is "02:05.3". The :00 format has no effect on the string
		// argument.
		if (float.Parse(kasi) < 10) niceTime = "0" + kasi; else niceTime = kasi;
		string output = string.Format("{0:00}:{1:00}", minutes, niceTime);

		if (Score.time > levelRecord)
        {

            rendi.material.color = recordtimeColor;
        }

        tm.text = output;
	}
}
