/*
 * On start, adds the stored <level>_time values of fifteen levels, saves the total as global_time,
 * and then asks the components on this object to submit scores through a SubmitAllScores message.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sumUpGlobalTime : MonoBehaviour
{
	public float summa;
	public string niceTime;

	public IEnumerator Start()
	{
        Time.timeScale = 1;

		            // PlayerPrefs.GetFloat returns 0 for a missing key, so levels that have never
		            // been played add nothing to the sum.
		            summa = 
		       		PlayerPrefs.GetFloat("mall_time") + 
		       		PlayerPrefs.GetFloat("suburbia_time") +
		       		PlayerPrefs.GetFloat("cemetery_time") +
		       		PlayerPrefs.GetFloat("highway_time") +
		       		PlayerPrefs.GetFloat("square_time") +
		       		PlayerPrefs.GetFloat("oldtown_time") +
		       		PlayerPrefs.GetFloat("desert_time") +
		       		PlayerPrefs.GetFloat("arena_time") +
		       		PlayerPrefs.GetFloat("airport_time") +
		       		PlayerPrefs.GetFloat("beach_time") +
		       		PlayerPrefs.GetFloat("hockey_time") +
		       		PlayerPrefs.GetFloat("finland_time") +
		       		PlayerPrefs.GetFloat("trailerpark_time") +
		       		PlayerPrefs.GetFloat("launchsite_time") +
		       		PlayerPrefs.GetFloat("moon_time");

        PlayerPrefs.SetFloat("global_time", summa);
        yield return StartCoroutine(PushScores());
	}

	public IEnumerator PushScores() 
    {
        // With DontRequireReceiver the message does nothing, instead of logging an error, when no
        // component here has SubmitAllScores.
        gameObject.SendMessage("SubmitAllScores", SendMessageOptions.DontRequireReceiver);
        yield return null;
    }


	public void PlayerName() 
    {
    }

    public void Scoret()
    {
    }


}
