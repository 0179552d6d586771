/*
 * Loads the whereTo scene on Escape; the press is logged but ignored while Purchase.isPaused is
 * set.
 */
using UnityEngine;

[System.Serializable]
public class escapeFromSelectionScreen : MonoBehaviour{
	
	public string whereTo = "title";
	
	public virtual void Update (){
		if ( Input.GetKeyDown("escape") )
		{
			print("escape pressed");
			if ( Purchase.isPaused )
				return;
			Application.LoadLevel(whereTo);
		}
	}
}
