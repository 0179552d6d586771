using UnityEngine;

[System.Serializable]
public class cameraMovementAfterGameOver : MonoBehaviour {

	private float cameraSpeed = 0.08f; // nopeus miten camera liikkuu kun peli loppuu
	private float targetHeight = 1; // korkeus mihin camera liikkuu kun peli loppuu
	
	// Update is called once per frame
	void Update () {
		// jos peli loppuu
		if (Score.gameOver)
		{
			// luodaan uusi muuttuja newHeight joka saa arvoksi uuden liikkuvan arvon
			float newHeight = Mathf.Lerp(transform.position.y, targetHeight, Time.deltaTime * cameraSpeed);
			Vector3 newPosY = transform.position;
			newPosY.y = newHeight;
			// camara saa uuden arvon samalla liikkuen eli y arvo liikkuu samalla		
			transform.position = newPosY;
		}
	}
}
