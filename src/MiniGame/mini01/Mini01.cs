/*
 * Runs a two-tap golf drive. An aim needle sweeps back and forth; the first tap locks the angle
 * and starts a power gauge pumping, and the second tap swings the club and launches the ball.
 * iStep drives both Update and NextScene. Touches advance it only from 0 and 1; later steps are
 * advanced by the StartShot tween and NextScene itself. Update does nothing until
 * GLOBAL.bMiniStart is set true elsewhere, so the meters stay still while the tutorial popup from
 * Start is open. CalBall turns the locked angle and power into a distance, flies the ball and
 * scrolls the background, and FlyBallEnd stores that distance as the score.
 */
using System.Collections;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using MEC;
using Prj.Popup;
using UnityEngine;
using UnityEngine.UI;

namespace ELNOVO.MiniGame.mini01
{
    public class Mini01 : MonoBehaviour
    {
        /// <summary>
        /// Phase counter: 0 sweeps the angle, 1 pumps power, 2 swings the club and 3 flies the
        /// ball; it is -1 only until Start runs.
        /// </summary>
        int iStep = -1;

        [SerializeField] public GameObject[] gMainUI;
        [SerializeField] public GameObject[] gGuideUI;
        [SerializeField] public GameObject[] gBalls;
        [SerializeField] public RectTransform rAngle;
        [SerializeField] public Image imgGuige;
        [SerializeField] public GameObject gClub;
        [SerializeField] public Animator shotAni;
        [SerializeField] public GameObject gBg;

        [SerializeField] public Text tBest;
        int iType;

        float fAngle;
        float fPower;

        float fPowerAmount;
        float fAngleAmount;

        /// <summary>
        /// Sweep direction shared by both meters: 0 rising, 1 falling. It is not reset between
        /// phases, so if the angle sweep was falling, the power gauge starts by falling and bounces
        /// straight off its 0.01 floor.
        /// </summary>
        int iDir;

        float fMeterMax;
        float fMeter;
        float fFlyTime;
        float fJumpHight;

        Vector3 vBallPosition;
        Vector3 vBallStartPosition;

        float dt;

        void Start()
        {
            GLOBAL.bMiniStart = false;
            GLOBAL.miniScore = 0;
            addTouchEvents();
            iStep = 0;
            fPower = 0.01f;
            fPowerAmount = 0.003f;
            iDir = 0;
            fAngle = 1.0f;
            fAngleAmount = 1.0f;
            // Distance ceiling is muscle level plus fan count over 100; CalBall multiplies it by
            // the locked power fraction.
            GLOBAL.iFightingpower = GLOBAL.MainMuscleStat.iLevel + GLOBAL.iFan / 100;
            fMeterMax = GLOBAL.iFightingpower;
            fFlyTime = 1.0f;

            vBallPosition = new Vector3(-1.2f, -0.5f, 0);
            vBallStartPosition = new Vector3(-1.2f, -0.5f, 0);

            dt = 0;
            tBest.text = GLOBAL.miniBestScore[GLOBAL.iSelectMiniType] + "m";
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_TUTORIAL01);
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

            switch (iStep)
            {
                case 0:
                case 1:
                    // Each tap at step 0 or 1 advances one phase; touches at later steps are
                    // ignored, so the shot cannot be retriggered mid-flight.
                    NextScene();
                    break;
            }
        }

        void NextScene()
        {
            // The step is incremented before the switch, so each case handles the step being
            // entered.
            iStep++;
            switch (iStep)
            {
                case 0:
                    break;
                case 1:
                    break;

                case 2:
                    gClub.SetActive(true);
                    gGuideUI[0].SetActive(false);
                    // The ball leaves after a short delay, and the tween's completion calls
                    // NextScene again to enter step 3 with no touch needed.
                    Timing.RunCoroutine(StartShot());
                    break;
                case 3:
                    SoundMgr.Inst.PlaySFX(SOUND.HIT_GOLFBALL);
                    gMainUI[0].SetActive(false);
                    gMainUI[1].SetActive(true);
                    gGuideUI[1].SetActive(false);
                    Timing.RunCoroutine(CalBall());
                    break;

                case 4:
                    break;
            }
        }

        IEnumerator<float> StartShot()
        {
            yield return Timing.WaitForSeconds(0.1f);
            gBalls[0].transform.DOMove(new Vector3(4f, 3f, 0), 0.1f).OnComplete(NextScene);
        }

        IEnumerator<float> CalBall()
        {
            yield return Timing.WaitForSeconds(0.1f);
            // Raw distance is max times power, and the jump height uses this raw value before the
            // angle penalty: max 10 and power 0.5 with angle 30 give meter 5 and height 30 * 5 /
            // 10000 = 0.015.
            fMeter = fMeterMax * fPower;
            fJumpHight = (fAngle * fMeter) / 10000;
            // Both branches scale by 1 - |angle - 45| / 45, so 45 keeps the full distance and the
            // 1 or 89 extremes keep 1/45; angle 30 turns 5 into 5 * 2/3, about 3.33.
            if (fAngle > 45)
            {
                fMeter = fMeter * (1 + (45 - fAngle) / 45);
            }
            else if (fAngle < 45)
            {
                fMeter = fMeter * (1 + (fAngle - 45) / 45);
            }

            // Flight time grows with height and distance, 0.015 + 3.33 / 100, about 0.048 s in the
            // example; the ball jump and the background scroll share it so they finish together.
            fFlyTime = fJumpHight + fMeter / 100;

            gBalls[1].transform.DOLocalJump(new Vector3(-1.2f, -1.0f, 0), fJumpHight, 1, fFlyTime, false);
            // The background scrolls left one unit per 8 metres to show the travel, and this
            // tween's completion, not the ball jump's, ends the round.
            gBg.transform.DOLocalMoveX(-(fMeter / 8), fFlyTime).OnComplete(FlyBallEnd);
            SoundMgr.Inst.PlaySFX(SOUND.FLY_BALL);
        }

        void FlyBallEnd()
        {
            // Score is the distance truncated to whole metres.
            GLOBAL.miniScore = (int)fMeter;
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_REWARD);
        }

        void Update()
        {
            if (!GLOBAL.bMiniStart)
            {
                return;
            }

            switch (iStep)
            {
                case 0:
                    // Angle sweeps between 1 and 89 by fAngleAmount per frame, and the needle
                    // rotates by the same amount so its drawn angle tracks fAngle.
                    if (iDir == 0)
                    {
                        fAngle += fAngleAmount;
                        if (fAngle >= 89)
                        {
                            fAngle = 89;
                            iDir = 1;
                        }

                        rAngle.Rotate(0f, 0f, fAngleAmount);
                    }
                    else
                    {
                        fAngle -= fAngleAmount;
                        if (fAngle <= 1)
                        {
                            fAngle = 1;
                            iDir = 0;
                        }

                        rAngle.Rotate(0f, 0f, -fAngleAmount);
                    }

                    break;
                case 1:
                    if (iDir == 0)
                    {
                        // Power accelerates while rising, since the step grows by 0.002 each frame
                        // (0.003, 0.005, 0.007 and so on); the falling branch shrinks the step by
                        // the same amount per frame.
                        fPower += fPowerAmount;
                        fPowerAmount += 0.002f;
                        if (fPower >= 1)
                        {
                            fPower = 1;
                            iDir = 1;
                        }
                    }
                    else
                    {
                        fPower -= fPowerAmount;
                        fPowerAmount -= 0.002f;
                        if (fPower <= 0.01f)
                        {
                            fPower = 0.01f;
                            iDir = 0;
                        }
                    }

                    // Gauge fill mirrors the power fraction directly, from 0.01 to 1.
                    imgGuige.fillAmount = fPower;
                    break;

                case 2:
                    break;
                case 3:
                    break;

                case 4:
                    break;
            }
        }
    }
}
