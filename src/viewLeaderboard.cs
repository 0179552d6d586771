/*
 * Click plays an optional sound, shrinks the button to 88% width and 90% height, waits 0.1 s,
 * restores the scale, then sends ShowLeaderboard with the leaderboard name to this object's
 * components.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class viewLeaderboard : MonoBehaviour {
   
 	private Vector3 startScale;
	private Vector3 onClickScale;
	public string leaderboard = "mall_time";
 
    public void Start () {
 
        startScale = transform.localScale;
		onClickScale =  new Vector3(startScale.x*0.88f,startScale.y*0.9f,startScale.z);
    }
 
    public IEnumerator Click () {
	if (GetComponent<AudioSource>()) GetComponent<AudioSource>().Play();
	transform.localScale = onClickScale;
	// WaitForSeconds uses scaled time and would never finish while timeScale is 0, so the wait is
	// skipped when paused.
	if (Time.timeScale > 0) yield return new WaitForSeconds(0.1f);
	transform.localScale = startScale;
	gameObject.SendMessage("ShowLeaderboard", leaderboard);
    }
}
