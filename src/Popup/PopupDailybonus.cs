/*
 * Regular daily bonus popup. Showing it initializes every DailyObj slot. Closing it pays a jewel
 * amount chosen by GLOBAL.iRewardDay, advances the seven-day cycle, saves, and refreshes the jewel
 * display.
 */
using UnityEngine;
using Prj.Popup;

namespace Prj.Popup
{
	public class PopupDailybonus : BasePopup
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

			// Payout table: days 0-1 give 10, days 2-3 give 20, day 4 gives 30, day 5 gives 50 and
			// day 6 gives 100. Any other value adds nothing, but the counters below still advance.
			switch (ELNOVO.Global.GLOBAL.iRewardDay) {
			case 0: case 1:
				ELNOVO.Global.GLOBAL.iJewel += 10;
				break;
			case 2: case 3:
				ELNOVO.Global.GLOBAL.iJewel += 20;
				break;
			case 4:
				ELNOVO.Global.GLOBAL.iJewel += 30;
				break;
			case 5:
				ELNOVO.Global.GLOBAL.iJewel += 50;
				break;
			case 6:
				ELNOVO.Global.GLOBAL.iJewel += 100;
				break;
			}
			// iRewardDay wraps after 6, so the cycle repeats: a claim on day 6 pays 100, moves to
			// 7 and is reset to 0. iRewardAllDay counts every claim without wrapping.
			ELNOVO.Global.GLOBAL.iRewardDay++;
			ELNOVO.Global.GLOBAL.iRewardAllDay++;
			if (ELNOVO.Global.GLOBAL.iRewardDay > 6) {
				ELNOVO.Global.GLOBAL.iRewardDay = 0;
			}

			ELNOVO.Global.GLOBAL.bDailyRewardShow = false;

			ELNOVO.Manager.DataMgr.Inst.SaveDaily ();

			Prj.UI.UiMgr.Inst.SetJewel ();
			ELNOVO.Manager.SoundMgr.Inst.PlaySFX (ELNOVO.Global.SOUND.GET_JEWEL);
			PopupMgr.Inst.HidePopup ();
		}
	}
}
