/*
 * Handles one home background slot. A tap on an unlocked home selects it; a tap on a locked home
 * deducts its price, unlocks it and selects it. Both paths save and refresh the money display, the
 * home slide and the money and energy loops. SetData chooses which of three buttons to show. It
 * also raises upgrade flag 3 when a locked home is affordable, which HomeSld uses for its badge.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using BO.util;
using ELNOVO.Manager;
using Prj.UI;
using Prj.Game;
using Prj.Tuto;
using Prj.Popup;
using ELNOVO.Platform;

namespace Prj.Slide
{
    public class SldObjectHome : SldObject
    {
        public GameObject[] gBtn;
        public int iType;
        public int iIdx;
        public Text[] tPrice;

        public SldObjectHome()
        {
        }

        /// <summary>
        /// The chosen home index is stored in GLOBAL.iSelectBG and applied through BgMgr before the
        /// UI and save calls, so they all see the new selection.
        /// </summary>
        public override void TouchUpgrade()
        {
            if (GLOBAL.bHomeUnlock[iIdx])
            {
                SoundMgr.Inst.PlaySFX(SOUND.CHANGE_SKIN);
                GLOBAL.iSelectBG = iIdx;
                BgMgr.Inst.SelectBg(iIdx);
                UiMgr.Inst.SetMoney();
                UiMgr.Inst.SetMusclePoint();
                DataMgr.Inst.SaveHome();
                DataMgr.Inst.SaveMoney();
            }
            else
            {
                SoundMgr.Inst.PlaySFX(SOUND.GET_SKIN);
                // 해금 로직
                GLOBAL.fMoney -= DEFINE.iHomeNeedPoint[iIdx];
                GLOBAL.bHomeUnlock[iIdx] = true;
                GLOBAL.iSelectBG = iIdx;
                
                BgMgr.Inst.SelectBg(iIdx);
                UiMgr.Inst.SetMoney();
                UiMgr.Inst.SetMusclePoint();

                Analytics.Inst.onHomeLevelUp(iIdx);
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.BUY_HOME]++;
                DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.BUY_HOME);
                // Advances tutorial step 11 only while that tutorial is running, then sets up the
                // next step.
                if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[11] && GLOBAL.bTuto)
                {
                    TutoMgr.Inst.NextTuto();
                    TutoMgr.Inst.SetTuto();
                }
                DataMgr.Inst.SaveHome();
            }
            // Redraws the whole home slide so other slots' buttons and the badge reflect the new
            // money and selection.
            SlideMgr.Inst.SlideList[(int)DEFINE.SLIDE.SLIDE_HOME].GetComponent<BaseSlide>().SetDisplay();
            GameMgr.Inst.StartGetMoney();
            GameMgr.Inst.StartGetEnergy();
            SetUpgrade();
        }

        public override void SetUpgrade()
        {
            SetData();
        }

        /// <summary>
        /// All three buttons are switched on first, then hidden by case. An unlocked, selected home
        /// shows only gBtn[1]. An unlocked home that is not selected shows only gBtn[2]. A locked,
        /// affordable home shows only gBtn[0]. A locked, unaffordable home shows none.
        /// </summary>
        public override void SetData()
        {
            gBtn[0].SetActive(true);
            gBtn[1].SetActive(true);
            gBtn[2].SetActive(true);

            // For example, a buff value of 20 is shown as "+ 20 %".
            tEnergy.text = "+ "+ DEFINE.iHomeBuffVar[iIdx].ToString() + " %";
            tPrice[0].text = Utils.formatNumberBI(DEFINE.iHomeNeedPoint[iIdx]);
            tPrice[1].text = Utils.formatNumberBI(DEFINE.iHomeNeedPoint[iIdx]);
            if (GLOBAL.bHomeUnlock[iIdx])
            {
                if (GLOBAL.iSelectBG == iIdx)
                {
                    gBtn[0].SetActive(false);
                    gBtn[2].SetActive(false);
                }
                else
                {
                    gBtn[0].SetActive(false);
                    gBtn[1].SetActive(false);
                }
            }
            else
            {
                // The home counts as affordable when money is at least the price; for example, a
                // price of 1000 with exactly 1000 money shows the buy button.
                if (GLOBAL.fMoney >= DEFINE.iHomeNeedPoint[iIdx])
                {
                    // unlock
                    GLOBAL.bUpgrade[3] = true;
                    gBtn[1].SetActive(false);
                    gBtn[2].SetActive(false);
                }
                else
                {
                    gBtn[0].SetActive(false);
                    gBtn[1].SetActive(false);
                    gBtn[2].SetActive(false);
                }
            }
        }
    }
}
