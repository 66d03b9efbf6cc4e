/*
 * Runs a ping-pong rally where the player taps the screen half the ball is heading to. SetPinpong
 * serves in a random direction at a chosen speed, and SetHitPoint and SetHitPointDisable open and
 * close the hit window from outside this class. Hit scores a tap only inside that window and on
 * the matching side. Any tap inside the window closes it, so a wrong-side tap uses up the chance.
 * EndGame stops the ball animator and shows the reward popup.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using Prj.Popup;
using UnityEngine;
using UnityEngine.UI;

namespace ELNOVO.MiniGame.mini03
{
    public class Mini03 : MonoBehaviour
    {
        int iDir; // 0 : left, 1 : right

        int iHitDir; // 0 : left, 1 : right

        float fCenter;

        [SerializeField] public Text tCount;

        [SerializeField] public Animator aniBall;

        [SerializeField] public Text tBest;

        private bool bHit;
        private bool bHitAble;
        private float fBallSpeed;
        bool bFirst = true;

        void Start()
        {
            GLOBAL.bMiniStart = false;
            GLOBAL.miniScore = 0;
            tCount.text = GLOBAL.miniScore.ToString();
            iDir = 0;
            // Taps left of the horizontal midpoint count as left; taps at or right of it count as
            // right.
            fCenter = Screen.width / 2;
            tBest.text = GLOBAL.miniBestScore[GLOBAL.iSelectMiniType].ToString();
            bFirst = true;
            addTouchEvents();
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_TUTORIAL03);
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

            if (g.position.x < fCenter)
            {
                iHitDir = 0;
            }
            else
            {
                iHitDir = 1;
            }

            Hit();
        }

        void Hit()
        {
            if (!bHitAble)
            {
                return;
            }

            // Closing the window before judging allows at most one attempt per window.
            bHitAble = false;

            if (iDir == 0 && iHitDir == 0)
            {
                bHit = true;
                // A correct tap plays that side's return clip and adds a point.
                aniBall.Play("Ani_Pingpong_L_C");
                SoundMgr.Inst.PlaySFX(SOUND.HIT_PINGPONGBALL);
                GLOBAL.miniScore++;
                tCount.text = GLOBAL.miniScore.ToString();
            }
            else if (iDir == 1 && iHitDir == 1)
            {
                bHit = true;
                aniBall.Play("Ani_Pingpong_R_C");
                SoundMgr.Inst.PlaySFX(SOUND.HIT_PINGPONGBALL);
                GLOBAL.miniScore++;
                tCount.text = GLOBAL.miniScore.ToString();
            }

            // Keeps the animator at the rally speed chosen in SetPinpong, whether or not the tap
            // scored.
            aniBall.speed = fBallSpeed;
        }

        public void SetPinpong()
        {
            iDir = Utils.RandomRange(0, 1);
            if (bFirst)
            {
                // While bFirst is true the speed is 0.9 to 1.8 times normal; otherwise it is a
                // fixed 0.7.
                fBallSpeed = Utils.RandomRange(9, 18) / 10f;
            }
            else
            {
                fBallSpeed = 0.7f;
            }
            Debug.Log("SetPinpong : " + iDir);
            // Re-enables the animator that EndGame turns off.
            aniBall.enabled = true;
            if (iDir == 0)
            {
                aniBall.Play("Ani_Pingpong_L");
                SoundMgr.Inst.PlaySFX(SOUND.HIT_PINGPONGBALL);
            }
            else
            {
                aniBall.Play("Ani_Pingpong_R");
                SoundMgr.Inst.PlaySFX(SOUND.HIT_PINGPONGBALL);
            }
            aniBall.speed = fBallSpeed;
        }

        public void EndGame()
        {
            aniBall.enabled = false;
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_REWARD);
        }

        public void SetHitPoint() {bHitAble = true;}
        public void SetHitPointDisable(){bHitAble = false;}
    }
}
