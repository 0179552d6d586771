/*
 * Shows its sprite only while Score.restart or Score.manualRestart is set, and switches to the
 * second frame once a manual restart is flagged.
 */
using System;

using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class restartGUISprite : MonoBehaviour
{
	public Sprite[] frames;
	private SpriteRenderer spriteRenderer;
	
	public restartGUISprite (){
	}
	
	public virtual void  Start (){
		// The cast throws if this renderer is not a SpriteRenderer.
		spriteRenderer = (SpriteRenderer)GetComponent<Renderer>();
		gameObject.GetComponent<Renderer>().enabled = false;
		// With fewer than two frames, the sprite keeps its own image and never switches.
		if (frames.Length > 1){
			spriteRenderer.sprite = frames[0];
		}
	}
	
	public virtual void  Update (){
		if (Score.restart || Score.manualRestart){
			gameObject.GetComponent<Renderer>().enabled = true;
		}else{
			gameObject.GetComponent<Renderer>().enabled = false;
		}
		if (Score.manualRestart && frames.Length > 1){
			spriteRenderer.sprite = frames[1];
		}
	}
}
