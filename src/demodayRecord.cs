/*
 * Sets this object's TextMesh to the stored player name followed by a new-highscore message.
 */
using UnityEngine;

[System.Serializable]
public class demodayRecord : MonoBehaviour{
	
	public TextMesh teksti;
	
	public virtual void Start (){
		
		teksti = gameObject.GetComponent("TextMesh") as TextMesh;
		teksti.text = PlayerPrefs.GetString("PlayerName")+" NEW HIGHSCORE!";

	}
}
