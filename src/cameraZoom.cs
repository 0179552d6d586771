using UnityEngine;

[System.Serializable]
public class cameraZoom : MonoBehaviour {

	public Camera cam;

	private float zoomSpeed = 0.9f; // kamaran kuinka nopeasti zoomaa kun peli on loppunut
	private float targetZoomSize = 16; // mihin kamara zoomaa kun peli loppuu
	
	void Start () {
		
		if (!cam) cam = (Camera)gameObject.GetComponent(typeof(Camera));
		
	}
	// Update is called once per frame
	void Update () {
		// jos peli loppuu kamera "zoomaa" 
		if (Score.gameOver)
		{
			cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, targetZoomSize, Time.deltaTime * zoomSpeed);
		}
	}
}
