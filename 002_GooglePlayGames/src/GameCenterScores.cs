/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GameCenterScores : MonoBehaviour
{
}
