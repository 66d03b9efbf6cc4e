/*
 * Grants the reward after an ad. On show it picks energy or money at random, sets the amount to
 * 300 times GLOBAL.WaitEnergy or GLOBAL.WaitMoney, and displays it. TouchClose adds that same
 * amount to GLOBAL.fEnergy or GLOBAL.fMoney, refreshes the matching UI and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using Prj.UI;
using BO.util;

namespace Prj.Popup {
    public class PopupAdReward : BasePopup {
        public GameObject[] gReward;
        public Text[] tReward;

        int idx;
        T_BigInteger tempReward;
        #region Function : Popup
        public override void OnShowPopup(bool callback) {
            base.OnShowPopup(callback);
            gReward[0].SetActive(false);
            gReward[1].SetActive(false);
            tempReward = new T_BigInteger();
            // Odd draws give idx 1 (energy) and even draws give 0 (money).
            idx = BO.util.Utils.RandomRange(1, 20) % 2;
            if (idx == 1) {
                gReward[0].SetActive(true);
                // With WaitEnergy at 50 the reward is 15000.
                tempReward = GLOBAL.WaitEnergy * 300;
                tReward[0].text = BO.util.Utils.formatNumberBI(tempReward);
            }
            else {
                // When money is chosen but WaitMoney is zero, energy is used instead and idx is
                // set to 1 so TouchClose pays energy.
                if(GLOBAL.WaitMoney != 0) {
                    gReward[1].SetActive(true);
                    tempReward = GLOBAL.WaitMoney * 300;
                    tReward[1].text = BO.util.Utils.formatNumberBI(tempReward);
                }
                else {
                    idx = 1;
                    gReward[0].SetActive(true);
                    tempReward = GLOBAL.WaitEnergy * 300;
                    tReward[0].text = BO.util.Utils.formatNumberBI(tempReward);
                }
            }
        }

        public override void OnHidePopup(bool callback) {
            base.OnHidePopup(callback);
        }

        public override void OnHidePopupNow(bool callback) {
            base.OnHidePopupNow(callback);
        }

        public override void OnUpdatePopup() {
            base.OnUpdatePopup();
        }
        #endregion


        // Use this for initialization
        public override void OnSetPopupData() {
            base.OnSetPopupData();

            ShowDelegate = new OnDelegateShowCallBack(OnShowCallBack);
            HideDelegate = new OnDelegateShowCallBack(OnHideCallBack);

            m_Trans.localPosition = DEFINE.STARTPOS;
            this.gameObject.SetActive(false);
        }

        public override void OnSetPopupButton() {
            base.OnSetPopupButton();

        }

        private void OnShowCallBack() {
        }

        private void OnHideCallBack() {
            m_Trans.localPosition = DEFINE.STARTPOS;
            this.gameObject.SetActive(false);
        }

        public void TouchClose() {
            if (!GLOBAL.bTouch) {
                return;
            }
            // Clearing bTouch makes a second tap return early, so the reward is paid once.
            GLOBAL.bTouch = false;
            // tempReward is the amount computed when shown, so the amount paid matches the amount
            // displayed.
            if (idx == 1) {
                GLOBAL.fEnergy += tempReward;
                UiMgr.Inst.SetEnergy();
            }
            else {
                GLOBAL.fMoney += tempReward;
                UiMgr.Inst.SetMoney();
            }
            PopupMgr.Inst.HidePopup(false);
        }
    }
}
