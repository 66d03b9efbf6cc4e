/*
 * Runs a jump-shot basketball game. A tap on the ground starts a jump of random speed, a tap
 * mid-air throws the ball from the player's current height, and each goal the BasketBall reports
 * raises the count. Setgauge starts a coroutine that drains the shared gauge by 1 every 0.1 s and
 * reschedules itself until the gauge reports empty. It then stores the goal count as the score and
 * shows the reward popup. bJump and bShot gate taps so there is one throw per jump.
 */
using System.Collections;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using HedgehogTeam.EasyTouch;
using MEC;
using Prj.Popup;
using UnityEngine;
using UnityEngine.UI;

namespace ELNOVO.MiniGame.mini04
{
    public class Mini04 : MonoBehaviour
    {
        [SerializeField] public GameObject[] gPersonImg;
        [SerializeField] public GameObject gPerson;

        [SerializeField] public BasketBall gBall;

        [SerializeField] public Text tCount;

        [SerializeField] public Text tBest;

        /// <summary>
        /// Goals scored; the on-screen count and the final score both read it.
        /// </summary>
        int iCount;
        bool bShot;
        bool bJump;
        bool bOver;

        bool bCount;
        Vector3 vPerson;
        int iDir;

        float JumpSpeed;

        // Start is called before the first frame update
        void Start()
        {
            GLOBAL.bMiniStart = false;
            addTouchEvents();

            GLOBAL.miniScore = 0;
            SetCount();
            bOver = false;
            bJump = false;
            bCount = false;

            tBest.text = GLOBAL.miniBestScore[GLOBAL.iSelectMiniType].ToString();
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_TUTORIAL04);
        }

        public void Setgauge()
        {
            Timing.RunCoroutine(SetGauge());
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

            if (bOver)
            {
                return;
            }

            // Mid-air taps throw only once per jump; ground taps start a jump.
            if (bJump)
            {
                if (!bShot)
                {
                    Shot();
                }
            }
            else
            {
                Jump();
            }
        }

        IEnumerator<float> SetGauge()
        {
            yield return Timing.WaitForSeconds(0.1f);
            // The gauge reply becomes the running flag; false ends the loop and the round.
            GLOBAL.bMiniStart = MiniGuage.Inst.SetGuage(-1);
            if (GLOBAL.bMiniStart)
            {
                Timing.RunCoroutine(SetGauge());
            }
            else
            {
                GLOBAL.miniScore = iCount;
                PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_REWARD);
            }
        }

        void Jump()
        {
            // Index 0 is shown on the ground, 1 while airborne and 2 after the throw.
            gPersonImg[0].SetActive(false);
            gPersonImg[1].SetActive(true);

            // Per-frame rise and fall of 0.08 to 0.30 units; at 0.2 it takes 17 frames to climb
            // the 3.4 units from -2 to 1.4.
            JumpSpeed = Utils.RandomRange(8, 30) / 100f;
            vPerson = new Vector3(0, -2f, 0);
            iDir = 0;
            bJump = true;
        }

        void Shot()
        {
            gPersonImg[1].SetActive(false);
            gPersonImg[2].SetActive(true);
            // Release height follows the player's world y plus 3, so where the ball starts depends
            // on when in the jump the tap lands.
            gBall.Shot(new Vector3(0.9f, (gPerson.transform.position.y + 3f), 0));
            bShot = true;
        }

        void JumpEnd()
        {
            bJump = false;
            bShot = false;
            gPersonImg[1].SetActive(false);
            gPersonImg[2].SetActive(false);
            gPersonImg[0].SetActive(true);
        }

        public void SetGoal()
        {
            iCount++;
            SetCount();
        }

        void SetCount()
        {
            tCount.text = iCount.ToString();
        }

        // Update is called once per frame
        void Update()
        {
            if (bJump)
            {
                if (iDir == 0)
                {
                    vPerson.y += JumpSpeed;
                    gPerson.transform.localPosition = vPerson;
                    // Position is written before the apex check, so the peak can pass 1.4 by up to
                    // one step.
                    if (vPerson.y >= 1.4f)
                    {
                        iDir = 1;
                    }
                }
                else
                {
                    vPerson.y -= JumpSpeed;
                    // Landing clamps to exactly -2 before the position is written; JumpEnd then
                    // restores the standing image and allows the next jump.
                    if (vPerson.y <= -2.0f)
                    {
                        vPerson.y = -2.0f;

                        JumpEnd();
                    }

                    gPerson.transform.localPosition = vPerson;
                }
            }
        }
    }
}
