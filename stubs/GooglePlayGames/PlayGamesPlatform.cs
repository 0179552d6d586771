/*
 * Plug-in stand-in: the Play Games platform (PlayGamesPlatform). Activate makes the one instance
 * Social.Active. Sign-in succeeds at once unless refuseSignIn is set (also set by the environment
 * variable PLAYGAMES_REFUSE=1); SignOut ends it. Scores and achievements are kept in memory by the
 * engine stand-in's Local platform this derives from, and load back with ranks computed.
 * ShowLeaderboardUI logs which board it would show.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        /// <summary>Setting: when true every sign-in fails. Starts true if PLAYGAMES_REFUSE=1.</summary>
        public static bool refuseSignIn = Environment.GetEnvironmentVariable("PLAYGAMES_REFUSE") == "1";

        /// <summary>Setting: the display name of the signed-in player.</summary>
        public static string playerName = "Player";

        /// <summary>Setting: the id of the signed-in player (the user id of its scores).</summary>
        public static string playerId = "player-1";

        private static PlayGamesPlatform sInstance;

        private readonly PlayGamesLocalUser mLocalUser;
        private bool mAuthenticated;

        private PlayGamesPlatform()
        {
            mLocalUser = new PlayGamesLocalUser(this);
        }

        /// <summary>The one platform, made on first use, signed out and empty.</summary>
        public static PlayGamesPlatform Instance
        {
            get
            {
                if (sInstance == null) sInstance = new PlayGamesPlatform();
                return sInstance;
            }
        }

        /// <summary>Makes Instance the platform behind Social and returns it.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Debug.Log("PlayGamesPlatform: activated");
            return Instance;
        }

        /// <summary>
        /// For the host and tests: drops the instance (and Social.Active if it was that one), so
        /// the next use starts signed out with no scores or achievements.
        /// </summary>
        public static void Reset()
        {
            if (sInstance != null && Social.Active == sInstance) Social.Active = null;
            sInstance = null;
        }

        protected override string PlatformName
        {
            get { return "PlayGamesPlatform"; }
        }

        public override ILocalUser localUser
        {
            get { return mLocalUser; }
        }

        public bool IsAuthenticated()
        {
            return mAuthenticated;
        }

        public string GetUserId()
        {
            return mAuthenticated ? playerId : "0";
        }

        public string GetUserDisplayName()
        {
            return mAuthenticated ? playerName : string.Empty;
        }

        public void Authenticate(Action<bool> callback)
        {
            if (!mAuthenticated)
            {
                if (refuseSignIn)
                {
                    Debug.Log("PlayGamesPlatform: sign-in refused");
                    if (callback != null) callback(false);
                    return;
                }
                mAuthenticated = true;
                Debug.Log("PlayGamesPlatform: signed in as " + playerName);
            }
            if (callback != null) callback(true);
        }

        public override void Authenticate(ILocalUser user, Action<bool> callback)
        {
            Authenticate(callback);
        }

        public void SignOut()
        {
            mAuthenticated = false;
            Debug.Log("PlayGamesPlatform: signed out");
        }

        /// <summary>Logs the board shown; a null or empty id shows all boards.</summary>
        public void ShowLeaderboardUI(string leaderboardId)
        {
            if (!mAuthenticated)
            {
                Debug.Log("PlayGamesPlatform: leaderboard " + leaderboardId + " not shown, user not authenticated");
                return;
            }
            if (string.IsNullOrEmpty(leaderboardId))
                Debug.Log("PlayGamesPlatform: showing all leaderboards");
            else
                Debug.Log("PlayGamesPlatform: showing leaderboard " + leaderboardId);
        }
    }
}
