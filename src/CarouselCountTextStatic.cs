/*
 * Shows a number or text on a TextMesh, then fades its alpha from 1 to 0 over duration seconds.
 * Start hides the text, and each Show or FormatTime call makes it fully visible again.
 */
using UnityEngine;

public class carouselCountTextStatic : MonoBehaviour {
	public TextMesh tm;
	string niceTime;
	public float duration=1.5f;
	float alpha;
	
	public void Start()	
	{
		if(!tm)tm=(TextMesh)gameObject.GetComponent(typeof(TextMesh));
		alpha=0;
		tm.color= new Color(tm.color.r,tm.color.g,tm.color.b,alpha);
	}
	public void Update()
	{
		if(alpha<=0) return;
		else if(alpha >0){
			// With duration 1.5 at 60 frames per second, alpha drops about 0.011 per frame and
			// reaches zero after 90 frames.
			alpha-=Time.deltaTime/duration;
			Color c = tm.color;c.a=alpha;
			tm.color=c;
		}else alpha=0;
	}
	public void FormatTime(int aika)
	{
		niceTime = string.Empty + aika;
		Show(niceTime);
	}
	public void Show(string teksti)
	{
		if(tm)tm.text=teksti;
		alpha=1;
	}
}
