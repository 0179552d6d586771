/*
 * Loads the whereTo scene whenever Escape is pressed.
 */
using UnityEngine;

[System.Serializable]
public class escapeGoTo : MonoBehaviour{
	
	public string whereTo = "title";
	
	public virtual void Update (){
		if ( Input.GetKeyDown("escape") )
			Application.LoadLevel(whereTo);
	}

}
