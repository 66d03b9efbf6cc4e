/*
 * Swings a sandbag from 80 to -100 degrees at a random speed, grades a punch by how near upright
 * the bag is, then tweens it away and restarts the swing. iDir is the shared state: 0 means
 * swinging and hittable, while 1 to 4 holds the last grade and freezes Update until InitSandbag
 * sets it back to 0. InitSandbag doubles as the round-end check, opening the reward popup instead
 * of restarting once GLOBAL.bMiniStart is false.
 */
using System;
using ELNOVO.Global;
using ELNOVO.util;
using DG.Tweening;
using Prj.Popup;
using UnityEngine;

namespace ELNOVO.MiniGame.mini02
{
    public class Sandbag : MonoBehaviour
    {
        private float fSpeedZ;
        private float fBagAngle;
        private int iDir;
        private bool bInit;

        void Start()
        {
            DOTween.Init();
            // -1 makes HitBox return 0 until the first InitSandbag call.
            iDir = -1;
        }

        public void InitSandbag()
        {
            if (GLOBAL.bMiniStart == false)
            {
                PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_REWARD);
                return;
            }

            // Degrees per frame, about 1.5 to 5.0 from a draw of 15 to 50 divided by 10.
            fSpeedZ = Utils.RandomRange(15, 50) / 10f;
            gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 80f);
            fBagAngle = 80f;
            iDir = 0;
            bInit = true;
        }

        void Update()
        {
            if (bInit == false)
            {
                return;
            }

            if (iDir == 0)
            {
                fBagAngle -= fSpeedZ;
                // A bag that swings past -100 degrees without being hit restarts from 80 with no
                // grade.
                if (fBagAngle <= -100f)
                {
                    InitSandbag();
                }
                gameObject.transform.rotation = Quaternion.Euler(0f, 0f, fBagAngle);
            }
            else
            {
            }
        }

        public int HitBox()
        {
            if (iDir == 0)
            {
                // Storing the grade in iDir stops the swing and blocks a second hit until the
                // tween below calls InitSandbag.
                iDir = CheckJudgement();
                Debug.Log("iDir : " + iDir);
                switch (iDir)
                {
                    case 1:
                        gameObject.transform.DORotate(new Vector3(0f, 0f, 80f), 0.3f)
                            .OnComplete(InitSandbag);
                        break;
                    case 2:
                        gameObject.transform.DORotate(new Vector3(0f, 0f, 80f), 0.5f)
                            .OnComplete(InitSandbag);
                        break;
                    case 3:
                        gameObject.transform.DORotate(new Vector3(0f, 0f, 80f), 0.7f)
                            .OnComplete(InitSandbag);
                        break;

                    case 4:
                        gameObject.transform.DORotateQuaternion(Quaternion.Euler(0f, 0f, -100f), 0.4f).OnComplete(
                            () => { InitSandbag(); });
                        break;
                }
                return iDir;
            }

            return 0;
        }

        int CheckJudgement()
        {
            // localRotation.z is the quaternion component sin(angle/2), so the limits 0.035, 0.1
            // and 0.2 are about 4, 11.5 and 23 degrees either side of upright.
            if (Math.Abs(gameObject.transform.localRotation.z) <= 0.035f)
            {
                return 1;
            }
            else if (Math.Abs(gameObject.transform.localRotation.z) <= 0.1f)
            {
                return 2;
            }
            else if (Math.Abs(gameObject.transform.localRotation.z) <= 0.2f)
            {
                return 3;
            }
            else
            {
                return 4;
            }
        }
    }
}
