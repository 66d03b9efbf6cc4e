/*
 * Login reward popup that shows the pending energy and money reward and pays it either once on
 * close or doubled after a rewarded ad. TouchDoubleReward requests the ad tagged AD_LOGIN.
 * GetReward, guarded by bGet, runs AdCallback through MEC Timing; AdCallback waits half a second,
 * adds twice the reward and hides the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prj.Popup;
using UnityEngine.UI;
using MEC;
using BO.util;

namespace Prj.Popup
{
	public class PopupLogin : BasePopup
	{
		public Text tEnergy;
		public Text tMoney;

		/// <summary>
		/// Reset to true on every show and cleared by GetReward, so AdCallback starts at most once
		/// per showing.
		/// </summary>
		private bool bGet = true;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			bGet = true;

			tEnergy.text = Utils.formatNumberBI (ELNOVO.Global.GLOBAL.biRewardEnergy);
			tMoney.text = Utils.formatNumberBI (ELNOVO.Global.GLOBAL.biRewardMoney);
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

			tEnergy.text = Utils.formatNumberBI (ELNOVO.Global.GLOBAL.biRewardEnergy);
			tMoney.text = Utils.formatNumberBI (ELNOVO.Global.GLOBAL.biRewardMoney);

			// Single payout: the reward amounts are added once, and both money and energy are
			// saved before the popup hides.
			ELNOVO.Global.GLOBAL.fEnergy += ELNOVO.Global.GLOBAL.biRewardEnergy;
			ELNOVO.Global.GLOBAL.fMoney += ELNOVO.Global.GLOBAL.biRewardMoney;

			ELNOVO.Manager.DataMgr.Inst.SaveMoney();
			ELNOVO.Manager.DataMgr.Inst.SaveEnergy();

			Prj.UI.UiMgr.Inst.SetMusclePoint();

			PopupMgr.Inst.HidePopup();
		}
			
		public void TouchDoubleReward()
		{
			Debug.Log ("TouchDoubleReward");

			if (!ELNOVO.Global.GLOBAL.bTouch) { return; }
			ELNOVO.Global.GLOBAL.bTouch = false;

			Platform.AdmobMgr.Inst.showReward (null, ELNOVO.Global.DEFINE.AD.AD_LOGIN);
		}

		IEnumerator<float> AdCallback()
		{
			// The 0.5-second wait delays the payout and the hide after GetReward is called.
			yield return Timing.WaitForSeconds(0.5f);

			Debug.Log ("GLOBAL.biRewardCoin : " + ELNOVO.Global.GLOBAL.biRewardEnergy);
			Debug.Log ("GLOBAL.biRewardMoney : " + ELNOVO.Global.GLOBAL.biRewardMoney);
			// Doubled payout: for example, a reward of 150 energy and 40 money adds 300 and 80.
			ELNOVO.Global.GLOBAL.fEnergy += ELNOVO.Global.GLOBAL.biRewardEnergy * 2;
			ELNOVO.Global.GLOBAL.fMoney += ELNOVO.Global.GLOBAL.biRewardMoney * 2;

			Prj.UI.UiMgr.Inst.SetMusclePoint();

			PopupMgr.Inst.HidePopup();
		}

		public void GetReward()
		{
			if (!bGet) { return; }
			bGet = false;

			Timing.RunCoroutine(AdCallback());
		}
	}
}
