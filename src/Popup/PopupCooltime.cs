/*
 * Cooldown popup for minigames. ShowAd requests a rewarded ad tagged AD_COOLTIME, and GetReward
 * resets the selected minigame's cooldown and returns to the minigame selection popup.
 */
using UnityEngine;
using Prj.Popup;

namespace Prj.Popup
{
	public class PopupCooltime : BasePopup
	{
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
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
		public override void OnSetPopupData()
		{
			base.OnSetPopupData();
			ShowDelegate = new OnDelegateShowCallBack(OnShowCallBack);
			HideDelegate = new OnDelegateShowCallBack(OnHideCallBack);
			m_Trans.localPosition = ELNOVO.Global.DEFINE.STARTPOS;
			gameObject.SetActive(false);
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
			m_Trans.localPosition = ELNOVO.Global.DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}

		public void TouchClose()
		{
			if (!ELNOVO.Global.GLOBAL.bTouch) { return; }
			ELNOVO.Global.GLOBAL.bTouch = false;

			PopupMgr.Inst.HidePopup();
		}

		public void ShowAd()
		{
			Platform.AdmobMgr.Inst.showReward (null, ELNOVO.Global.DEFINE.AD.AD_COOLTIME);
		}

		public void GetReward()
		{
			// GLOBAL.iSelectMiniCooltime picks which minigame's cooldown InitMiniCool resets. If
			// GLOBAL.bPopupShow is still set at this point, PopupMgr queues the selection popup,
			// and HidePopup then closes the first active entry.
			ELNOVO.Manager.DataMgr.Inst.InitMiniCool (ELNOVO.Global.GLOBAL.iSelectMiniCooltime);

			PopupMgr.Inst.ShowPopup (ELNOVO.Global.DEFINE.POPUP.POPUP_MINIGAME_SELECT);
			PopupMgr.Inst.HidePopup (false);
		}
	}
}
