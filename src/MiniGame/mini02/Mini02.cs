/*
 * Scores a punching game against a swinging sandbag. Each tap asks the Sandbag for a timing grade,
 * plays the fist and hit effects, and updates the count and the shared gauge. Grades 1 to 3 add a
 * point, and grades 2 to 4 drain the gauge by 5, 10 or 30. The gauge's reply is written straight
 * into GLOBAL.bMiniStart, which the Sandbag checks on its next reset to end the round with the
 * reward popup.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using Prj.Popup;
using UnityEngine;
using UnityEngine.UI;

namespace ELNOVO.MiniGame.mini02
{
    public class Mini02 : MonoBehaviour
    {
        [SerializeField] public Text tCount;
        [SerializeField] public Sandbag sandbag;
        [SerializeField] public GameObject gFist;
        [SerializeField] public GameObject gHit;

        [SerializeField] public Text tBest;
        int iType;
        float fGuage;

        private void Start()
        {
            GLOBAL.bMiniStart = false;
            GLOBAL.miniScore = 0;
            tCount.text = GLOBAL.miniScore.ToString();
            tBest.text = GLOBAL.miniBestScore[GLOBAL.iSelectMiniType].ToString();
            addTouchEvents();
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_TUTORIAL02);
        }

        /// <summary>
        /// Public entry that restarts the bag swing; the bag also restarts itself after each hit or
        /// full swing.
        /// </summary>
        public void InitSandbag()
        {
            sandbag.InitSandbag();
        }

        private void addTouchEvents()
        {
            EasyTouch.On_TouchStart += OnTouchStart;
        }

        private void removeTouchEvents()
        {
            EasyTouch.On_TouchStart -= OnTouchStart;
        }

        void OnDestroy()
        {
            removeTouchEvents();
        }

        void OnTouchStart(Gesture g)
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            // HitBox returns 0 while the bag is recoiling or not yet started, so such taps neither
            // animate nor score.
            iType = sandbag.HitBox();
            if (iType != 0)
            {
                if (iType == 4)
                {
                }
                else
                {
                    gHit.SetActive(true);
                }

                // Fist jabs right, and InitFist then snaps it back and hides the hit flash.
                gFist.transform.DOMoveX(3.0f, 0.12f).OnComplete(InitFist);
                MiniJudgement.Inst.ShowJudgemnet(iType);
            }

            switch (iType)
            {
                case 1:
                    GLOBAL.miniScore++;
                    SoundMgr.Inst.PlaySFX(SOUND.HIT_SANDBAG);
                    break;
                case 2:
                    GLOBAL.miniScore++;
                    SoundMgr.Inst.PlaySFX(SOUND.HIT_SANDBAG);
                    GLOBAL.bMiniStart = MiniGuage.Inst.SetGuage(-5);
                    break;
                case 3:
                    GLOBAL.miniScore++;
                    SoundMgr.Inst.PlaySFX(SOUND.MISS_SANDBAG);
                    GLOBAL.bMiniStart = MiniGuage.Inst.SetGuage(-10);
                    break;
                case 4:
                    GLOBAL.bMiniStart = MiniGuage.Inst.SetGuage(-30);
                    break;
            }

            // A grade 4 miss leaves the counter text untouched, since the score did not change.
            if (iType != 4)
            {
                tCount.text = GLOBAL.miniScore.ToString();
            }
        }

        private void InitFist()
        {
            gHit.SetActive(false);
            gFist.transform.position = new Vector3(-0.29f, -0.5f, 0f);
        }
    }
}
