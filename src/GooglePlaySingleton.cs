/*
 * Offers the same public members as GPSingleton, but every method body is empty or returns a
 * constant, so no sign-in, score or achievement request is ever sent. IsUserAuthenticated and
 * CheckAchievement always return false and LoadScores2 always returns an empty string, so callers
 * that branch on them take their signed-out paths. Its fields are declared but never used by its
 * own methods.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;


public class GooglePlaySingleton
{
    private static GooglePlaySingleton instance;

    public static string scoret;

    public int levelid;

    public string levellbid;

    public string levelgcid;

    public string levelname;

    public string rank;

    public bool busy;

    public ILeaderboard leaderboardi = Social.CreateLeaderboard();

    public IAchievement achievementti = Social.CreateAchievement();

    //Leaderboard
    public string leaderBoardID;

    public string levelidname;
    //Achievements
    private IAchievement[] loadedAchievements;

    /// <summary>
    /// The first access creates the instance and calls Initialize, which does nothing, so reading
    /// Instance only constructs the object and its leaderboard and achievement objects.
    /// </summary>
    public static GooglePlaySingleton Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GooglePlaySingleton();
                instance.Initialize();
            }

            return instance;
        }
    }

    //UTILITIES
    public void Initialize()
    {
        
    }

    //Checks is the user is authenticated
    public bool IsUserAuthenticated()
    {
        return false;
    }

    private void ProcessAuthentication(bool success)
    {
    }

    public void ShowAchievementUI()
    {
    }

    public void ShowLeaderboardUI()
    {
    }

    public void ShowScores(string levelcode)
    {
    }

    public void UserInfo()
    {
    }
    
    public void SignOut()
    {
    }

    public void PlayerName()
    {
    }

    public string LoadScores2(string levelname)
    {
        string myScores = "";
        return myScores;
    }

    public void ReportScore(string levelcode)
    {
    }

    public bool CheckAchievement(string achievementID)
    {
        return false;
    }

    public void CheckAchievementProgress(string achieveID)
    {
    }

    public void ReportAchievementProgress(string achievementID, float progressCompleted)
    {
    }

    public void LoadAchievements()
    {
    }

    private void ProcessLoadedAchievements(IAchievement[] achievements)
    {
    }


    //Verify if an specific achievement is complete or not
    private bool IsAchievementComplete(string achievementID)
    {
        return false;
    }

    public void Fetch()
    {
    }

    //Retrieve the score asociated with a leaderboard
    public void LoadRank2(int levelcode)
    {
    }

    private void ResetAchievementsHandler(bool status)
    {
    }
}
