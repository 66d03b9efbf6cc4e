/*
 * Lists home backgrounds the player can buy or select. Showing or reloading calls SetDisplay.
 * SetDisplay clears upgrade flag 3, lets each SldObjectHome set it again if a home is affordable,
 * and then shows the badge. It may also advance the tutorial.
 */
using UnityEngine;
using ELNOVO.Global;
using Prj.UI;
using Prj.Game;
using ELNOVO.Manager;
using Prj.Tuto;
using Prj.Popup;

namespace Prj.Slide
{
    public class HomeSld : BaseSlide
    {
        public SldObjectHome[] SldHomeObjList;
        public UnityEngine.UI.ScrollRect sr;
        public int iSelectView;

        public HomeSld()
        {
        }

        public override void OnShowSlide(bool callback, int iType = 0)
        {
            base.OnShowSlide(callback, iType);
            SetDisplay();
            // Scrollbar value 1 is the top of a vertical list, so the list always opens scrolled
            // to the top.
            sr.verticalScrollbar.value = 1.0f;
            Canvas.ForceUpdateCanvases();
        }

        public override void EndShowSlide()
        {
            base.EndShowSlide();
        }

        public override void OnHideSlide(bool callback)
        {
            base.OnHideSlide(callback);
        }

        public override void OnHideSlideNow(bool callback)
        {
            base.OnHideSlideNow(callback);
        }

        public override void OnReload()
        {
            base.OnReload();
            SetDisplay();
        }

        public override void SetDisplay()
        {
            // Cleared first because the slots only ever set this flag to true; without the reset,
            // the badge would stay on after the last affordable home was bought.
            GLOBAL.bUpgrade[3] = false;
            for (int i = 0; i < SldHomeObjList.Length; i++)
            {
                SldHomeObjList[i].SetUpgrade();
            }

            if (GLOBAL.bUpgrade[3])
            {
                gUpIcon.SetActive(true);
                gUpIconSelected.SetActive(true);
                // Starts the tutorial step only when the tutorial is incomplete, step 10 has not
                // run yet, and no tutorial is currently in progress.
                if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[10] && !GLOBAL.bTuto)
                {
                    TutoMgr.Inst.SetTuto();
                }
            }
            else
            {
                gUpIcon.SetActive(false);
                gUpIconSelected.SetActive(false);
            }
        }

        public void TouchLevelUp()
        {
            Debug.Log("TouchLevelUp");
            SetDisplay();
        }

        /// <summary>
        /// iSelectView is stored but not read by SetDisplay here.
        /// </summary>
        public void TouchSelect(int _idx)
        {
            iSelectView = _idx;
            SetDisplay();
        }
    }
}
