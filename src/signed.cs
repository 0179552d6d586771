/*
 * Shows or hides its renderer and optional collider according to the PlayerPrefs integer
 * "Registered", checked again every frame. With ra set, the object is visible only when the value
 * is 1, and otherwise only when it is 0, so any other value hides it in both modes.
 */
using System;
using UnityEngine;



[Serializable]
public class signed : MonoBehaviour
{
    public bool ra;
    public Renderer rendi;

    public Collider colli;

    public virtual void Start(){
		rendi = GetComponent<Renderer>();
		colli = GetComponent<Collider>();

		if(ra){
			
			if(PlayerPrefs.GetInt("Registered") == 1  ) Active();
			else Unactive();
		}
		else{
			
			if(PlayerPrefs.GetInt("Registered") == 0 ) Active();
			else Unactive();
		}
	}

	public virtual void Active(){
		rendi.enabled = true;

		// The collider may be absent, but Active and Unactive both need a renderer.
		if(colli)colli.enabled = true;
	}

	public virtual void Unactive(){
		rendi.enabled = false;

		if(colli)colli.enabled = false;
	}

	public virtual void Update(){
		if(ra){
			
			if(PlayerPrefs.GetInt("Registered") == 1  ) Active();
			else Unactive();
		}
		else{
			
			if(PlayerPrefs.GetInt("Registered") == 0 ) Active();
			else Unactive();
		}	
	}
   
}
