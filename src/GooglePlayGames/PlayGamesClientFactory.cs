using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames
{
#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS) || UNITY_ANDROID && UNITY_EDITOR)
    using Android;
    internal class PlayGamesClientFactory
    {
        public PlayGamesClientFactory() { }

        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (Application.isEditor)
            {
                return new DummyClient();
            }
            else
            {
                return new AndroidClient();
            }

        }
    }
#endif
}
