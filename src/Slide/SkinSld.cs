/*
 * Shows four skin categories: sets, clothes, faces and hair. Each category is an index into gBtns,
 * gView and a slot list. TouchSelect stores the chosen index and calls SetDisplay. SetDisplay
 * shows only the matching button and view, and refreshes only that view's slots. Upgrade flag 4 is
 * cleared first, so the badge reflects only the visible category.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using Prj.UI;
using Prj.Game;
using Prj.Tuto;

namespace Prj.Slide
{
    public class SkinSld : BaseSlide
    {
        public GameObject[] gView;
        public GameObject[] gBtns;
        public SldObjectSkin[] SldSetObjList;
        public SldObjectSkin[] SldClothObjList;
        public SldObjectSkin[] SldFaceObjList;
        public SldObjectSkin[] SldHairList;
        /// <summary>
        /// Has at least four entries; only entries 1 to 3 are reset on show, so the list at index 0
        /// keeps its scroll position.
        /// </summary>
        public ScrollRect[] sr;
        public int iSelectView;

        public SkinSld()
        {
        }

        public override void OnShowSlide(bool callback, int iType = 0)
        {
            base.OnShowSlide(callback, iType);
            SetDisplay();
            sr[1].verticalScrollbar.value = 1.0f;
            sr[2].verticalScrollbar.value = 1.0f;
            sr[3].verticalScrollbar.value = 1.0f;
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
            // Since only one category's slots are refreshed, affordable items in hidden categories
            // do not light the badge.
            GLOBAL.bUpgrade[4] = false;
            // Any iSelectView outside 0–3 matches no branch, so the views stay as they were and
            // the badge goes off.
            if (iSelectView == 0)
            {
                gBtns[0].SetActive(true);
                gBtns[1].SetActive(false);
                gBtns[2].SetActive(false);
                gBtns[3].SetActive(false);
                gView[0].SetActive(true);
                gView[1].SetActive(false);
                gView[2].SetActive(false);
                gView[3].SetActive(false);
                for (int i = 0; i < SldSetObjList.Length; i++)
                {
                    SldSetObjList[i].SetUpgrade();
                }
            }
            else if (iSelectView == 1)
            {
                gBtns[0].SetActive(false);
                gBtns[1].SetActive(true);
                gBtns[2].SetActive(false);
                gBtns[3].SetActive(false);
                gView[0].SetActive(false);
                gView[1].SetActive(true);
                gView[2].SetActive(false);
                gView[3].SetActive(false);
                for (int i = 0; i < SldClothObjList.Length; i++)
                {
                    SldClothObjList[i].SetUpgrade();
                }
            }
            else if (iSelectView == 2)
            {
                gBtns[0].SetActive(false);
                gBtns[1].SetActive(false);
                gBtns[2].SetActive(true);
                gBtns[3].SetActive(false);
                gView[0].SetActive(false);
                gView[1].SetActive(false);
                gView[2].SetActive(true);
                gView[3].SetActive(false);
                for (int i = 0; i < SldFaceObjList.Length; i++)
                {
                    SldFaceObjList[i].SetUpgrade();
                }
            }
            else if (iSelectView == 3)
            {
                gBtns[0].SetActive(false);
                gBtns[1].SetActive(false);
                gBtns[2].SetActive(false);
                gBtns[3].SetActive(true);
                gView[0].SetActive(false);
                gView[1].SetActive(false);
                gView[2].SetActive(false);
                gView[3].SetActive(true);
                for (int i = 0; i < SldHairList.Length; i++)
                {
                    SldHairList[i].SetUpgrade();
                }
            }

            if (GLOBAL.bUpgrade[4])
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

        /// <summary>
        /// The argument is not range-checked; see the note in SetDisplay for values outside 0–3.
        /// </summary>
        public void TouchSelect(int _idx)
        {
            iSelectView = _idx;
            SetDisplay();
        }
    }
}
