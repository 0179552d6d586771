/*
 * Declares an empty class with no members.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GooglePlayTest {

}
