/*
 * Runs a tap-to-run sprint. After a countdown, each tap raises the runner's speed up to a cap
 * taken from the player's stats, and the track scrolls left in proportion to speed until it has
 * moved 100 units. A coroutine times the run in hundredths of a second; at the finish the runner
 * slides off and the elapsed time becomes the score. bEnd gates everything: it is true before the
 * countdown finishes and after the finish, blocking taps, scrolling and the timer.
 */
using System.Collections;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.Manager;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using MEC;
using Prj.Popup;
using UnityEngine;
using UnityEngine.UI;

namespace ELNOVO.MiniGame.mini05
{
    public class Mini05 : MonoBehaviour
    {
        [SerializeField] public Text tBest;

        [SerializeField] public GameObject[] tCountown;

        [SerializeField] public Text tTime;

        [SerializeField] public Animator RunnerAni;
        
        [SerializeField] public GameObject gTrack;
        
        [SerializeField] public GameObject gRunner;

        Vector3 vTrackPosition;

        float fMaxSpeed;
        float fSpeed;
        float fTime;

        bool bEnd;

        bool bTouch;
        
        private void Start()
        {
            addTouchEvents();
            GLOBAL.iFightingpower = GLOBAL.MainMuscleStat.iLevel + GLOBAL.iFan / 100;
            fTime = 0;
            tTime.text = (fTime / 100).ToString();
            bEnd = true;
            
            vTrackPosition = new Vector3(0f, 0f, 0f);
            bTouch = false;
            fSpeed = 1.0f;
            // Speed cap is fighting power over 100. Since fSpeed starts at 1.0, a cap below 1
            // (fighting power under 100) pulls speed down to the cap on the first tap.
            fMaxSpeed = GLOBAL.iFightingpower / 100f;

            tBest.text = GLOBAL.miniBestScore[GLOBAL.iSelectMiniType].ToString();
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_TUTORIAL05);
        }

        public void GameStart()
        {
            // Each countdown label fades out and its completion shows the next, so tCountown needs
            // indices 0 to 3; the chain takes about 1 + 1 + 1 + 0.1 = 3.1 s.
            tCountown[0].GetComponent<Text>().DOFade(0, 1.0f).OnComplete(() => CountDownAni(1));
        }

        void CountDownAni(int iStep)
        {
            if (iStep == 4)
            {
                // Step 4 starts the race: taps and scrolling are unblocked and the timer loop
                // begins.
                bEnd = false;
                RunnerAni.Play("Runner_Running");
                RunnerAni.speed = fSpeed * 10;
                Timing.RunCoroutine(SetCount());
                return;
            }
            tCountown[iStep - 1].SetActive(false);
            tCountown[iStep].SetActive(true);
            switch (iStep)
            {
                case 1:
                    RunnerAni.Play("Runner_Ready");
                    tCountown[iStep].GetComponent<Text>().DOFade(0, 1.0f).OnComplete(()=>CountDownAni(iStep+1));
                    break;
                case 2:
                    tCountown[iStep].GetComponent<Text>().DOFade(0, 1.0f).OnComplete(()=>CountDownAni(iStep+1));
                    break;
                case 3:
                    SoundMgr.Inst.PlaySFX(SOUND.GUN);
                    RunnerAni.Play("Runner_Start");
                    tCountown[iStep].GetComponent<Text>().DOFade(0, 0.1f).OnComplete(()=>CountDownAni(iStep+1));
                    break;
            }

            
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
            if (GLOBAL.bPopupShow || bEnd)
            {
                return;
            }
            bTouch = true;
            // Each tap adds 0.005, and the animator plays at ten times fSpeed to match.
            fSpeed += 0.005f;
            if (fSpeed >= fMaxSpeed)
            {
                fSpeed = fMaxSpeed;
            }
            RunnerAni.speed = fSpeed * 10;
        }

        void Update()
        {
            if (!bEnd)
            {
                // Track moves fSpeed/10 per frame, so at speed 1.0 the 100-unit course takes 1000
                // frames.
                vTrackPosition.x -= (fSpeed / 10);

                gTrack.transform.position = vTrackPosition;

                if (vTrackPosition.x <= -100f)
                {
                    // Setting bEnd here stops the scroll, ignores further taps and ends the timer
                    // loop after its next tick.
                    bEnd = true;
                    gRunner.transform.DOMoveX(4.5f, 0.5f).OnComplete(EndRun);
                }
            }
        }
        void EndRun()
        {
            GLOBAL.miniScore = (int)fTime;
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_REWARD);
        }
        IEnumerator<float> SetCount()
        {
            // Measuring the real game time elapsed around the short wait keeps the count right
            // even when frames are longer than 0.01 s; the total is kept in hundredths, so 1.5 s
            // is stored as 150 and shown as 1.5.
            float fStart = Time.time;
            yield return Timing.WaitForSeconds(0.01f);
            fTime += (Time.time - fStart) * 100;
            // A tick without a tap only floors fSpeed at 0.001; bTouch is then cleared for the
            // next tick.
            if (!bTouch)
            {
                if (fSpeed <= 0.001f)
                {
                    fSpeed = 0.001f;
                }
            }

            bTouch = false;
           

            tTime.text = (fTime / 100).ToString();

            if (!bEnd)
            {
                Timing.RunCoroutine(SetCount());
            }
        }
    }
}
