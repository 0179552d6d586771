/*
 * Shows the world rank saved for the loaded level in PlayerPrefs under the scene name plus
 * "_rank", or "N/A" when no rank is saved.
 */
using System;
using UnityEngine;

[Serializable]
public class showRank : MonoBehaviour
{
	public TextMesh teksti;

    
    public virtual void Start(){
        
        if(!teksti) teksti = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
		teksti.text = " ";

		string levelcode = Application.loadedLevelName + "_rank";

		if(PlayerPrefs.HasKey(levelcode))
			teksti.text = "WORLD RANK: " + PlayerPrefs.GetString(levelcode);
		else
			teksti.text = "WORLD RANK: N/A";




		
	
    }

}
