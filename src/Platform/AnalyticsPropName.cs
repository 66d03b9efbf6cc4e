/*
 * Property keys for the string dictionaries sent with analytics events. Analytics uses them as
 * Dictionary keys, so each key may appear once per event, and its values are always text.
 */
using UnityEngine;

namespace ELNOVO.Platform
{
	public class AnalyticsPropName {

		public const string TUTO_IDX = "TUTO_IDX";

        public const string MINI_TYPE = "MINI_TYPE";

		public const string AD_TYPE = "AD_Type";

		public const string GAME_SKIN = "GAME_SKIN";

        public const string MUSCLE_TYPE = "MUSCLE_TYPE";

        public const string SKILL_TYPE = "SKILL_TYPE";

		/// <summary>
		/// Used by every level-up event and by job selection, always holding the level as decimal
		/// text.
		/// </summary>
		public const string GAME_LEVEL = "GAME_LEVEL";

        public const string GAME_SCORE = "GAME_SCORE";

		public const string BEST_SCORE = "BEST_SCORE";

		public const string TOTAL_EXP = "TOTAL_EXP";

		public const string HIGHEST_SHOT_SCORE = "Highest_Shot_Score";

		public const string REVIVES_USED = "Revives_Used";

		public const string SWAP_SHOT_USED = "Swap_Shot_Used";

		public const string REMAINING_STARS = "Remaining_Stars";

		public const string DAYS_SINCE_INSTALL = "Days_Since_Install";

		public const string TOTAL_EXECUTE_COUNT = "Total_Execute_Count";

		public const string TOTAL_PLAY_COUNT = "Total_Play_Count";

		public const string FROM_THEME_ID = "FROM_THEME_ID";

		public const string TO_THEME_ID = "TO_THEME_ID";

		public const string PLATFORM_NAME = "Platform_Name";

		public const string SOCIAL_AUTH_SUCCEED = "Social_Auth_Succeed";

		public const string AVAILABILITY_TWITTER = "Availability_Twitter";

		public const string SHARE_TYPE = "ShareType";

		/// <summary>
		/// Key whose value Analytics sets to "0", "1" or "2" depending on the share target.
		/// </summary>
		public const string SHARE_PLATFORM = "SharePlatform";
	}

}
