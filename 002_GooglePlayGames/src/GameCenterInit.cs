/*
 * Creates the GooglePlaySingleton instance when the component wakes.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GameCenterInit : MonoBehaviour
{
    void Awake()
    {
		GooglePlaySingleton master = GooglePlaySingleton.Instance;
    }
}
