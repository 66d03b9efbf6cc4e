/*
 * Moves a basketball shot right one unit per frame until a 2D trigger contact sends it into the
 * hoop and reports a goal to Mini04, or until it passes x = 6 and is hidden. EndShot resets bShot,
 * bClash and bClashEnd together, so the next Shot starts clean.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using DG.Tweening;
using UnityEngine;

namespace ELNOVO.MiniGame.mini04
{
    public class BasketBall : MonoBehaviour
    {
        public GameObject gBallImg;

        bool bShot;
        Vector3 vBall;

        bool bClash;

        public Mini04 mini;

        bool bClashEnd = false;
        public void Shot(Vector3 vPosition)
        {
            SoundMgr.Inst.PlaySFX(SOUND.FLY_BASKETBALL);
            gBallImg.SetActive(true);
            gameObject.transform.localPosition = vPosition;
            vBall = vPosition;
            bShot = true;
            bClash = false;
        }

        void Update()
        {
            if (bShot)
            {
                if (bClash)
                {
                    if (!bClashEnd)
                    {
                        bClashEnd = true;
                        // bClashEnd makes the hoop tween start once rather than every frame; its
                        // completion calls Goal.
                        this.gameObject.transform.DOLocalMove(new Vector3(3.33f, -1.81f, 0), 0.1f).OnComplete(Goal);
                        SoundMgr.Inst.PlaySFX(SOUND.GOAL);
                    }
                }
                else
                {
                    // Speed is per frame: from x = 0.9 the ball exceeds 6 after six frames, at
                    // 6.9.
                    vBall.x += 1.0f;
                    gameObject.transform.localPosition = vBall;

                    if (vBall.x > 6.0f)
                    {
                        EndShot();
                    }
                }
            }
        }

        void EndShot()
        {
            bClash = false;
            bShot = false;
            bClashEnd = false;
            gBallImg.SetActive(false);
        }

        void Goal()
        {
            mini.SetGoal();
            EndShot();
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            Debug.Log("OnTriggerEnter");
            if (!bClash)
            {
                bClash = true;
            }
        }
    }
}
