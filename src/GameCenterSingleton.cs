/*
 * Declares a class whose only member is an empty constructor.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GameCenterSingleton
{
    public GameCenterSingleton()
    {
    }

}
