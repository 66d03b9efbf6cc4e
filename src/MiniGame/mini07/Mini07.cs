/*
 * Runs a dodge mini game in which a court scrolls downward every frame and enemies fall toward the
 * player. Holding a touch on the left half of the screen sets iDir 1, the right half sets iDir 2,
 * and release sets 0. Update slides the court sideways by iDir and moves running enemies. When the
 * court reaches the end of its scroll it resets, iCourtScore rises and more enemies are spawned.
 * Mini07Player calls ClashPlayer on contact, which ends the game with iCourtScore as the score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;
using DG.Tweening;
using MEC;
using ELNOVO.Global;
using ELNOVO.Manager;

namespace ELNOVO.MiniGame.mini07 {
    public class Mini07 : MonoBehaviour {
        [SerializeField] public Text tBest;

        [SerializeField] public GameObject gCourtMain;
        [SerializeField] public GameObject[] gCourt;

        [SerializeField] public Text tScore;
        [SerializeField] public TextMesh tCourtScore;

        [SerializeField] public Mini07Enemy[] Enemies;
        [SerializeField] public Mini07Player Player;

        int iCourtScore;
        int iScore;

        bool bMove= false;
        bool bOver= false;

        int iDir;
        float fCenter;
        Vector3 vCourtMain;

        bool bShowScore;
        Color scoreColor;

        Vector3 tempV;

        int iGap;

        // Start is called before the first frame update
        void Start() {
            bOver = false;
            iScore = 0;
            tScore.enabled = false;
            bMove = true;
            // bOver is set false and then true; the last assignment wins, so Update stays idle
            // until SetEnemy clears it.
            bOver = true;
            iDir = 0;
            // Screen.width / 2 is integer division before conversion to float.
            fCenter = Screen.width / 2;
            vCourtMain = new Vector3(0, 0, 0);
            tempV = new Vector3(0, 0, 0);
            addTouchEvents();
            iCourtScore = 1;
            tCourtScore.text = iCourtScore.ToString();
            tBest.text = GLOBAL.miniBestScore[GLOBAL.iSelectMiniType].ToString();
            Prj.Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_TUTORIAL07, false);
        }
        public void SetEnemy() {
            Timing.RunCoroutine(SetEnemies());
            bOver = false;
        }

        void addTouchEvents() {
            EasyTouch.On_TouchStart += OnTouchStart;
            EasyTouch.On_TouchUp += On_TouchUp;
        }
        void removeTouchEvents() {
            EasyTouch.On_TouchStart -= OnTouchStart;
            EasyTouch.On_TouchUp -= On_TouchUp;
        }

        void OnDestroy() {
            removeTouchEvents();
        }
        void OnTouchStart(Gesture g) {
            if (GLOBAL.bPopupShow) {
                return;
            }
            // Either half raises the player animation speed to 1.5 while the touch is held;
            // On_TouchUp sets it back to 1.
            if (g.position.x < fCenter) {
                iDir = 1;
                Player.SetSpeed(1.5f);
            }
            else {
                iDir = 2;
                Player.SetSpeed(1.5f);
            }
        }
        void On_TouchUp(Gesture g) {
            if (GLOBAL.bPopupShow) {
                return;
            }
            iDir = 0;
            Player.SetSpeed(1f);
        }


        IEnumerator<float> SetEnemies() {
            // iGap spreads the spawn heights and shrinks as courts rise: with 20 enemies on court
            // 2, 6 are active and iGap is 14, so spawn y is 8 + (3..8) * 14. It never drops below
            // 1.
            iGap = Enemies.Length - (iCourtScore * 3);
            if(iGap < 1) {
                iGap = 1;
            }
            for (int a = 0; a < Enemies.Length; a++) {
                // The first iCourtScore*3 enemies run from a random x of RandomRange(1,19) - 10;
                // the rest are parked at x -20 with bRun false. A 0.01 s wait follows each
                // placement.
                if (iCourtScore * 3 > a) {
                    Enemies[a].SetEnemy(true, new Vector3(util.Utils.RandomRange(1, 19) - 10, 8 + (util.Utils.RandomRange(3, 8) * iGap), 0));
                    yield return Timing.WaitForSeconds(0.01f);
                }
                else {
                    Enemies[a].SetEnemy(false, new Vector3(-20, 0, 0));
                    yield return Timing.WaitForSeconds(0.01f);
                }
            }
        }
        void ShowScore() {
            // (int) truncates toward zero, so y stays in the -46 bucket for about ten frames at
            // 0.1 per frame; this flag makes the pass count once and stays set until the 1.5 s
            // fade ends.
            if (bShowScore) {
                return;
            }
            bShowScore = true;
            // iScore is only displayed; the game's result uses iCourtScore.
            iScore++;
            tScore.enabled = true;
            tScore.text = iScore.ToString();
            tScore.DOFade(0, 1.5f).OnComplete(EndShowScore);
        }
        void EndShowScore() {
            // DOFade leaves alpha at 0, so it is restored to 1 for the next showing.
            scoreColor = tScore.color;
            scoreColor.a = 1f;
            tScore.color = scoreColor;
            tScore.enabled = false;
            bShowScore = false;
        }
        public void ClashPlayer() {
            bOver = true;
            SoundMgr.Inst.PlaySFX(SOUND.UPGRADE_MUSCLE);
            GLOBAL.miniScore = iCourtScore;
            Prj.Popup.PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_REWARD, false);
        }


        // Update is called once per frame
        void Update() {
            if (GLOBAL.bPopupShow) {
                return;
            }
            if (bOver) {
                return;
            }
            if (iDir == 1) {
                // The court moves 0.4 per frame sideways, clamped to -9.1..9.1.
                vCourtMain.x += 0.4f;
                if (vCourtMain.x > 9.1f) {
                    vCourtMain.x = 9.1f;
                }
            }
            else if (iDir == 2) {
                vCourtMain.x -= 0.4f;
                if (vCourtMain.x < -9.1f) {
                    vCourtMain.x = -9.1f;
                }
            }
            // The scroll is a fixed 0.1 per frame, so it runs at frame rate. From -0.6 it takes
            // about 514 frames to reach the -52 bucket, where y resets and the next court starts.
            vCourtMain.y -= 0.1f;
            if ((int)vCourtMain.y == -46) {
                ShowScore();
                gCourtMain.transform.position = vCourtMain;
            }
            else if ((int)vCourtMain.y == -52) {
                vCourtMain.y = -0.6f;
                iCourtScore++;
                tCourtScore.text = util.Utils.formatNumber5(iCourtScore);
                gCourtMain.transform.position = vCourtMain;
                Timing.RunCoroutine(SetEnemies());
            }
            else {
                gCourtMain.transform.position = vCourtMain;
            }
            // Running enemies fall by their own fSpeed each frame in local space, separately from
            // the court movement.
            for (int a = 0; a < Enemies.Length; a++) {
                if (Enemies[a].bRun) {
                    tempV = Enemies[a].gameObject.transform.localPosition;
                    tempV.y -= Enemies[a].fSpeed;
                    Enemies[a].gameObject.transform.localPosition = tempV;
                }
            }
        }
    }
}
