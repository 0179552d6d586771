/*
 * Checks sign-in, leaderboards, achievements and ranks through the Play Games platform, whose
 * refuseSignIn flag and Reset let each test choose whether sign-in succeeds. Results are read from
 * the Registered preference, the log lines the platform writes for shown boards and reported
 * scores and achievements, and the rank and time preferences the title fetches back. TitleSignedIn
 * is the common start for tests that need a signed-in player on the title.
 */
using GooglePlayGames;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J16: sign-in and sign-out, leaderboards, achievements and ranks through GameCenterScores and GPSingleton.</summary>
    public class PlayGamesTests : GameTest
    {
        /// <summary>
        /// The title on a fresh Play Games account, signed in. GPSingleton lives for the whole run, so
        /// GameCenterInit signs in only the first time a title opens; after that SIGN IN does it.
        /// </summary>
        internal static void TitleSignedIn()
        {
            PlayGamesPlatform.refuseSignIn = false;
            PlayGamesPlatform.Reset();
            Score.alkuMenu = 1;
            Play.Boot("title");
            Play.Wait(0.5f);
            // Only if the title did not sign in by itself is SIGN IN tapped; either way Registered
            // must end up as 1.
            if (PlayerPrefs.GetInt("Registered") == 0) Play.Tap("signIn");
            Play.Wait(0.1f);
            Assert.Equal(1, PlayerPrefs.GetInt("Registered"));
        }

        [Fact]
        public void SignInSetsRegisteredAndHidesItselfSignOutClearsItARefusalLeavesIt()
        {
            // A refused sign-in leaves Registered at 0 and the button visible; the next tap, now
            // allowed, sets it and hides the button, and sign-out clears both again.
            PlayGamesPlatform.refuseSignIn = true;
            PlayGamesPlatform.Reset();
            Score.alkuMenu = 1;
            Play.Boot("title");
            Play.Wait(0.5f);
            Assert.True(Play.Tap("signIn"));
            Play.Wait(0.1f);
            Assert.Equal(0, PlayerPrefs.GetInt("Registered"));
            Assert.True(GameObject.Find("signIn").GetComponent<Renderer>().enabled);

            PlayGamesPlatform.refuseSignIn = false;
            Assert.True(Play.Tap("signIn"));
            Play.Wait(0.1f);
            Assert.Equal(1, PlayerPrefs.GetInt("Registered"));
            Assert.False(GameObject.Find("signIn").GetComponent<Renderer>().enabled);

            Assert.True(Play.Tap("signOut"));
            Play.Wait(0.1f);
            Assert.Equal(0, PlayerPrefs.GetInt("Registered"));
            Assert.True(GameObject.Find("signIn").GetComponent<Renderer>().enabled);
        }

        [Fact]
        public void ALeaderboardButtonShowsItsBoard()
        {
            TitleSignedIn();
            // One right arrow brings the mall's spot and its leaderboard button into reach.
            Play.Tap("arrow_right");
            Play.Wait(0.5f);
            Assert.True(Play.Tap("mall_leaderboard"));
            Play.Wait(0.2f);
            Assert.True(Logged("showing leaderboard YOUR_MALL_TIME_LEADERBOARD_ID"));
        }

        [Fact]
        public void ACrashReportsTimeAndAchievementsAndTheRankLoadsBackToTheGameOverScreen()
        {
            TitleSignedIn();
            // A rival score is added to the suburbia board, so the player's rank comes back as #2.
            PlayGamesPlatform.Instance.AddScore("YOUR_SUBURBIA_TIME_LEADERBOARD_ID", "rival", 100000);
            Play.Boot("suburbia");
            Play.Wait(0.5f);
            // Setting the clock to 30 seconds and waiting up to ten seconds in steps brings the
            // crash; the loop stops as soon as the game is over.
            Score.time = 30;
            for (int i = 0; i < 100 && !Score.gameOver; i++) Play.Wait(0.1f);
            // The saved time in seconds is reported in milliseconds, so 31.5 seconds becomes
            // 31500.
            long reported = (long)Mathf.Round(PlayerPrefs.GetFloat("suburbia_time") * 1000f);
            Assert.True(reported > 30000);
            Assert.True(Logged("score " + reported + " reported to YOUR_SUBURBIA_TIME_LEADERBOARD_ID"));
            Assert.True(Logged("achievement achievement_suburbia_noob progress 100, completed"));

            // the title pushes every score and fetches the board lb_helper names (2: suburbia)
            PlayerPrefs.SetInt("lb_helper", 2);
            Play.Boot("title");
            Play.Wait(0.2f);
            Assert.Equal("#2", PlayerPrefs.GetString("suburbia_rank"));
            Assert.Equal(reported / 1000f, PlayerPrefs.GetFloat("suburbia_gc_time"), 3); // back in seconds
            // After fetching board 2 the title moves lb_helper on to 3.
            Assert.Equal(3, PlayerPrefs.GetInt("lb_helper"));
            Play.Boot("suburbia");
            // The game-over screen shows the rank the title saved.
            Assert.Equal("WORLD RANK: #2", GameObject.Find("worldRank").GetComponent<TextMesh>().text);
        }

        [Fact]
        public void ContinueFindsTheLevelsAchievementLoadedBack()
        {
            TitleSignedIn();
            Play.Tap("arrow_right");
            Play.Wait(0.5f);
            // Starting a mall game and then continuing from selectCar loads the level's
            // achievement state back into achievement_mall.
            Play.Tap("mall_new");
            Play.Wait(1.2f);
            Assert.Equal("mall", Application.loadedLevelName);
            Play.Boot("selectCar");
            Play.Wait(0.5f);
            Assert.True(Play.Tap("start"));
            Play.Wait(0.3f);
            Assert.Equal(1, PlayerPrefs.GetInt("achievement_mall"));
        }

        [Fact]
        public void TheDebugOverlaysConnectAndLoadTheAchievements()
        {
            // The debug scene's Connect button signs in directly, and with an empty achievement
            // list the overlay labels the result as none found.
            PlayGamesPlatform.refuseSignIn = false;
            PlayGamesPlatform.Reset();
            Play.Boot("debugPlayGames");
            Play.Wait(0.1f);
            Assert.True(Play.TapGui("Connect"));
            Assert.Equal(1, PlayerPrefs.GetInt("Registered"));
            Assert.True(Play.TapGui("Achievement: "));
            Play.Wait(0.1f);
            Assert.Contains(GUI.drawn, d => d.kind == "Label" && d.text == "Error: no achievements found");
        }
    }
}
