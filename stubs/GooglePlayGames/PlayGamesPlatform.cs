// Stand-in for the Google Play Games sign-in service (GooglePlayGames), which can't be had here. It
// signs in a local player; while signed in it keeps reported scores and achievement progress.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        public bool authenticated { get; private set; }
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            if (DebugLogEnabled) Debug.Log("Play Games: signed in as the local player");
            callback(true);
        }

        public void SignOut() { authenticated = false; }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated) scores[board] = score;
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated) achievements[achievementID] = progress;
            callback(authenticated);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%")));
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
        }
    }
}
