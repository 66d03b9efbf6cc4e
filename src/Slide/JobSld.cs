/*
 * Lists the jobs the player can unlock or switch to. Showing or reloading calls SetDisplay.
 * SetDisplay clears upgrade flag 2, lets each SldObjectJob set it when a job is unlockable, and
 * then shows or hides the badge. It may also trigger tutorial step 7. A slot calls SetSlot after a
 * job change so that every slot redraws its buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using Prj.UI;
using Prj.Game;
using Prj.Tuto;
using Prj.Popup;
using ELNOVO.Manager;

namespace Prj.Slide
{
    public class JobSld : BaseSlide
    {
        public SldObjectJob[] SldObjList;
        public ScrollRect sr;

        public JobSld()
        {
        }

        public override void OnShowSlide(bool callback, int iType = 0)
        {
            base.OnShowSlide(callback, iType);
            SetDisplay();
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
            // Reset first so that only the slot refresh below can raise the flag, letting the
            // badge go off once nothing is unlockable.
            GLOBAL.bUpgrade[2] = false;
            for (int i = 0; i < SldObjList.Length; i++)
            {
                SldObjList[i].SetUpgrade();
            }

            if (GLOBAL.bUpgrade[2])
            {
                gUpIcon.SetActive(true);
                gUpIconSelected.SetActive(true);
                // Tutorial step 7 is triggered here only when no tutorial is running and step 7 is
                // not yet done.
                if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[7] && !GLOBAL.bTuto)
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

        /// <summary>
        /// Redraws every slot without resetting flag 2 or updating the badge, unlike SetDisplay.
        /// </summary>
        public void SetSlot()
        {
            for (int i = 0; i < SldObjList.Length; i++)
            {
                SldObjList[i].SetUpgrade();
            }
        }

        public void TouchLevelUp()
        {
            Debug.Log("TouchLevelUp");
            SetDisplay();
        }
    }
}
