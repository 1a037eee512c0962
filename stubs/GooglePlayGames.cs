// Stand-in for Google Play Games, a sign-in service that cannot be had here: PlayGamesPlatform, and
// Unity's Social calls that it serves once activated. Scores and achievements are kept for the run.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;
        internal static bool activated;

        public static void Activate()
        {
            activated = true;
        }
    }
}

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in finishes at once and succeeds exactly when Activate was called before, and
            // the callback runs before Authenticate returns, unlike the real service, which signs
            // in asynchronously and can fail.
            authenticated = GooglePlayGames.PlayGamesPlatform.activated;
            callback(authenticated);
        }
    }

    public static class Social
    {
        static Dictionary<string, long> scores = new Dictionary<string, long>();
        static Dictionary<string, double> progress = new Dictionary<string, double>();

        public static LocalUser localUser { get; } = new LocalUser();

        // Keeps the best score of each board.
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated && (!scores.ContainsKey(board) || score > scores[board]))
            {
                scores[board] = score;
            }
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                Social.progress[achievementID] = progress;
            }
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards: " + scores.Count);
            foreach (KeyValuePair<string, long> entry in scores)
            {
                Debug.Log("  " + entry.Key + ": " + entry.Value);
            }
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Achievements: " + progress.Count);
            foreach (KeyValuePair<string, double> entry in progress)
            {
                Debug.Log("  " + entry.Key + ": " + entry.Value + "%");
            }
        }
    }
}
