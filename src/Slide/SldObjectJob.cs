/*
 * Handles one job slot. Tapping upgrade selects the job through LevelMgr, redraws every slot
 * through JobSld.SetSlot and saves. Other taps open the cooldown-ad popup or the mini-game start
 * popup after storing this job's index in a GLOBAL field. SetData picks buttons from three checks:
 * whether this is the current job, whether it is unlocked, and whether its mini-game is off
 * cooldown. It raises upgrade flag 2 when a locked job's level requirement is met.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using BO.util;
using Prj.UI;
using Prj.Game;
using Prj.Tuto;
using Prj.Popup;
using ELNOVO.Manager;

namespace Prj.Slide
{
    public class SldObjectJob : SldObject
    {
        public DEFINE.JOB jobType;
        public GameObject[] gBtns;
        public Text tNeedPoint;
        public JobSld jobSld;
        [SerializeField]
        public Text tCooltime;

        public SldObjectJob()
        {
        }

        /// <summary>
        /// Tutorial step 8 advances before the job change, and the save comes after all slots are
        /// redrawn.
        /// </summary>
        public override void TouchUpgrade()
        {
            if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[8] && GLOBAL.bTuto)
            {
                TutoMgr.Inst.NextTuto();
            }
            LevelMgr.Inst.SelectJob(jobType);
            SetUpgrade();
            jobSld.SetSlot();
            DataMgr.Inst.SaveJob();
        }

        public override void SetUpgrade()
        {
            SetData();
        }

        public void TouchAd()
        {
            // The popup reads the job index from GLOBAL.iSelectMiniCooltime, so it must be set
            // before ShowPopup.
            GLOBAL.iSelectMiniCooltime = (int)jobType;
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_COOLTIME);
        }

        public void TouchPlayGame()
        {
            // Tutorial step 9 advances only while that tutorial is running.
            if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[9] && GLOBAL.bTuto)
            {
                TutoMgr.Inst.NextTuto();
            }
            GLOBAL.iSelectMiniType = (int)jobType;
            Debug.Log("GLOBAL.iSelectMiniType : " + GLOBAL.iSelectMiniType);
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINIGAME_START);
        }

        public override void SetData()
        {
            tEnergy.text = Utils.formatNumberBI(DEFINE.iJobEarnMoney[(int)jobType]);
            tNeedPoint.text = DEFINE.iJobNeedPoint[(int)jobType].ToString();

            // Called before GLOBAL.bMiniCool and lMiniLeftTime are read below.
            DataMgr.Inst.GetMiniCheck((int)jobType);
            // The current job and any unlocked job get the same buttons: gBtns[1] is shown, and
            // gBtns[2] is shown with the remaining time while bMiniCool is false.
            if (GLOBAL.MyJob == jobType)
            {
                gBtns[0].SetActive(false);
                gBtns[1].SetActive(true);
                if (!GLOBAL.bMiniCool[(int)jobType])
                {
                    gBtns[2].SetActive(true);
                    // The remaining time is cut to whole seconds by the int cast before
                    // formatting.
                    tCooltime.text = Utils.formatTimeMS((int)GLOBAL.lMiniLeftTime[(int)jobType]);
                }
                else
                {
                    if (gBtns[2].active)
                        gBtns[2].SetActive(false);

                }
            }
            else
            {
                if (GLOBAL.bJobUnlock[(int)jobType])
                {
                    gBtns[0].SetActive(false);
                    gBtns[1].SetActive(true);
                    if (!GLOBAL.bMiniCool[(int)jobType])
                    {
                        gBtns[2].SetActive(true);
                        tCooltime.text = Utils.formatTimeMS((int)GLOBAL.lMiniLeftTime[(int)jobType]);
                    }
                    else
                    {
                        if (gBtns[2].active)
                            gBtns[2].SetActive(false);
                    }
                }
                else
                {
                    // A locked job becomes unlockable once the main muscle level reaches its
                    // requirement; for example, a requirement of 5 at level 5 shows gBtns[0] and
                    // raises flag 2.
                    if (DEFINE.iJobNeedPoint[(int)jobType] <= GLOBAL.MainMuscleStat.iLevel)
                    {
                        // unlock
                        gBtns[0].SetActive(true);
                        gBtns[1].SetActive(false);
                        GLOBAL.bUpgrade[2] = true;
                    }
                    else
                    {
                        gBtns[0].SetActive(false);
                        gBtns[1].SetActive(false);
                    }
                }
            }
        }
    }
}
