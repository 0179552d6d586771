using UnityEngine;

namespace Host
{
    /// <summary>Play Games (J16): the receiver (GameCenterScores) on every object that sends its messages; sign-in on the title.</summary>
    public static partial class Scenes
    {
        static partial void PlayGames(GameObject sender) { sender.AddComponent<GameCenterScores>(); }

        /// <summary>GameCenterInit (signs in as the title opens), SIGN IN / SIGN OUT at the home spot, a LEADERBOARD button at each level spot.</summary>
        static partial void PlayGamesTitle()
        {
            Make("gameCenterInit", Vector3.zero).AddComponent<GameCenterInit>();
            // one place: SIGN IN shows while Registered is 0, SIGN OUT while it is 1
            Vector3 at = Spot(1) + new Vector3(0, 3, 10);
            GameObject signIn = Button("signIn", at, null, "SIGN IN"), signOut = Button("signOut", at, null, "SIGN OUT");
            signIn.AddComponent<buttonSignin>();
            signOut.AddComponent<buttonSignout>();
            PlayGames(signIn);
            PlayGames(signOut);
            for (int k = 2; k < TitleSpots.Length; k++)
            {
                string level = TitleSpots[k];
                // ShowScores knows these three boards by the bare level name
                string code = level == "beach" || level == "hockey" || level == "finland" ? level : level + "_time";
                GameObject board = Button(level + "_leaderboard", Spot(k) + new Vector3(0, -3, 10), null, "LEADERBOARD");
                Add<viewLeaderboard>(board, v => v.leaderboard = code);
                PlayGames(board);
            }
        }

        /// <summary>The Play Games debug overlays (their GUI would overlap those of `debug`): Connect, the achievement checks.</summary>
        static void PlayGamesOverlays()
        {
            GameObject o = Make("playGamesOverlays", Vector3.zero);
            o.AddComponent<JSUseExample>();
            o.AddComponent<CheckAchievementState>();
            Add<debugAchievementCheck>(o, d => d.achievementID = "achievement_mall");
            PlayGames(o);
        }
    }
}
