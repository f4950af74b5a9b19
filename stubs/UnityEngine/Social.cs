// Stand-in for Unity's Social API and its local platform: the local user signs in, and the reported
// achievements and best scores are kept and can be read back; the UI calls print what they would show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();

        public static ILocalUser localUser => Active.localUser;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
            Active.ReportProgress(achievementID, progress, callback);

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    /// <summary>
    /// Unity's ISocialPlatform and ILocalUser have more members, such as LoadScores,
    /// LoadAchievements, userName and friends.
    /// </summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class LocalUser : ILocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback?.Invoke(true);
        }
    }

    /// <summary>Keeps achievements (id to percent) and the best score per board for the signed-in user.</summary>
    public class Local : ISocialPlatform
    {
        readonly LocalUser user = new LocalUser();

        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public ILocalUser localUser => user;

        internal void SignedIn(bool value) => user.authenticated = value;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback?.Invoke(false);
                return;
            }
            achievements[achievementID] = Math.Max(progress, achievements.TryGetValue(achievementID, out double p) ? p : 0);
            callback?.Invoke(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback?.Invoke(false);
                return;
            }
            scores[board] = Math.Max(score, scores.TryGetValue(board, out long s) ? s : long.MinValue);
            callback?.Invoke(true);
        }

        public void ShowAchievementsUI() =>
            Debug.Log("Achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%")));

        public void ShowLeaderboardUI() =>
            Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
    }
}
