/*
 * Event daily bonus popup. Showing it initializes every DailyObj slot, and closing it pays the
 * day's jewel reward, advances the event day and saves the daily data.
 */
using UnityEngine;
using Prj.Popup;

namespace Prj.Popup
{
	public class PopupDailyEvtbonus : BasePopup
	{
		public DailyObj[] gObj;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			for (int i = 0; i < gObj.Length; i++) {
				gObj[i].Init();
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
			Debug.Log("TouchClose");

			if (!ELNOVO.Global.GLOBAL.bTouch) { return; }
			ELNOVO.Global.GLOBAL.bTouch = false;

			// Day 14 pays a flat 300, and any other day pays (day + 1) * 10. So day 0 gives 10,
			// day 6 gives 70 and day 15 gives 160.
			if (ELNOVO.Global.GLOBAL.iEvtRewardDay == 14) {
				ELNOVO.Global.GLOBAL.iJewel += 300;
			} else {
				ELNOVO.Global.GLOBAL.iJewel += (ELNOVO.Global.GLOBAL.iEvtRewardDay + 1) * 10;
			}
			ELNOVO.Global.GLOBAL.iEvtRewardDay++;

			// The flag is cleared before SaveDaily so the saved daily data includes it. The jewel
			// label is refreshed only after the save.
			ELNOVO.Global.GLOBAL.bDailyRewardShow = false;

			ELNOVO.Manager.DataMgr.Inst.SaveDaily ();

			Prj.UI.UiMgr.Inst.SetJewel ();
			ELNOVO.Manager.SoundMgr.Inst.PlaySFX (ELNOVO.Global.SOUND.GET_JEWEL);
			PopupMgr.Inst.HidePopup ();
		}
	}
}
