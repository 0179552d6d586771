/*
 * Quits the application on Escape unless Purchase.isPaused is set.
 */
using UnityEngine;

[System.Serializable]
public class escape : MonoBehaviour{
	
	public virtual void Update (){
		if ( Input.GetKeyDown("escape") && !Purchase.isPaused )
			Application.Quit();
	}

}
