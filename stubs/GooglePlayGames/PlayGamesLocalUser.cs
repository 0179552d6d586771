/*
 * Plug-in stand-in: the Play Games local user (PlayGamesLocalUser). It reads its state from its
 * platform; made with a null platform it reads PlayGamesPlatform.Instance.
 */
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        private readonly PlayGamesPlatform mPlatform;

        public PlayGamesLocalUser(PlayGamesPlatform plaf)
        {
            mPlatform = plaf;
        }

        private PlayGamesPlatform Platform
        {
            get { return mPlatform ?? PlayGamesPlatform.Instance; }
        }

        public bool authenticated
        {
            get { return Platform.IsAuthenticated(); }
        }

        /// <summary>The signed-in player's display name, or "" when signed out.</summary>
        public string userName
        {
            get { return Platform.GetUserDisplayName(); }
        }

        public string id
        {
            get { return Platform.GetUserId(); }
        }

        public void Authenticate(Action<bool> callback)
        {
            Platform.Authenticate(callback);
        }
    }
}
