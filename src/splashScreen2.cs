/*
 * After delay seconds, loads the rate scene when the stored StartNumber equals 3, and otherwise
 * loads whereTo.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class splashScreen2 : MonoBehaviour
{
	public string whereTo = "title";
	public float delay = 1.6f;

	public IEnumerator Start()
	{

		yield return new WaitForSeconds(delay);

		if(PlayerPrefs.GetInt("StartNumber") == 3)
        {
			Application.LoadLevel("rate");
		} else {
			Application.LoadLevel(whereTo);
		}
	}

}
