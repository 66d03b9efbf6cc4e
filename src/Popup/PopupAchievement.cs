/*
 * Is the achievement popup. Showing it runs the base animation and refreshes every AchiveObj row.
 * OnSetPopupData registers the show and hide callbacks and parks the popup inactive at
 * DEFINE.STARTPOS. TouchClose consumes bTouch and asks PopupMgr to hide it.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.Manager;

namespace Prj.Popup
{
    public class PopupAchivement : BasePopup
    {
        public AchiveObj[] achiveList;
        int type;
        bool bInit;
        #region Function : Popup
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            type = 0;
            bInit = false;
            for(int a=0;a< achiveList.Length; a++) {
                achiveList[a].Init();
            }
        }

        public override void OnHidePopup(bool callback)
        {
            base.OnHidePopup(callback);
        }

        public override void OnHidePopupNow(bool callback)
        {
            base.OnHidePopupNow(callback);
        }

        public override void OnUpdatePopup()
        {
            base.OnUpdatePopup();
        }
        #endregion


        // Use this for initialization
        public override void OnSetPopupData()
        {
            base.OnSetPopupData();

            ShowDelegate = new OnDelegateShowCallBack(OnShowCallBack);
            HideDelegate = new OnDelegateShowCallBack(OnHideCallBack);

            // m_Trans comes from OnSetPopupButton, which must already have run.
            m_Trans.localPosition = DEFINE.STARTPOS;
            this.gameObject.SetActive(false);
        }

        public override void OnSetPopupButton()
        {
            base.OnSetPopupButton();

        }

        private void OnShowCallBack()
        {
        }

        /// <summary>
        /// Parks the popup in the same state OnSetPopupData leaves it in.
        /// </summary>
        private void OnHideCallBack()
        {
            m_Trans.localPosition = DEFINE.STARTPOS;
            this.gameObject.SetActive(false);
        }

        public void TouchClose()
        {
            if (!GLOBAL.bTouch)
            {
                return;
            }
            // bTouch is cleared first, so a second tap before the hide finishes returns early.
            GLOBAL.bTouch = false;
            SoundMgr.Inst.PlaySFX(SOUND.BTN);
            PopupMgr.Inst.HidePopup(false);
        }

        public void TouchAchievement() {
            Debug.Log("TouchAchievement");
            SoundMgr.Inst.PlaySFX(SOUND.BTN);
        }
    }
}
