/*
 * Shows a finished mini game's score, records a new best and reports it to the leaderboard, and
 * works out fan and jewel rewards from the score. OnShowPopup does the scoring and fills the
 * texts. TouchClose banks the rewards into the globals, saves them, and returns to the game scene.
 * GetReward doubles both rewards after half a second, at most once per showing, because
 * OnShowPopup resets bGet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using Platform;
using MEC;

namespace Prj.Popup
{
    public class PopupMiniResult : BasePopup
    {
        public Text tScore;
        public Text tBest;
        public Text tFan;
        public Text tJewel;

        bool bGet = true;

        /// <summary>
        /// Indexed by GLOBAL.iSelectMiniType, the same index used for miniBestScore and the rate
        /// tables.
        /// </summary>
        static readonly string[] sLeaderboard = {
            LeaderboardNames.MINI1_SCORE, LeaderboardNames.MINI2_SCORE, LeaderboardNames.MINI3_SCORE, LeaderboardNames.MINI4_SCORE,
            LeaderboardNames.MINI5_SCORE, LeaderboardNames.MINI6_SCORE, LeaderboardNames.MINI7_SCORE, LeaderboardNames.MINI8_SCORE
        };

        #region Function : Popup
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            bGet = true;

            int i = GLOBAL.iSelectMiniType;
            // the sprint scores its time (1/100 s): the lowest is the best
            bool bTimed = i == (int)DEFINE.JOB.JOB_ATHLETE;
            // For the timed game a stored best of 0 means there is none yet, so any time beats it:
            // with best 0 a score of 1234 is recorded, then 1200 beats that. Other games need a
            // strictly higher score; a tie keeps the old best and reports nothing.
            if (bTimed ? GLOBAL.miniBestScore[i] == 0 || GLOBAL.miniScore < GLOBAL.miniBestScore[i] : GLOBAL.miniScore > GLOBAL.miniBestScore[i])
            {
                // new best
                GLOBAL.miniBestScore[i] = GLOBAL.miniScore;
                if (bTimed)
                {
                    GameCenterManager.Inst.reportTimeScore(sLeaderboard[i], GLOBAL.miniScore * 10);
                }
                else
                {
                    GameCenterManager.Inst.reportScore(sLeaderboard[i], GLOBAL.miniScore);
                }
            }
            // Timed points are how far the time is under MINI_TIME_PAR, floored at 0; e.g. a par
            // of 3000 and a time of 2500 give 500, and any time over par gives 0. Fans and jewels
            // are the points times the per-game rate.
            int iPoint = bTimed ? System.Math.Max(0, DEFINE.MINI_TIME_PAR - GLOBAL.miniScore) : GLOBAL.miniScore;
            GLOBAL.miniFan = iPoint * DEFINE.MINI_FAN_RATE[i];
            GLOBAL.miniJewel = iPoint * DEFINE.MINI_JEWEL_RATE[i];

            tScore.text = GLOBAL.miniScore.ToString();
            tBest.text = GLOBAL.miniBestScore[i].ToString();
            SetReward();
        }
        #endregion

        void SetReward()
        {
            tFan.text = GLOBAL.miniFan.ToString();
            tJewel.text = GLOBAL.miniJewel.ToString();
        }

        public void TouchClose()
        {
            // bTouch drops repeated taps; it is cleared here and this method does not set it
            // again.
            if (!GLOBAL.bTouch) { return; }
            GLOBAL.bTouch = false;

            int i = GLOBAL.iSelectMiniType;
            GLOBAL.iFan += GLOBAL.miniFan;
            GLOBAL.iJewel += GLOBAL.miniJewel;
            GLOBAL.miniPlaycnt[i]++;
            GLOBAL.bPlayMini[i] = true;
            GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.PLAY_MINI]++;
            DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.PLAY_MINI);
            DataMgr.Inst.SetMini(i);
            DataMgr.Inst.SaveMini();
            DataMgr.Inst.SaveJewel();
            Analytics.Inst.onMiniCompleted(i);

            PopupMgr.Inst.HidePopup();
            SceneMgr.Inst.ChangeScene(DEFINE.SCENE.GAME);
            SoundMgr.Inst.PlayBGM(SOUND.BGM, true);
        }

        public void TouchAd()
        {
            if (!GLOBAL.bTouch) { return; }

            AdmobMgr.Inst.showReward(null, DEFINE.AD.AD_MINI);
        }

        IEnumerator<float> AdCallback()
        {
            yield return Timing.WaitForSeconds(0.5f);
            GLOBAL.miniFan *= 2;
            // This doubles the same globals that TouchClose adds, so the doubled amounts are the
            // ones banked.
            GLOBAL.miniJewel *= 2;
            SetReward();
        }

        public void GetReward()
        {
            if (!bGet) { return; }
            bGet = false;

            Timing.RunCoroutine(AdCallback());
        }
    }
}
