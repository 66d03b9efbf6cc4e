// Stand-in for VoxelBusters Native Plugins game services (VoxelBusters.NativePlugins): sign-in succeeds, leaderboards are kept here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public delegate void ReportScoreCompletion(bool success, string error);
    public delegate void GameServiceViewClosed(string error);

    public enum eLeaderboardTimeScope
    {
        ALL_TIME
    }

    public static class NPBinding
    {
        static GameServices gameServices = new GameServices();

        static NPBinding()
        {
            PlayerLoop.Cleared += OnCleared;
        }

        // PlayerLoop.Cleared: signed out, no scores
        static void OnCleared()
        {
            gameServices = new GameServices();
        }

        public static GameServices GameServices
        {
            get { return gameServices; }
        }
    }

    public class LocalUser
    {
        public delegate void AuthenticationCompletion(bool success, string error);

        public bool IsAuthenticated { get; private set; }

        public void Authenticate(AuthenticationCompletion callback)
        {
            // Sign-in succeeds at once with no platform call, unlike the plugin, which asks the
            // device's game service.
            IsAuthenticated = true;
            if (callback != null)
            {
                callback(true, null);
            }
        }
    }

    public class GameServices
    {
        Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public LocalUser LocalUser { get; private set; }

        public GameServices()
        {
            LocalUser = new LocalUser();
        }

        public bool IsAvailable()
        {
            // This stub returns true on every platform.
            return true;
        }

        public void ReportScoreWithGlobalID(string id, long score, ReportScoreCompletion callback)
        {
            if (scores.ContainsKey(id) == false)
            {
                scores[id] = new List<long>();
            }
            // Every report is kept in memory, duplicates included, while the plugin sends scores
            // to the platform's leaderboard.
            scores[id].Add(score);
            if (callback != null)
            {
                callback(true, null);
            }
        }

        // Logs the leaderboard's scores, best first, then "closes".
        public void ShowLeaderboardUIWithGlobalID(string id, eLeaderboardTimeScope timeScope, GameServiceViewClosed callback)
        {
            Debug.Log("Leaderboard " + id + ":");
            IList<long> list = GetScores(id);
            for (int i = 0; i < list.Count; i++)
            {
                Debug.Log("  " + (i + 1) + ". " + list[i]);
            }
            if (callback != null)
            {
                callback(null);
            }
        }

        // stand-in: the scores reported to a leaderboard, best first
        public IList<long> GetScores(string id)
        {
            List<long> list = scores.ContainsKey(id) ? new List<long>(scores[id]) : new List<long>();
            list.Sort((a, b) => b.CompareTo(a));
            return list;
        }
    }
}
