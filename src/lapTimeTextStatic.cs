/*
 * Shows a lap time on a TextMesh and fades it out. FormatTime builds mm:ss.hh text and hands it to
 * Show, which sets the text and full alpha. Update then lowers alpha to zero over duration
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class lapTimeTextStatic : MonoBehaviour
{
	public TextMesh tm;
	public string format = "F1";
	private string niceTime;
	public float duration = 1.5f;  // seconds
	private float alpha; // internal

	public void Start () {
		if(!tm) tm = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		alpha = 0; // internal var
		// set right alpha
		Color col = tm.color;
		col.a = alpha;
		tm.color = col;
	}
	public void Update () {
		if(alpha <= 0) return;
		if( alpha > 0 ) {
			alpha -= Time.deltaTime / duration;
			// set right alpha
			Color col = tm.color;
			col.a = alpha;
			tm.color = col;
		}
		else alpha = 0; // for alpha to not go negative
	}
	public void FormatTime(float aika) {
		// The time is handled in hundredths. For example, 75.456 s rounds to 7546, which splits
		// into 75 seconds and 46 hundredths and is shown as 01:15.46.
		int time = (int)Mathf.Round(aika*100);
		string my_timef = time.ToString("F0");
		if (my_timef.Length <= 1) my_timef = "0"+my_timef;
		string mins;
		string sec;
		string mils;
		sec = my_timef.Substring(0, my_timef.Length - 2);
		int a;
		// Times under one second leave an empty seconds string. TryParse then fails and sets a to
		// 0.
		if (int.TryParse (sec, out a)) a=int.Parse(sec);
		int min = (int)Mathf.Floor(a/60);
		a%=60;
		sec = ""+a; // lets make it a string!
		if(a < 10) sec = "0"+a;
		mins = ""+min;
		if(min < 10) mins = "0"+min;
		mils = my_timef.Substring(my_timef.Length - 2);
		niceTime = mins + ":" + sec + "." + mils;
		Show(niceTime);
	}
	public void Show(string teksti) {
		if(tm) tm.text = teksti;
		alpha = 1;
	}
}
