/*
 * Boot scene: forces quality level 0 and 60 fps, and writes default PlayerPrefs only for keys that
 * are missing. It also advances the StartNumber launch counter, which splashScreen2 compares with
 * 3 to decide on the rate scene. After delay seconds it saves the prefs and loads whereTo.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class splashScreen : MonoBehaviour
{
	public string whereTo = "title";
	public float delay = 1.6f;
	string characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    string code = string.Empty;
    int desiredCodeLength = 5;
    int moneskaynnistys;

    public void Awake()
    {
        QualitySettings.SetQualityLevel(0, true);
        PlayerPrefs.SetInt("FirstBoot", 1);
    }

	public IEnumerator Start()
	{
        Application.targetFrameRate = 60;

        if(!PlayerPrefs.HasKey("MusicVolume")) PlayerPrefs.SetFloat("MusicVolume", 1);
        if(!PlayerPrefs.HasKey("SFXVolume")) PlayerPrefs.SetFloat("SFXVolume", 1);
        if(!PlayerPrefs.HasKey("Score")) PlayerPrefs.SetInt("Score", 0);
        if(!PlayerPrefs.HasKey("WeatherChanges")) PlayerPrefs.SetInt("WeatherChanges", 0);

        // The loop runs desiredCodeLength (5) times, and the counter update inside it runs on each
        // pass, so StartNumber moves five steps per boot. With NagTime 3 and StartNumber 0 it goes
        // 1, 2, 3, 0, 1 and ends at 1.
        while (code.Length < desiredCodeLength)
        {
            code += characters[Random.Range(0, characters.Length)];
            Score.alkuMenu = 1;
            if(!PlayerPrefs.HasKey("StartNumber")) PlayerPrefs.SetInt("StartNumber", 0);
            if(!PlayerPrefs.HasKey("NagTime")) PlayerPrefs.SetInt("NagTime", 3);

            moneskaynnistys = PlayerPrefs.GetInt("StartNumber");
            // Below NagTime the counter increments; at or above it, it wraps to 0. With NagTime 3
            // the values cycle 0, 1, 2, 3, 0.
            if (moneskaynnistys < PlayerPrefs.GetInt("NagTime"))
            {
                moneskaynnistys = moneskaynnistys + 1;
            }
            else
            {
                moneskaynnistys = 0;
            }
            PlayerPrefs.SetInt("StartNumber", moneskaynnistys);

        }

        yield return new WaitForSeconds(delay);

        if(!PlayerPrefs.HasKey("PlayerName")) PlayerPrefs.SetString("PlayerName", string.Empty);
        if(!PlayerPrefs.HasKey("RecordName")) PlayerPrefs.SetString("RecordName", string.Empty);
        // Save flushes all of the defaults written above before the scene changes.
        PlayerPrefs.Save();
        
        Application.LoadLevel(whereTo);
	}

}
