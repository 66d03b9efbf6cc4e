/*
 * Turns game and UI actions into named analytics events. Each public on... method builds a
 * string-to-string property dictionary keyed by AnalyticsPropName constants and passes it, with an
 * AnalyticsEventName constant, to AnalyticsMgr.Inst.SendAnalyticsEvt. Start publishes the
 * component as Analytics.Inst and then sends a single launch-or-install event. The level-up and
 * job-select reporters read GLOBAL.bFirst at call time to choose between a plain event name and
 * its _FIRST counterpart, so the same action is counted under different names depending on that
 * flag. Every method depends on AnalyticsMgr.Inst already existing when it is called.
 */
using UnityEngine;
using ELNOVO.Manager;
using System.Collections.Generic;

namespace ELNOVO.Platform
{
    public class Analytics : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Start, so it is null until this component has started; a call through it
        /// before then throws a NullReferenceException.
        /// </summary>
        public static Analytics Inst;

        /// <summary>
        /// Latch for onFirstGameStart: once it is true, later calls on this instance send nothing.
        /// It is an instance field and is not persisted, so a new instance starts out false again.
        /// </summary>
        bool bFirstStart = false;

        /// <summary>
        /// Sent as the Platform_Name property by onSocialAuth; no code here changes it from
        /// "Unknown".
        /// </summary>
        string _platform = "Unknown";

        void Start()
        {
            Analytics.Inst = this;

			// Only one of the two events is sent per Start: App_Launched when GLOBAL.bFirst is
			// false, GAME_INSTALL when it is true.
			if (ELNOVO.Global.GLOBAL.bFirst == false)
				onAppLaunch();
			else
				onGameInstall ();
        }

		/// <summary>
		/// Reports the result of a social sign-in attempt to Analytics
		/// </summary>
		/// <param name="_success">If set to <c>true</c> success.</param>
		public void onSocialAuth(bool _success)
		{
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			dict.Add (AnalyticsPropName.PLATFORM_NAME, _platform);
			// Every property value travels as a string, so the outcome is encoded as "1" for
			// success and "0" for failure.
			dict.Add (AnalyticsPropName.SOCIAL_AUTH_SUCCEED, _success ? "1" : "0");
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.ATTEMPTED_SOCIAL_AUTH, dict);
		}

        public void onMentalLevelUp(int _iLevel)
        {
            Debug.Log("onMentalLevelUp");
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // Dictionary.Add throws on a duplicate key, so each property key can be added only
            // once per event.
            dict.Add( AnalyticsPropName.GAME_LEVEL, _iLevel.ToString() );

			// Example: with bFirst true and _iLevel 3, Mental_LevelUp_F is sent with GAME_LEVEL
			// "3"; with bFirst false, the same call sends Mental_LevelUp.
			if (ELNOVO.Global.GLOBAL.bFirst == true)
				AnalyticsMgr.Inst.SendAnalyticsEvt( AnalyticsEventName.MENTAL_LEVELUP_FIRST, dict);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt( AnalyticsEventName.MENTAL_LEVELUP, dict);
        }

        public void onSkillLevelUp(int _type, int _iLevel)
        {
            Debug.Log("onSkillLevelUp");
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // The type is sent as its decimal text, so 2 becomes "2"; the meaning of each number
            // is up to the caller.
            dict.Add(AnalyticsPropName.SKILL_TYPE, _type.ToString());
            dict.Add(AnalyticsPropName.GAME_LEVEL, _iLevel.ToString());

			// Same flag-based choice as onMentalLevelUp, here between Skill_LevelUp_F and
			// Skill_LevelUp.
			if (ELNOVO.Global.GLOBAL.bFirst == true)
				AnalyticsMgr.Inst.SendAnalyticsEvt( AnalyticsEventName.SKILL_LEVELUP_FIRST, dict);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt(AnalyticsEventName.SKILL_LEVELUP, dict);
        }

        public void onMuscleLevelUp(int _type, int _iLevel)
        {
            Debug.Log("onMuscleLevelUp");
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add(AnalyticsPropName.MUSCLE_TYPE, _type.ToString());
            dict.Add(AnalyticsPropName.GAME_LEVEL, _iLevel.ToString());

			// Same flag-based choice, here between Muscle_LevelUp_F and Muscle_LevelUp.
			if (ELNOVO.Global.GLOBAL.bFirst == true)
				AnalyticsMgr.Inst.SendAnalyticsEvt( AnalyticsEventName.MUSCLE_LEVELUP_FIRST, dict);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt(AnalyticsEventName.MUSCLE_LEVELUP, dict);
        }

        public void onJobSelect(int _iLevel)
        {
            Debug.Log("onJobSelect");
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add(AnalyticsPropName.GAME_LEVEL, _iLevel.ToString());

			// Selecting a job uses the same split, between Select_Job_F and Select_Job.
			if (ELNOVO.Global.GLOBAL.bFirst == true)
				AnalyticsMgr.Inst.SendAnalyticsEvt( AnalyticsEventName.SELECT_JOB_FIRST, dict);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt(AnalyticsEventName.SELECT_JOB, dict);
        }

        public void onHomeLevelUp(int _iLevel)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add(AnalyticsPropName.GAME_LEVEL, _iLevel.ToString());

			// Same split as the other level-ups, but without a log line before sending.
			if (ELNOVO.Global.GLOBAL.bFirst == true)
				AnalyticsMgr.Inst.SendAnalyticsEvt( AnalyticsEventName.HOME_LEVELUP_FIRST, dict);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt(AnalyticsEventName.HOME_LEVELUP, dict);
        }

        public void onVehiclesLevelUp(int _iLevel)
        {
            Debug.Log("onVehiclesLevelUp");
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add(AnalyticsPropName.GAME_LEVEL, _iLevel.ToString());

			if (ELNOVO.Global.GLOBAL.bFirst == true)
				AnalyticsMgr.Inst.SendAnalyticsEvt(AnalyticsEventName.VEHICLES_LEVELUP_FIRST, dict);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt(AnalyticsEventName.VEHICLES_LEVELUP, dict);
        }

		public void onAppLaunch()
		{
			Debug.Log("onAppLaunch");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			// Sent with an empty dictionary, so the event carries only its name.
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.APP_LAUNCHED, dict);
		}

		public void onGameStart(Dictionary<string,string> _params)
		{
			Debug.Log("onGameStart");
			// The caller's dictionary is forwarded unchanged, so its keys and values become the
			// event's properties.
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.STARTED_PLAY, _params);
		}

        public void onGameRank()
        {
            Debug.Log("onGameRank");
            Dictionary<string, string> dict = new Dictionary<string, string>();
            AnalyticsMgr.Inst.SendAnalyticsEvt(AnalyticsEventName.GAME_RANK, dict);
        }

        public void onGameConfig()
        {
            Debug.Log("onGameConfig");
            Dictionary<string, string> dict = new Dictionary<string, string>();
            AnalyticsMgr.Inst.SendAnalyticsEvt(AnalyticsEventName.GAME_CONFIG, dict);
        }

		public void onAdRequested(Dictionary<string,string> _params)
		{
			Debug.Log("onAdRequested");
			// As with onGameStart, the caller chooses every property of this event.
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.ACTIVATED_AD, _params);
		}

		public void onAppRatingAccessed()
		{
			Debug.Log("onAppRatingAccessed");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.ACCESSED_APP_RATING, dict);
		}

		public void onMoregameAccessed()
		{
			Debug.Log("onMoregameAccessed");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.ACCESSED_MORE_GAME, dict);
		}

		public void onAppLikeAccessed()
		{
			Debug.Log("onAppLikeAccessed");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.ACCESSED_PAGE_LIKE, dict);
		}

		public void onLeaderboardsAccessed()
		{
			Debug.Log("onLeaderboardsAccessed");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.ACCESSED_LEADERBOARDS, dict);
		}

		public void onShareToFacebook()
		{
			Debug.Log("onShareToFacebook");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			// All three share methods send the single Attempted_Share event and tell the targets
			// apart through SharePlatform: "0" for Facebook, "1" for Twitter, "2" for native.
			dict.Add (AnalyticsPropName.SHARE_PLATFORM, "0");
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.ATTEMPTED_SHARE, dict);
		}

		public void onShareToTwitter()
		{
			Debug.Log("onShareToTwitter");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			dict.Add (AnalyticsPropName.SHARE_PLATFORM, "1");
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.ATTEMPTED_SHARE, dict);
		}

		public void onShareToNative()
		{
			Debug.Log("onShareToNative");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			dict.Add (AnalyticsPropName.SHARE_PLATFORM, "2");
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.ATTEMPTED_SHARE, dict);
		}

		public void onIapCompleted(int _type)
		{
			Debug.Log("onIapCompleted");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			// The event is sent with an empty property set.
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.IAP_COMPLETED, dict);
		}

		/// <summary>
		/// Called from Start when GLOBAL.bFirst is true, in place of onAppLaunch.
		/// </summary>
		public void onGameInstall()
		{
			Debug.Log("onGameInstall");
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.GAME_INSTALL, dict);
		}

		public void onFirstGameStart()
		{
			Debug.Log("onFirstGameStart");

			// The first call sends F_GAME_START; every later call on the same instance only logs.
			if (bFirstStart == true)
				return;
			bFirstStart = true;
			
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.F_GAME_START, dict);
		}

		public void onTutoCompleted(int _idx)
		{
			Debug.Log ("onTutoCompleted : " + _idx);
			Dictionary<string,string> dict = new Dictionary<string,string> ();
			// Example: _idx 4 sends TUTO_COMPLETED with TUTO_IDX "4".
			dict.Add(AnalyticsPropName.TUTO_IDX, _idx.ToString() );
			AnalyticsMgr.Inst.SendAnalyticsEvt (AnalyticsEventName.TUTO_COMPLETED, dict);
		}

        public void onMiniCompleted(int _type)
        {
            Debug.Log("onMiniCompleted :" + _type);
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // The mini type goes out as decimal text under MINI_TYPE, so 5 becomes "5".
            dict.Add(AnalyticsPropName.MINI_TYPE, _type.ToString());
            AnalyticsMgr.Inst.SendAnalyticsEvt(AnalyticsEventName.MINIGAME_COMPELETED, dict);
        }
    }

}
