/*
 * Global leaderboard IDs that GameCenterManager passes to GameServices; MUSCLE_SCORE is the
 * default board whenever no name is given.
 */
using UnityEngine;

namespace ELNOVO.Platform
{
    public class LeaderboardNames
    {
        /// <summary>
        /// These are static fields rather than const, so they can be reassigned at run time before
        /// they are used.
        /// </summary>
        public static string MUSCLE_SCORE = "YOUR_LEADERBOARD_ID_MUSCLE";

        public static string MINI1_SCORE = "YOUR_LEADERBOARD_ID_MINI1";

        public static string MINI2_SCORE = "YOUR_LEADERBOARD_ID_MINI2";
        public static string MINI3_SCORE = "YOUR_LEADERBOARD_ID_MINI3";
        public static string MINI4_SCORE = "YOUR_LEADERBOARD_ID_MINI4";
        public static string MINI5_SCORE = "YOUR_LEADERBOARD_ID_MINI5";
        public static string MINI6_SCORE = "YOUR_LEADERBOARD_ID_MINI6";
        public static string MINI7_SCORE = "YOUR_LEADERBOARD_ID_MINI7";
        public static string MINI8_SCORE = "YOUR_LEADERBOARD_ID_MINI8";
    }
}
