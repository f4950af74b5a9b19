// Stand-in for the Google Play Games plug-in: once activated it is Social's platform, a local one.
// A silent sign-in finds no account that signed in before it and fails; the interactive sign-in signs
// the local player in.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    using BasicApi;

    public class PlayGamesPlatform : Local
    {
        static PlayGamesPlatform instance;
        bool signedInBefore;

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback) => Authenticate(callback, false);

        public void Authenticate(Action<bool> callback, bool silent)
        {
            bool success = !silent || signedInBefore;
            signedInBefore |= success;
            SignedIn(success);
            if (DebugLogEnabled)
            {
                Debug.Log("Play Games: " + (silent ? "silent " : "") + "sign-in " + (success ? "succeeded" : "failed"));
            }
            callback?.Invoke(success);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}
