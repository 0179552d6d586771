/*
 * Awake shows the failure text. Start then swaps in the free-credit wording when Random.Range(0,
 * 100) gives 0..18, which is 19 in 100 runs. Only the text changes here.
 */
using UnityEngine;
[System.Serializable]
public class adFailedReward : MonoBehaviour {
	public TextMesh teksti;

public void Awake () {
	if (!teksti) teksti = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
	
	teksti.text = "THE AD FAILED TO LOAD.\nPLEASE TRY AGAIN LATER.";
}

public void Start () {
int rando = Random.Range(0,100);

if (rando < 19)	{
teksti.text = "THE AD FAILED TO LOAD.\nPLEASE TRY AGAIN LATER.\n\nENJOY A FREE CREDIT THIS TIME!";
}
}

}
