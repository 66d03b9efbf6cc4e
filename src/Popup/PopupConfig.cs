/*
 * Settings popup that toggles background music and sound effects, shows each on/off state with a
 * pair of icon objects, and opens the rating and more-games pages. PopupMgr creates it and drives
 * the BasePopup hooks. OnSetPopupData parks it at DEFINE.STARTPOS and deactivates it, and
 * OnShowPopup syncs both icon pairs from GLOBAL.bBGM and GLOBAL.bSFX. Each toggle flips its global
 * flag, refreshes its icons and saves the options through DataMgr.
 */
using UnityEngine;
using Prj.Popup;

namespace Prj.Popup
{
	public class PopupConfig : BasePopup
	{
		/// <summary>
		/// Two-slot icon pair: index 1 is shown while the flag is on and index 0 while it is off,
		/// so SetBgm and SetSfx need at least two entries here and in gSfx.
		/// </summary>
		public GameObject[] gBgm;
		public GameObject[] gSfx;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			SetBgm();
			SetSfx();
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

			// GLOBAL.bTouch works as a one-shot gate. The first tap clears it, so further taps do
			// nothing until it is set true again.
			if (!ELNOVO.Global.GLOBAL.bTouch) { return; }
			ELNOVO.Global.GLOBAL.bTouch = false;

			ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.BTN);

			PopupMgr.Inst.HidePopup();
		}

		public void TouchBgm()
		{
			Debug.Log("TouchBgm");

			ELNOVO.Global.GLOBAL.bBGM = !ELNOVO.Global.GLOBAL.bBGM;
			ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.BTN);
			SetBgm();

			// Music is brought in line with the new state. If bBGM is now true, BGM_FEVER plays
			// when bFever is set and BGM plays otherwise; if bBGM is false, StopBGM runs.
			if (ELNOVO.Global.GLOBAL.bBGM) {
				if (ELNOVO.Global.GLOBAL.bFever) { ELNOVO.Manager.SoundMgr.Inst.PlayBGM(ELNOVO.Global.SOUND.BGM_FEVER, false); }
				else { ELNOVO.Manager.SoundMgr.Inst.PlayBGM(ELNOVO.Global.SOUND.BGM, false); }
			} else { ELNOVO.Manager.SoundMgr.Inst.StopBGM(); }

			ELNOVO.Manager.DataMgr.Inst.SaveOption();
		}
		public void TouchSfx()
		{
			Debug.Log("TouchSfx");

			ELNOVO.Global.GLOBAL.bSFX = !ELNOVO.Global.GLOBAL.bSFX;
			ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.BTN);
			SetSfx();

			ELNOVO.Manager.DataMgr.Inst.SaveOption();
		}

		public void TouchRate() {
			Debug.Log("TouchRate");

			ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.BTN);

			ELNOVO.Platform.Analytics.Inst.onAppRatingAccessed();
			Application.OpenURL (ELNOVO.Global.URLs.RATE_AND);
		}

		public void TouchMoregame() {
			Debug.Log("TouchRate");

			ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.BTN);

			ELNOVO.Platform.Analytics.Inst.onMoregameAccessed();
			Application.OpenURL (ELNOVO.Global.URLs.MORE_GAME_AND);
		}

		private void SetBgm() {
			// Example: bBGM true turns gBgm[1] on and gBgm[0] off, and false does the reverse.
			gBgm [ELNOVO.Global.GLOBAL.bBGM ? 1 : 0].SetActive (true);
			gBgm [!ELNOVO.Global.GLOBAL.bBGM ? 1 : 0].SetActive (false);
		}

		private void SetSfx() {
			gSfx [ELNOVO.Global.GLOBAL.bSFX ? 1 : 0].SetActive (true);
			gSfx [!ELNOVO.Global.GLOBAL.bSFX ? 1 : 0].SetActive (false);
		}
	}
}
