/*
 * Handles the tutorial popup's start button. It sets GLOBAL.bMiniStart, hides the popup, and calls
 * the start routine of the mini game chosen by GLOBAL.iSelectMiniType. That game is found by type,
 * so the current scene must hold its object. Values not listed in the switch get no call.
 */
using UnityEngine;
using ELNOVO.Global;
using ELNOVO.MiniGame.mini02;
using ELNOVO.MiniGame.mini03;
using ELNOVO.MiniGame.mini04;
using ELNOVO.MiniGame.mini05;
using ELNOVO.MiniGame.mini06;
using ELNOVO.MiniGame.mini07;

namespace Prj.Popup
{
    // POPUP_MINI_TUTORIAL01 ~ 07
    public class PopupMiniTutorial : BasePopup
    {
        public void TouchStart()
        {
            if (!GLOBAL.bTouch) { return; }
            GLOBAL.bTouch = false;

            // Set first, so the flag is already true when the game routine below runs.
            GLOBAL.bMiniStart = true;
            PopupMgr.Inst.HidePopup();

            // JOB_GOLF (Mini01) : the flag alone
            switch ((DEFINE.JOB)GLOBAL.iSelectMiniType)
            {
                case DEFINE.JOB.JOB_BOXING:
                    FindObjectOfType<Mini02>().InitSandbag();
                    break;
                case DEFINE.JOB.JOB_PTYPONG:
                    FindObjectOfType<Mini03>().SetPinpong();
                    break;
                case DEFINE.JOB.JOB_BSKMAN:
                    FindObjectOfType<Mini04>().Setgauge();
                    break;
                case DEFINE.JOB.JOB_ATHLETE:
                    FindObjectOfType<Mini05>().GameStart();
                    break;
                case DEFINE.JOB.JOB_JUMPROPE:
                    FindObjectOfType<Mini06>().GameStart();
                    break;
                case DEFINE.JOB.JOB_AMFOOT:
                    FindObjectOfType<Mini07>().SetEnemy();
                    break;
            }
        }
    }
}
