/*
 * Is the ad offer popup. TouchReward, which runs only while bTouch is set, requests a rewarded ad
 * of type AD_BOX with a null callback. GetReward acts once per showing: it waits 0.5 s, opens the
 * ad reward popup and then asks PopupMgr to hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using Platform;
using MEC;

namespace Prj.Popup
{
    public class PopupAd : BasePopup
    {
        /// <summary>
        /// Reset to true on each show and cleared by the first GetReward, so later calls in the
        /// same showing do nothing.
        /// </summary>
        bool bGet= true;
        #region Function : Popup
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            bGet = true;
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

        private void OnHideCallBack()
        {
            m_Trans.localPosition = DEFINE.STARTPOS;
            this.gameObject.SetActive(false);
        }

        public void TouchClose() {
           // Unlike TouchReward, this neither checks nor clears bTouch.
           PopupMgr.Inst.HidePopup(false);                      
        }

        public void TouchReward() {
            if (!GLOBAL.bTouch) {
                return;
            }
            Debug.Log("TouchReward 2");

            AdmobMgr.Inst.showReward(null, DEFINE.AD.AD_BOX);
        }

        IEnumerator<float> AdCallback() {
            yield return Timing.WaitForSeconds(0.5f);
            // The reward popup is requested before the hide.
            PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_AD_REWARD, false);
            PopupMgr.Inst.HidePopup(false);
        }


        public void GetReward() {
            if (!bGet) {
                return;
            }
            bGet = false;
            Timing.RunCoroutine(AdCallback());
        }
    }
}
