/*
 * String event names used by Analytics when calling AnalyticsMgr. The values are exactly the
 * strings that get sent, with their mixed casing unchanged, so changing a value changes what is
 * recorded while renaming a constant does not. Being const, the values are compiled into each call
 * site.
 */
using UnityEngine;

namespace ELNOVO.Platform
{
    public class AnalyticsEventName
    {
		public const string GAME_INSTALL = "GAME_INSTALL";
		public const string F_GAME_START = "F_GAME_START";
		public const string F_GAME_FINISH = "F_GAME_FINISH";
		public const string F_GAME_RETRY = "F_GAME_RETRY";
		public const string F_LEVEL_UP = "F_LEVEL_UP";
		public const string MINIGAME_COMPELETED = "MINIGAME_COMPELETED";

		public const string TUTO_COMPLETED = "TUTO_COMPLETED";

        /// <summary>
        /// Plain names, chosen by Analytics when GLOBAL.bFirst is false.
        /// </summary>
        public const string MENTAL_LEVELUP = "Mental_LevelUp";
        public const string SKILL_LEVELUP = "Skill_LevelUp";
        public const string MUSCLE_LEVELUP = "Muscle_LevelUp";
        public const string SELECT_JOB = "Select_Job";
        public const string HOME_LEVELUP = "Home_LevelUp";
        public const string VEHICLES_LEVELUP = "Vehicles_LevelUp";

        /// <summary>
        /// The _F counterparts of the six names above, chosen when GLOBAL.bFirst is true; each pair
        /// must stay distinct, or the two cases can no longer be told apart.
        /// </summary>
        public const string MENTAL_LEVELUP_FIRST = "Mental_LevelUp_F";
        public const string SKILL_LEVELUP_FIRST = "Skill_LevelUp_F";
        public const string MUSCLE_LEVELUP_FIRST = "Muscle_LevelUp_F";
        public const string SELECT_JOB_FIRST = "Select_Job_F";
        public const string HOME_LEVELUP_FIRST = "Home_LevelUp_F";
        public const string VEHICLES_LEVELUP_FIRST = "Vehicles_LevelUp_F";

		public const string GAME_RANK = "GAME_RANK";
		public const string GAME_CONFIG = "GAME_CONFIG";

		/// <summary>
		/// Names for app-level and UI events; Analytics sends Attempted_Share for all three share
		/// targets.
		/// </summary>
		public const string APP_LAUNCHED = "App_Launched";
		public const string STARTED_PLAY = "Started_Play";
		public const string FINISHED_PLAY = "Finished_Play";
		public const string ACTIVATED_AD = "Activated_AD";
		public const string ACCESSED_PAGE_LIKE = "Accessed_Page_Like";
		public const string ACCESSED_APP_RATING = "Accessed_App_Rating";
		public const string ACCESSED_MORE_GAME = "Accessed_More_Game";
		public const string ACCESSED_LEADERBOARDS = "Accessed_Leaderboards";
		public const string ATTEMPTED_SHARE = "Attempted_Share";
		public const string ATTEMPTED_CONTINUE = "Attempted_Continue";
		public const string ATTEMPTED_RETRY = "Attempted_Retry";
		public const string ATTEMPTED_SOCIAL_AUTH = "Attempted_Social_Auth";
		public const string IAP_COMPLETED = "Iap_Ccompleted";
    }
}
