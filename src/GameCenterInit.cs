/*
 * Creates the GPSingleton instance when the component wakes.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GameCenterInit : MonoBehaviour
{
    void Awake()
    {
		GPSingleton master = GPSingleton.Instance;
    }
}
