/*
 * After game over, formats Score.time on every frame as mm:ss.cc, shows it, and publishes it in
 * Score.niceTime.
 */
using UnityEngine;
using System;

[System.Serializable]
public class timeTextStatic : MonoBehaviour
{
    public TextMesh tm;
    public string format = "F1";
    string niceTime; 
	
    public void Start()
	{
		tm = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
	}

    public void Update()
    {
        if(!Score.gameOver) return;
        FormatTime();
    }

	public void FormatTime()
	{
        // Works in hundredths. For example, 83.456 s rounds to 8346: "83" is the whole seconds and
        // "46" the fraction, giving "01:23.46".
        int aikakloger = (int)(Mathf.Round(Score.time * 100));
        string kasi = aikakloger.ToString("F0");
        // Padding to at least two digits keeps both Substring calls valid. For example, 5
        // hundredths becomes "05", with an empty seconds part.
        if(kasi.Length <= 1) kasi = "0" + kasi;
		string sekunnit = kasi.Substring(0, kasi.Length - 2);
        int seconds;
        // TryParse sets seconds to 0 when it fails, as it does on an empty string, so 0.05 s shows
        // as "00:00.05".
        if(int.TryParse(sekunnit, out seconds)) seconds = int.Parse(sekunnit);
        int mins = (int) Mathf.Floor (seconds / 60);
        seconds = seconds % 60;

        sekunnit = string.Empty + seconds;
        if(seconds < 10) sekunnit = "0" + seconds;
        string minuutit = string.Empty + mins;
        if(mins < 10) minuutit = "0" + mins;

        string vikat = kasi.Substring( kasi.Length - 2 );
        niceTime = minuutit + ":" + sekunnit + "." + vikat;
        Score.niceTime = niceTime;
		tm.text = niceTime;
	}

}
