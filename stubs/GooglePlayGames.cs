// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi), which is not on
// this machine: sign-in always succeeds, and each leaderboard keeps the best score reported to it
// while signed in, for as long as the program runs.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; private set; }
        public static bool DebugLogEnabled { get; set; }
        public bool authenticated { get; private set; }
        public ILocalUser localUser => this;

        /// <summary>Made once; later calls keep the signed-in player and the boards.</summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance ??= new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            InitializeInstance(null);
            Social.Active = Instance;
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("[Play Games] signed in");
            callback(true);
        }

        public void SignOut()
        {
            authenticated = false;
            Console.WriteLine("[Play Games] signed out");
        }

        /// <summary>Fails while signed out; else the board keeps the higher of its best and this score.</summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated) best[board] = Math.Max(score, best.GetValueOrDefault(board));
            callback?.Invoke(authenticated);
        }

        public void ShowLeaderboardUI(string leaderboardId) =>
            Console.WriteLine("[Play Games] leaderboard " + leaderboardId + ": best " + best.GetValueOrDefault(leaderboardId));
    }
}
