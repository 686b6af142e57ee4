// Stand-in for Google Play Games: no sign-in service here, so the player signs in at once and reports are kept in memory; the screens show only to a signed-in player.
using System;
using System.Collections.Generic;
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
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        public readonly List<KeyValuePair<string, double>> reportedAchievements = new List<KeyValuePair<string, double>>();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public ILocalUser localUser { get; } = new LocalUser();

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        public static void Activate()
        {
            Social.Active = Instance;
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool known = !string.IsNullOrEmpty(achievementID);
            if (known)
                reportedAchievements.Add(new KeyValuePair<string, double>(achievementID, progress));
            callback(known);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            if (!localUser.authenticated)
                return;
            Debug.Log("Achievements screen: " + string.Join(", ", reportedAchievements));
        }

        public void ShowLeaderboardUI(string board)
        {
            if (!localUser.authenticated)
                return;
            Debug.Log("Leaderboard screen " + board + ": " + scores.GetValueOrDefault(board));
        }
    }
}
