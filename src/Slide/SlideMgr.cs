/*
 * Switches the bottom slide panels in and out. When a slide is already open, ShowSlide just swaps
 * the visible panel. From the closed state it moves the character, background and UI up, tweens
 * the slide container and camera in, and shows the close button. HideSlide runs the reverse tweens
 * and ends in HideSlideEnd, which clears GLOBAL.bSlideShow and curIdx once the container tween
 * completes. curIdx is the shared index into gSlideList, SlideList and the tab arrays, so they
 * must line up by DEFINE.SLIDE value. The touch handlers ignore input while a popup is shown and
 * may advance the tutorial at fixed steps.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using BO.util;
using DG.Tweening;
using Prj.Game;
using Prj.Tuto;
using Prj.UI;
using UnityEngine;

namespace Prj.Slide
{
    //슬라이드 관리
    public class SlideMgr : MonoBehaviour
    {
        //인스턴스
        public static SlideMgr Inst;

        /// <summary>
        /// gSlideList and SlideList are indexed by (int)DEFINE.SLIDE, so entry i must be the panel
        /// object and script of the same slide.
        /// </summary>
        public GameObject[] gSlideList;
        public BaseSlide[] SlideList;
        /// <summary>
        /// Paired with gNoneSelected by index; loops run to gSelected.Length, so gNoneSelected must
        /// be at least as long.
        /// </summary>
        public GameObject[] gSelected;
        public GameObject[] gNoneSelected;

        /// <summary>
        /// Holds NONE while no slide is open; HideSlideEnd sets it back to NONE.
        /// </summary>
        public DEFINE.SLIDE curIdx;

        //슬라이드 오브젝트 레퍼런스
        public RectTransform rect;
        public GameObject gCloseBtn;

        //관련 오브젝트
        public GameObject[] gUpAni;
        public GameObject[] gUpAniSelected;

        private float fMoveX;
        private int iMoveCnt;

        /// <summary>
        /// Moved to local (0, -3, -200) when a slide opens and back to (0, 0, -100) when it closes.
        /// </summary>
        public Camera camera;

        private void Awake()
        {
            Init();
        }

        #region INIT

        //초기화
        private void Init()
        {
            // Assigned in Awake, so calls through Inst before this object's Awake has run would
            // find it unset.
            Inst = this;
            curIdx = DEFINE.SLIDE.NONE;

            Debug.Log("SlideMgr Init");
        }

        #endregion INIT

        #region SLIDE SHOW

        public void ShowSlide(DEFINE.SLIDE slideIdx, bool callback = false)
        {
            //슬라이드 변경인지 확인
            if (GLOBAL.bSlideShow)
            {
                //이미 켜진 슬라이드인지 확인
                if (curIdx == slideIdx) return;

                //사운드 재생
                SoundMgr.Inst.PlaySFX(SOUND.SLIDE_CHANGE);

                //패널 끄고
                gSlideList[(int)curIdx].SetActive(false);

                // The old panel must be turned off on the line above before curIdx is overwritten,
                // since that line indexes with the old value.
                curIdx = slideIdx;

                //패널 켠다
                gSlideList[(int)curIdx].SetActive(true);
                // Type 1 means the slide area is already up, so ShowSideObj(1) snaps the container
                // to its end position without a tween.
                SlideList[(int)curIdx].OnShowSlide(false, 1);

                ShowUpAni(1);
                ShowSideObj(1);
                SetAni();
            }
            else
            {
                //캐릭터 이동
                SoundMgr.Inst.PlaySFX(SOUND.SLIDE_IN);

                // Only the first open moves these up; HideSlide calls the matching MoveDown
                // methods.
                CharacterMgr.Inst.MoveUp();
                BgMgr.Inst.MoveUpBg();
                UiMgr.Inst.MoveUp();

                curIdx = slideIdx;

                //패널 켠다
                gSlideList[(int)curIdx].SetActive(true);
                SlideList[(int)curIdx].OnShowSlide(false);

                ShowUpAni(0);
                ShowSideObj(0);
                SetAni();
            }
        }

        private void ShowUpAni(int iType)
        {
        }

        private void ShowSideObj(int iType)
        {
            // Type 0 starts the container at SLIDE_STARTPOS and tweens its Y to SLIDE_ANI_ENDPOS.y
            // over SLIDE_IN_TIME, while the camera pulls to z -200.
            if (iType == 0)
            {
                rect.localPosition = DEFINE.SLIDE_STARTPOS;
                rect.DOLocalMoveY(DEFINE.SLIDE_ANI_ENDPOS.y, DEFINE.SLIDE_IN_TIME);

                camera.transform.DOLocalMove(new Vector3(0f, -3f, -200f), DEFINE.SLIDE_IN_TIME);
                gCloseBtn.SetActive(true);
            }
            else
            {
                rect.localPosition = DEFINE.SLIDE_ANI_ENDPOS;
            }
        }

        //슬라이드 숨기기
        public void HideSlide(bool callback = false)
        {
            // Every tab is reset to its unselected look while closing.
            for(int i = 0; i < gSelected.Length; i++)
            {
                gSelected[i].SetActive(false);
                gNoneSelected[i].SetActive(true);
            }

            SoundMgr.Inst.PlaySFX(SOUND.SLIDE_OUT);

            CharacterMgr.Inst.MoveDown();
            BgMgr.Inst.MoveDownBg();
            UiMgr.Inst.MoveDown();

            // HideSlideEnd runs only when this tween completes, so curIdx stays valid for the
            // whole SLIDE_IN_TIME and the panel stays visible while sliding out.
            rect.DOLocalMoveY(DEFINE.SLIDE_STARTPOS.y, DEFINE.SLIDE_IN_TIME).OnComplete(HideSlideEnd); 
            camera.transform.DOLocalMove(new Vector3(0f, 0f, -100f), DEFINE.SLIDE_IN_TIME);
            gCloseBtn.SetActive(false);

            HideUpAni();
            HideSideObj();
        }

        private void HideUpAni()
        {
        }

        private void SetHideAni()
        {
            // Indexes gUpAni with gUpAniSelected's length, so gUpAni must be at least as long.
            for (int i = 0; i < gUpAniSelected.Length; i++)
            {
                gUpAniSelected[i].SetActive(false);
                gUpAni[i].SetActive(false);
            }
        }

        private void HideSideObj()
        {
        }

        //슬라이드 종료 이벤트
        private void HideSlideEnd()
        {
            GLOBAL.bSlideShow = false;
            // The panel is hidden through curIdx before curIdx is reset to NONE on the last line.
            SlideList[(int)curIdx].OnHideSlide(false);
            gSlideList[(int)curIdx].SetActive(false);
            curIdx = DEFINE.SLIDE.NONE;
        }

        //버튼 애니 처리
        public void SetAni()
        {
            // Exactly one tab shows as selected, the one whose index equals curIdx; e.g. with
            // curIdx at value 2, gSelected[2] is on and every other gSelected entry is off.
            if (GLOBAL.bSlideShow == true)
            {
                for (int i = 0; i < gSelected.Length; i++)
                {
                    if ((int)curIdx == i)
                    {
                        gSelected[i].SetActive(true);
                        gNoneSelected[i].SetActive(false);
                    }
                    else
                    {
                        gSelected[i].SetActive(false);
                        gNoneSelected[i].SetActive(true);
                    }
                }
            }
        }

        #endregion SLIDE SHOW

        #region SLIDE RELOAD

        //슬라이드 전체 갱신
        public void SetDisplay()
        {
            // Refreshes every slide, including the ones not currently shown.
            for (int i = 0; i < SlideList.Length; i++)
            {
                SlideList[i].SetDisplay();
            }
        }

        //슬라이드 현재 슬라이드 갱신
        public void SetCurDisplay()
        {
            // Guarded by bSlideShow so a closed manager does not index SlideList with curIdx.
            if (GLOBAL.bSlideShow == true)
                SlideList[(int)curIdx].SetDisplay();
        }

        #endregion SLIDE RELOAD

        #region BTN EVENT

        public void TouchClose()
        {
            // Closing is blocked while a popup is shown, like every touch handler here.
            if (GLOBAL.bPopupShow)
                return;

            HideSlide();

            Debug.Log("TouchClose");
        }

        public void TouchMuscle()
        {
            if (GLOBAL.bPopupShow)
                return;

            Debug.Log("TouchMuscle");
            ShowSlide(DEFINE.SLIDE.SLIDE_MUSCLE);

            // Fires only when step 2 is the current, unfinished, running step. NextTuto finishes
            // it and SetTuto loads the next step's prefab.
            if (GLOBAL.bTutoCompleted == false && GLOBAL.bTutoProcess[2] == false && GLOBAL.bTuto == true && GLOBAL.tutoIdx == 2)
            {
                TutoMgr.Inst.NextTuto();
                TutoMgr.Inst.SetTuto();
            }
        }

        public void TouchWorkout()
        {
            if (GLOBAL.bPopupShow)
                return;

            Debug.Log("TouchWorkout");
            ShowSlide(DEFINE.SLIDE.SLIDE_WORKOUT);

            if (GLOBAL.bTutoCompleted == false && GLOBAL.bTutoProcess[5] == false && GLOBAL.bTuto == true && GLOBAL.tutoIdx == 5)
            {
                TutoMgr.Inst.NextTuto();
                TutoMgr.Inst.SetTuto();
            }
        }

        public void TouchJob()
        {
            if (GLOBAL.bPopupShow)
                return;

            Debug.Log("TouchJob");
            ShowSlide(DEFINE.SLIDE.SLIDE_JOB);

            if (GLOBAL.bTutoCompleted == false && GLOBAL.bTutoProcess[7] == false && GLOBAL.bTuto == true && GLOBAL.tutoIdx == 7)
            {
                TutoMgr.Inst.NextTuto();
                TutoMgr.Inst.SetTuto();
            }
        }

        public void TouchHome()
        {
            if (GLOBAL.bPopupShow)
                return;

            Debug.Log("TouchHome");
            ShowSlide(DEFINE.SLIDE.SLIDE_HOME);

            if (GLOBAL.bTutoCompleted == false && GLOBAL.bTutoProcess[10] == false && GLOBAL.bTuto == true && GLOBAL.tutoIdx == 10)
            {
                TutoMgr.Inst.NextTuto();
                TutoMgr.Inst.SetTuto();
            }
        }

        public void TouchSkin()
        {
            if (GLOBAL.bPopupShow)
                return;

            Debug.Log("TouchSkin");
            // The skin slide has no tutorial step.
            ShowSlide(DEFINE.SLIDE.SLIDE_SKIN);
        }

        public void TouchShop()
        {
            if (GLOBAL.bPopupShow)
                return;

            Debug.Log("TouchShop");
            ShowSlide(DEFINE.SLIDE.SLIDE_SHOP);

            if (GLOBAL.bTutoCompleted == false && GLOBAL.bTutoProcess[12] == false && GLOBAL.bTuto == true && GLOBAL.tutoIdx == 12)
            {
                // Unlike the other tabs, only NextTuto runs here, so no new tutorial prefab is
                // loaded.
                TutoMgr.Inst.NextTuto();
            }
        }
        #endregion BTN EVENT
    }
}
