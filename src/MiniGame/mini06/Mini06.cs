/*
 * Runs a jump-rope mini game. Start shows the best score, the count and the tutorial popup with
 * the rope animator disabled, and GameStart re-enables it. A tap while no popup is open starts a
 * quarter-second DOTween jump. JudgementRope, called each time the rope passes, either counts the
 * jump and redraws the rope speed, or ends the game, stores the count in GLOBAL.miniScore and
 * opens the reward popup.
 */
using UnityEngine;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;
using DG.Tweening;
using ELNOVO.Global;
using ELNOVO.Manager;

namespace ELNOVO.MiniGame.mini06
{
    public class Mini06 : MonoBehaviour
    {
        [SerializeField] public Text tBest;
        [SerializeField] public Text tCount;

        [SerializeField] public Animator RopeAni;

        [SerializeField] public GameObject gPerson;
        [SerializeField] public GameObject[] gPersonImg;

        AnimationEvent evt;
        float fMaxSpeed;
        float fSpeed;

        int iCount;

        bool bJump;
        bool bOver;

        /// <summary>
        /// Set once the current jump has been counted so one jump scores at most once even if
        /// JudgementRope fires again; JumpEnd clears it.
        /// </summary>
        bool bCount;

        // Start is called before the first frame update
        void Start()
        {
            RopeAni.enabled = false;
            addTouchEvents();
            SetCount();
            bOver = false;
            bJump = false;
            bCount = false;
            tBest.text = GLOBAL.miniBestScore[GLOBAL.iSelectMiniType].ToString();
            Prj.Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_TUTORIAL06, false);
        }
        public void GameStart()
        {
            RopeAni.enabled = true;
        }
        void addTouchEvents()
        {
            EasyTouch.On_TouchStart += OnTouchStart;
        }
        void removeTouchEvents()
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

            // Taps after game over or during a jump are ignored, so a jump cannot restart in
            // mid-air.
            if (bOver || bJump)
            {
                return;
            }
            Jump();
        }
        void Jump()
        {
            SoundMgr.Inst.PlaySFX(SOUND.JUMP_ROPE);
            bJump = true;
            gPersonImg[0].SetActive(false);
            gPersonImg[1].SetActive(true);
            // Jumps to (0, -3, 0) with height 1 over 0.25 s; JumpEnd runs on completion and clears
            // the jump flags.
            gPerson.transform.DOJump(new Vector3(0, -3, 0), 1f, 1, 0.25f).OnComplete(JumpEnd);
        }
        void JumpEnd()
        {
            bJump = false;
            bCount = false;
            gPersonImg[1].SetActive(false);
            gPersonImg[0].SetActive(true);
        }
        void SetCount()
        {
            tCount.text = iCount.ToString();
        }

        public void JudgementRope()
        {
            if (!bOver)
            {
                // The rope passing while the person is on the ground ends the game.
                if (!bJump)
                {
                    bOver = true;
                    RopeAni.enabled = false;
                    SoundMgr.Inst.PlaySFX(SOUND.FAIL_JUMP_ROPE);
                    GLOBAL.miniScore = iCount;
                    Prj.Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_REWARD, false);
                }
                else
                {
                    if (!bCount)
                    {
                        bCount = true;
                        iCount += 1;
                        SetCount();
                        // A draw of 12 sets the rope speed to 1.2; the draws shown range from 0.5
                        // upward.
                        RopeAni.speed = util.Utils.RandomRange(5, 20) / 10f;
                    }
                }
            }
        }
    }
}
