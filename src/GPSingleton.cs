/*
 * Wraps the Unity Social API behind one lazily created instance, with Google Play Games activated
 * as the platform, and its first access starts sign-in. Sign-in state is mirrored in the
 * PlayerPrefs key "Registered". Level codes are mapped to leaderboard IDs before scores are shown
 * or submitted. Best times are read from PlayerPrefs, scaled to whole numbers and reported. Fetch
 * loads one level's rank and time per call, rotating through levels by a stored index, and writes
 * both back to PlayerPrefs; achievement checks search a cached array and record results in
 * PlayerPrefs under the achievement ID.
 */
using GooglePlayGames;
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GPSingleton {

    /// <summary>
    /// Created on the first read of Instance and kept for the rest of the run.
    /// </summary>
    private static GPSingleton instance;

    public static string scoret;

    public int levelid;

    public string levellbid;

    public string levelgcid;

    public string levelname;

    public string rank;

    public bool busy;

    /// <summary>
    /// Shared by Fetch and LoadRank2: Fetch checks its loading flag, and LoadRank2 sets its id and
    /// loads scores into it.
    /// </summary>
    public ILeaderboard leaderboardi = Social.CreateLeaderboard();

    public IAchievement achievementti = Social.CreateAchievement();

    //Leaderboard
    public string leaderBoardID;

    public string levelidname;
    //Achievements
    private IAchievement[] loadedAchievements;

    public GPSingleton()
    {
    }


    /// <summary>
    /// The first access builds the instance and calls Initialize, so the earliest read starts
    /// activation and sign-in; later reads return the same object.
    /// </summary>
    public static GPSingleton Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GPSingleton();
                instance.Initialize();
            }

            return instance;
        }
    }

    //UTILITIES
    public void Initialize()
    {
        // Activate makes Play Games the platform behind Social.Active, which ShowScores and
        // SignOut later cast to PlayGamesPlatform; it has to run before the Social calls below.
        PlayGamesPlatform.Activate();
        //Authenticate the user
        if (!this.IsUserAuthenticated())
        {
            // Registered is cleared here and set again by ProcessAuthentication once the
            // asynchronous sign-in reports its result.
            PlayerPrefs.SetInt("Registered", 0);
            Social.localUser.Authenticate(ProcessAuthentication);
        }
        else {
            PlayerPrefs.SetInt("Registered", 1);
            // The user is already signed in, so the display name is stored immediately.
            this.PlayerName();
        }
    }

    //Checks is the user is authenticated
    public bool IsUserAuthenticated()
    {
        if (Social.localUser.authenticated)
            return true;
        else
        { 
            Debug.Log("_User not Authenticated");
            return false;
        }
    }

    /// <summary>
    /// Callback for Authenticate: stores 1 in Registered on success and 0 otherwise.
    /// </summary>
    private void ProcessAuthentication(bool success)
    {
        if (success)
        {
            PlayerPrefs.SetInt("Registered", 1);
        }
        else
        { 
            PlayerPrefs.SetInt("Registered", 0);
        }
    }

    public void ShowAchievementUI()
    {
        // Both UI methods do nothing when no user is signed in.
        if (this.IsUserAuthenticated())
        {
            Social.ShowAchievementsUI();
        }
    }

    public void ShowLeaderboardUI()
    {
        if (this.IsUserAuthenticated())
        {
            Social.ShowLeaderboardUI();
        }
    }

    public void ShowScores(string levelcode)
    {

        if (this.IsUserAuthenticated())
        {
            // Each known code maps to one leaderboard ID; an unrecognised code leaves levelidname
            // unchanged, so the board from the previous call is shown.
            if (levelcode == "mall_time") { levelidname = "YOUR_MALL_TIME_LEADERBOARD_ID"; }
            if (levelcode == "suburbia_time") { levelidname = "YOUR_SUBURBIA_TIME_LEADERBOARD_ID"; }
            if (levelcode == "cemetery_time") { levelidname = "YOUR_CEMETERY_TIME_LEADERBOARD_ID"; }
            if (levelcode == "highway_time") { levelidname = "YOUR_HIGHWAY_TIME_LEADERBOARD_ID"; }
            if (levelcode == "square_time") { levelidname = "YOUR_SQUARE_TIME_LEADERBOARD_ID"; }
            if (levelcode == "global_time") { levelidname = "YOUR_GLOBAL_TIME_LEADERBOARD_ID"; }
            if (levelcode == "oldtown_time") { levelidname = "YOUR_OLDTOWN_TIME_LEADERBOARD_ID"; }
            if (levelcode == "desert_time") { levelidname = "YOUR_DESERT_TIME_LEADERBOARD_ID"; }
            if (levelcode == "arena_time") { levelidname = "YOUR_ARENA_TIME_LEADERBOARD_ID"; }
            if (levelcode == "airport_time") { levelidname = "YOUR_AIRPORT_TIME_LEADERBOARD_ID"; }
            if (levelcode == "lap_time") { levelidname = "YOUR_LAP_TIME_LEADERBOARD_ID"; }
            if (levelcode == "beach") { levelidname = "YOUR_BEACH_LEADERBOARD_ID"; }
            if (levelcode == "hockey") { levelidname = "YOUR_HOCKEY_LEADERBOARD_ID"; }
            if (levelcode == "finland") { levelidname = "YOUR_FINLAND_LEADERBOARD_ID"; }
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(levelidname);
        }
    }

    public void UserInfo()
    {
    }
    
    /// <summary>
    /// Signs out through the Play Games platform and clears Registered so the stored flag matches.
    /// </summary>
    public void SignOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
        PlayerPrefs.SetInt("Registered", 0);
    }

    public void PlayerName()
    {
        // A local user object of the active platform is built only to read its userName; prefixing
        // the empty string turns a null name into "" before it is stored under RecordName.
        PlayGamesLocalUser user = new PlayGamesLocalUser((PlayGamesPlatform)Social.Active);
        string username = string.Empty + user.userName;
        PlayerPrefs.SetString("RecordName", username);
    }

    /// <summary>
    /// Builds a text report that starts with the board ID and a newline, then either "auth ok" plus
    /// the lines added by the score callback, or an auth failure line. The load may end after this
    /// returns, so the callback keeps the finished report in scoret.
    /// </summary>
    public string LoadScores2(string levelname)
    {
        string myScores = levelname + ":\n";

        if (this.IsUserAuthenticated())
        {
            myScores += "auth ok\n";
            // The callback appends to the captured local string, one "userID - formattedValue"
            // line per score, or "scores fail" when the array is empty.
            Social.LoadScores(levelname,
            scores =>
            {
                if (scores.Length > 0)
                {
                    foreach (IScore score in scores)
                    {
                        myScores += score.userID + " - " + score.formattedValue + "\n";
                    }
                }
                else
                {
                    myScores += "scores fail";
                }
                scoret = myScores;
            }
            );
        }
        else
        {
            myScores += "\nauth fail\n";
        }

        return myScores;
    }

    public void ReportScore(string levelcode)
    {
        // Same code-to-ID mapping as ShowScores; a code not listed keeps leaderBoardID from the
        // previous call.
        if (levelcode == "mall_time") { leaderBoardID = "YOUR_MALL_TIME_LEADERBOARD_ID"; }
        if (levelcode == "suburbia_time") { leaderBoardID = "YOUR_SUBURBIA_TIME_LEADERBOARD_ID"; }
        if (levelcode == "cemetery_time") { leaderBoardID = "YOUR_CEMETERY_TIME_LEADERBOARD_ID"; }
        if (levelcode == "highway_time") { leaderBoardID = "YOUR_HIGHWAY_TIME_LEADERBOARD_ID"; }
        if (levelcode == "square_time") { leaderBoardID = "YOUR_SQUARE_TIME_LEADERBOARD_ID"; }
        if (levelcode == "global_time") { leaderBoardID = "YOUR_GLOBAL_TIME_LEADERBOARD_ID"; }
        if (levelcode == "oldtown_time") { leaderBoardID = "YOUR_OLDTOWN_TIME_LEADERBOARD_ID"; }
        if (levelcode == "desert_time") { leaderBoardID = "YOUR_DESERT_TIME_LEADERBOARD_ID"; }
        if (levelcode == "arena_time") { leaderBoardID = "YOUR_ARENA_TIME_LEADERBOARD_ID"; }
        if (levelcode == "airport_time") { leaderBoardID = "YOUR_AIRPORT_TIME_LEADERBOARD_ID"; }
        if (levelcode == "lap_time") { leaderBoardID = "YOUR_LAP_TIME_LEADERBOARD_ID"; }
        if (levelcode == "beach") { leaderBoardID = "YOUR_BEACH_LEADERBOARD_ID"; }
        if (levelcode == "hockey") { leaderBoardID = "YOUR_HOCKEY_LEADERBOARD_ID"; }
        // The time saved in PlayerPrefs under the level code becomes a whole number of
        // thousandths: 83.4567 gives Mathf.Round(83456.7) = 83457. A missing key reads as 0 and is
        // reported as 0.
        if (Social.localUser.authenticated)
        {
            // report score
            long score = (long)Mathf.Round(PlayerPrefs.GetFloat(levelcode) * 1000f);
            Social.ReportScore(score, leaderBoardID, (bool success) => {});
        }
    }

    /// <summary>
    /// Returns true only when a cached achievement with this ID is marked completed; a null cache
    /// or no matching ID gives false. IsAchievementComplete performs the same search.
    /// </summary>
    public bool CheckAchievement(string achievementID)
    {
        if (loadedAchievements != null)
        {
            foreach (IAchievement achievement in loadedAchievements)
            {
                if (achievement.id == achievementID)
                {
                    if (achievement.completed)
                        return true;
                }
            }
        }
        return false;
    }


    public void CheckAchievementProgress(string achieveID)
    {
        if (Social.localUser.authenticated)
        {
            if (this.IsAchievementComplete(achieveID))
            {
                Debug.Log("achievement " + achieveID + " IS completed");
                // The achievement ID itself is the PlayerPrefs key. When the user is signed out
                // nothing is written, so an earlier stored value stays.
                PlayerPrefs.SetInt(achieveID, 1);
            }
            else {
                Debug.Log("achievement " + achieveID + " NOT completed");
                PlayerPrefs.SetInt(achieveID, 0);
            }
        }
        else {
            Debug.Log("ERROR: user not authenticated");
        }
    }

    public void ReportAchievementProgress(string achievementID, float progressCompleted)
    {
        //Check if the user is authenticated
        if (Social.localUser.authenticated)
        { 
            // Progress is sent only for achievements not already cached as complete, and the
            // achievements are reloaded after a successful report.
            if (!this.IsAchievementComplete(achievementID))
            {
                //Report progress and update the achievement information
                Social.ReportProgress(achievementID, progressCompleted, (bool success) => {
                    if (success)
                    {
                        this.LoadAchievements();
                    }
                });
            }
        }
    }


    //Load the achievements
    public void LoadAchievements()
    {
        // Loading is asynchronous, and results arrive in ProcessLoadedAchievements.
        Social.LoadAchievements(ProcessLoadedAchievements);
    }


    /// <summary>
    /// Keeps the achievements for the checks, logs the count and stores it under debugAchievements,
    /// for example "12 achievements", or an error text when the array is empty.
    /// </summary>
    private void ProcessLoadedAchievements(IAchievement[] achievements)
    {
        loadedAchievements = achievements;
        if (achievements.Length == 0) {
            Debug.Log("Error: no achievements found");
            PlayerPrefs.SetString("debugAchievements", "Error: no achievements found");
        }
        else {
            Debug.Log("Got " + achievements.Length + " achievements");
            PlayerPrefs.SetString("debugAchievements", achievements.Length  + " achievements");
        }
    }


    //Verify if an specific achievement is complete or not
    private bool IsAchievementComplete(string achievementID)
    {
        if (loadedAchievements != null)
        {
            foreach (IAchievement achievement in loadedAchievements)
            {
                if (achievement.id == achievementID)
                {
                    if (achievement.completed)
                        return true;
                }
            }
        }
        return false;
    }


    //Retrieve Achievements status
    private IAchievement GetAchievement(string achievementID)
    {
        // Returns the first cached achievement with a matching ID, or null when there is none or
        // the cache is null.
        if (loadedAchievements != null)
        {
            foreach (IAchievement achievement in loadedAchievements)
            {
                if (achievement.id == achievementID)
                {
                    return achievement;
                }
            }
        }
        return null;
    }


    public void Fetch()
    {
        // Returns early when signed out or while the shared leaderboard is still loading, and the
        // index advances only when a load starts.
        if (!this.IsUserAuthenticated())
        {
            return;
        }
        if (leaderboardi.loading)
        {
            return;
        }
        this.LoadRank2(PlayerPrefs.GetInt("lb_helper"));
        // The index wraps after 5: a stored 5 loads square, becomes 6 and is reset to 0, so calls
        // cycle through 0 to 5. A missing key reads as 0, so global loads first.
        PlayerPrefs.SetInt("lb_helper", (PlayerPrefs.GetInt("lb_helper") + 1));
        if (PlayerPrefs.GetInt("lb_helper") > 5)
        {
            PlayerPrefs.SetInt("lb_helper", 0);
        }
    }

    //Retrieve the score asociated with a leaderboard
    public void LoadRank2(int levelcode)
    {
        // Maps 0 to 9 to a level name; any other value keeps levelname from the previous call.
        if (levelcode.Equals(0)) { levelname = "global"; }
        if (levelcode.Equals(1)) { levelname = "mall"; }
        if (levelcode.Equals(2)) { levelname = "suburbia"; }
        if (levelcode.Equals(3)) { levelname = "cemetery"; }
        if (levelcode.Equals(4)) { levelname = "highway"; }
        if (levelcode.Equals(5)) { levelname = "square"; }
        if (levelcode.Equals(6)) { levelname = "oldtown"; }
        if (levelcode.Equals(7)) { levelname = "desert"; }
        if (levelcode.Equals(8)) { levelname = "arena"; }
        if (levelcode.Equals(9)) { levelname = "airport"; }

            // For mall the derived keys are YOUR_MALL_TIME_LEADERBOARD_ID (the leaderboard ID
            // ReportScore uses), mall_gc_time (stored time) and mall_rank (stored rank text). The
            // rank is set to "..." before loading and stays that way when the user is signed out
            // or the load fails.
            levellbid = "YOUR_" + levelname.ToUpper() + "_TIME_LEADERBOARD_ID";
            levelgcid = levelname + "_gc_time";
            rank = levelname + "_rank";
            PlayerPrefs.SetString(rank, "...");



        if (this.IsUserAuthenticated())
        {
            leaderboardi.id = levellbid;
            string myRank = string.Empty;
            // The callback reads the levelgcid and rank fields when it runs, not when the load
            // starts, so another LoadRank2 call before it finishes would change where results are
            // written; Fetch's loading check prevents that overlap.
            leaderboardi.LoadScores((bool result) => {
                if (!result) return;

                // A rank of 0 or less is shown as "#N/A"; rank 7 becomes "#7".
                if (leaderboardi.localUserScore.rank <= 0)
                {
                    myRank = ("#N/A");
                }
                else
                {
                    myRank = ("#" + leaderboardi.localUserScore.rank);
                }
                // The score value is in thousandths, as ReportScore sends it, so 12345 is saved as
                // 12.345; Save then writes the keys to disk right away.
                float sec = leaderboardi.localUserScore.value / 1000f;
                PlayerPrefs.SetFloat(levelgcid, sec);
                PlayerPrefs.SetString(rank, myRank);
                PlayerPrefs.Save();
            });
        }
    }

    /// <summary>
    /// After a successful reset the cached achievements are dropped and reloaded; on failure the
    /// cache is left as it is.
    /// </summary>
    private void ResetAchievementsHandler(bool status)
    {
        if (status)
        {
            if (loadedAchievements != null)
            {
                loadedAchievements = null;
            }
            this.LoadAchievements();
        }
    }

}
