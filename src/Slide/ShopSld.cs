/*
 * Lists shop items and drives the shop's upgrade badge from flag 5. Showing or reloading calls
 * SetDisplay. SetDisplay clears the flag and refreshes every SldObjectShop, then shows the badge
 * if any of them set the flag. Unlike the other slides, it does not start a tutorial step.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using Prj.UI;
using Prj.Game;
using Prj.Tuto;
using ELNOVO.Manager;
using Prj.Popup;
using ELNOVO.Platform;

namespace Prj.Slide
{
    public class ShopSld : BaseSlide
    {
        public SldObjectShop[] SldObjList;
        public ScrollRect sr;

        public ShopSld()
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
            // Reset before the loop so the flag reflects only this refresh's slot results.
            GLOBAL.bUpgrade[5] = false;
            for (int i = 0; i < SldObjList.Length; i++)
            {
                SldObjList[i].SetUpgrade();
            }

            if (GLOBAL.bUpgrade[5])
            {
                gUpIcon.SetActive(true);
                gUpIconSelected.SetActive(true);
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
    }
}
