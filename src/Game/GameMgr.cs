/*
 * Runs the main game scene's economy. Start restores saved reward and mini-game times, opens the
 * login, daily and event popups as GLOBAL's flags ask, starts the music and hooks the touch event,
 * then starts two one-second income loops. GetEnergy and GetMoney each add their per-second
 * amount, with bonuses, to GLOBAL and the achievement counters and refresh the UI. LevelMgr
 * restarts the money loop when the job changes. Each touch adds energy, and quitting saves
 * currency, times, skills and the running achievement counters.
 */
using System.Collections;
using ELNOVO.Global;
using ELNOVO.Manager;
using HedgehogTeam.EasyTouch;
using Prj.Popup;
using Prj.Skill;
using Prj.Slide;
using Prj.Tuto;
using Prj.UI;
using UnityEngine;

namespace Prj.Game
{
    //게임 진행 관리 (시작 팝업, 초당 수입, 터치)
    public class GameMgr : MonoBehaviour
    {
        //인스턴스
        public static GameMgr Inst;

        private void Awake()
        {
            Inst = this;
        }

        private void Start()
        {
            //오프라인 보상, 미니게임 쿨타임
            DataMgr.Inst.LoadRewardTime();
            DataMgr.Inst.LoadMiniTime();

            //시작 팝업
            if (GLOBAL.bShowRewardPopup)
            {
                GLOBAL.bShowRewardPopup = false;
                PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_LOGIN);
            }
            if (GLOBAL.bDailyRewardShow)
            {
                // Login days are counted and saved as soon as the daily popup is due.
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.LOGIN_DAYS]++;
                DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.LOGIN_DAYS);
                PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_DAILYBONUS);
            }
            if (GLOBAL.bEvtDailyRewardShow)
            {
                PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_DAILYEVTBONUS);
            }

            SoundMgr.Inst.PlayBGM(SOUND.BGM, true);

            // EasyTouch's event is static, so the handler is removed again in OnDestroy; otherwise
            // a destroyed manager would still be called after the scene changes.
            EasyTouch.On_TouchStart += On_TouchStart;

            StartGetEnergy();
            StartGetMoney();
        }

        private void OnDestroy()
        {
            EasyTouch.On_TouchStart -= On_TouchStart;
        }

        //종료: 재화, 오프라인 보상 기준 시간, 스킬, 터치/획득 도전과제 저장
        private void OnApplicationQuit()
        {
            DataMgr.Inst.SaveEnergy();
            DataMgr.Inst.SaveMoney();
            DataMgr.Inst.SaveRewardTime();
            DataMgr.Inst.SaveSkills();
            DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.TOUCH);
            DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.GET_ENERGY);
            DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.GET_MONEY);
        }

        #region INCOME

        //초당 에너지 (재)시작
        public void StartGetEnergy()
        {
            // StopCoroutine by name only stops coroutines started by name, so both calls use the
            // string form. Restarting also resets the one-second wait.
            StopCoroutine("GetEnergy");
            StartCoroutine("GetEnergy");
        }

        //초당 돈 (재)시작
        public void StartGetMoney()
        {
            StopCoroutine("GetMoney");
            StartCoroutine("GetMoney");
        }

        private IEnumerator GetEnergy()
        {
            while (true)
            {
                yield return new WaitForSeconds(1f);

                //집 버프, 명상 스킬 적용
                T_BigInteger fGet = GLOBAL.WaitEnergy * (100 + DEFINE.iHomeBuffVar[GLOBAL.iSelectBG] + BaseSkill.GetBuff(DEFINE.SKILL.MEDITATION)) / 100;
                GLOBAL.fEnergy += fGet;
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.GET_ENERGY] += fGet;
                UiMgr.Inst.SetEnergy();
                SlideMgr.Inst.SetDisplay();
            }
        }

        private IEnumerator GetMoney()
        {
            while (true)
            {
                yield return new WaitForSeconds(1f);

                //집 버프 적용
                T_BigInteger fGet = GLOBAL.WaitMoney * (100 + DEFINE.iHomeBuffVar[GLOBAL.iSelectBG]) / 100;
                GLOBAL.fMoney += fGet;
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.GET_MONEY] += fGet;
                UiMgr.Inst.SetMoney();
                SlideMgr.Inst.SetDisplay();
            }
        }

        #endregion INCOME

        #region TOUCH

        //게임 화면 터치: 터치 에너지 획득
        private void On_TouchStart(Gesture gesture)
        {
            // Touches while a popup is open earn nothing.
            if (GLOBAL.bPopupShow)
                return;

            //프로틴 스킬 적용
            T_BigInteger fGet = GLOBAL.TouchEnergy * (100 + BaseSkill.GetBuff(DEFINE.SKILL.PROTEIN)) / 100;
            GLOBAL.fEnergy += fGet;
            // These TOUCH and GET_ENERGY counts are not saved per touch; OnApplicationQuit saves
            // them.
            GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.TOUCH]++;
            GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.GET_ENERGY] += fGet;
            SoundMgr.Inst.PlaySFX(SOUND.SFX_TOUCH);
            UiMgr.Inst.SetEnergy();

            //튜토리얼 4: 근육 강화 후 터치
            if (GLOBAL.bTuto && GLOBAL.tutoIdx == 4 && !GLOBAL.bTutoProcess[4])
            {
                TutoMgr.Inst.NextTuto();
            }
        }

        #endregion TOUCH
    }
}
