/*
 * Workout slide panel holding the SldObjectWorkout rows. Showing or reloading it calls SetDisplay,
 * which clears GLOBAL.bUpgrade[1] and lets each row set it again when affordable. The result then
 * decides whether the slide's upgrade icons are shown.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using BO.util;
using Prj.Game;
using Prj.Tuto;
using Prj.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    //운동 슬라이드
    public class WorkoutSld : BaseSlide
    {
        public SldObjectWorkout[] slot;
        public ScrollRect sr;

        //초기화
        public override void OnShowSlide(bool callback, int iType = 0)
        {
            // Base setup runs before the rows are refreshed.
            base.OnShowSlide(callback, iType);
            SetDisplay();

            type = DEFINE.SLIDE.SLIDE_WORKOUT;

            sr.verticalScrollbar.value = 1f;

            // Forces canvas layout to update now so the new row text and scroll position take
            // effect this frame.
            Canvas.ForceUpdateCanvases();
        }

        public override void EndShowSlide()
        {
            base.EndShowSlide();
        }

        //슬라이드 숨기기
        public override void OnHideSlide(bool callback)
        {
            base.OnHideSlide(callback);
        }

        //슬라이드 숨기기(애니 첫프레임)
        public override void OnHideSlideNow(bool callback)
        {
            base.OnHideSlideNow(callback);
        }

        //리로드
        public override void OnReload()
        {
            base.OnReload();

            SetDisplay();
        }

        public override void SetDisplay()
        {
            Debug.Log("WorkoutSld SetDisplay 0");
            // Cleared first, so after the loop the flag is true only if at least one row was
            // affordable.
            GLOBAL.bUpgrade[1] = false;

            for (int i = 0; i < slot.Length; i++)
            {
                slot[i].SetUpgrade();
            }

            if (GLOBAL.bUpgrade[1])
            {
                Debug.Log("WorkoutSld bUpgrade 0");
                gUpIcon.SetActive(true);
                gUpIconSelected.SetActive(true);

                //Tuto
                if (GLOBAL.bTutoCompleted == false && GLOBAL.bTutoProcess[5] == false && GLOBAL.bTuto == false)
                {
                    TutoMgr.Inst.SetTuto();
                }
            }
            else
            {
                Debug.Log("WorkoutSld bUpgrade 1");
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
