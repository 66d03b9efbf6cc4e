/*
 * Popup announcing a newly unlocked job. On show it fills the name and description texts with
 * localized strings chosen by GLOBAL.MyJob and instantiates that job's image under gImgParent.
 * Closing it hides the popup and, during the tutorial, can advance the tutorial at the
 * minigame-unlock step. A share panel can be toggled open and closed.
 */
using UnityEngine;
using Prj.Popup;
using UnityEngine.UI;
using ELNOVO.Global;

namespace Prj.Popup
{
	public class PopupJobunlock : BasePopup
	{
		public Text tJobName;
		public Text tJobDescription;
		public GameObject gShare;
		public GameObject gImgParent;

		/// <summary>
		/// Holds the image instance from the last show so the next show can destroy it before
		/// loading a new one.
		/// </summary>
		private GameObject gJobImg;

		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);

			// Each case uses a matching pair of localization keys. A job value with no case leaves
			// both texts as they were.
			switch (ELNOVO.Global.GLOBAL.MyJob) {
			case ELNOVO.Global.DEFINE.JOB.JOB_MESS:
				tJobName.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Minigame_Delivery");
				tJobDescription.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Job_Delivery");
				break;
			case ELNOVO.Global.DEFINE.JOB.JOB_GOLF:
				tJobName.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Minigame_Golfer");
				tJobDescription.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Job_Golfer");
				break;
			case ELNOVO.Global.DEFINE.JOB.JOB_BOXING:
				tJobName.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Minigame_Boxer");
				tJobDescription.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Job_Boxer");
				break;
			case ELNOVO.Global.DEFINE.JOB.JOB_PTYPONG:
				tJobName.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Minigame_PingPong");
				tJobDescription.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Job_PingPong");
				break;
			case ELNOVO.Global.DEFINE.JOB.JOB_BSKMAN:
				tJobName.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Minigame_BasketMan");
				tJobDescription.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Job_BasketMan");
				break;
			case ELNOVO.Global.DEFINE.JOB.JOB_ATHLETE:
				tJobName.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Minigame_Athlete");
				tJobDescription.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Job_Athlete");
				break;
			case ELNOVO.Global.DEFINE.JOB.JOB_JUMPROPE:
				tJobName.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Minigame_JumpRope");
				tJobDescription.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Job_JumpRope");
				break;
			case ELNOVO.Global.DEFINE.JOB.JOB_AMFOOT:
				tJobName.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Minigame_NFL");
				tJobDescription.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Popup_Job_NFL");
				break;
			}

			// Destroying the old image first keeps repeated shows from stacking several job images
			// under gImgParent.
			if (gJobImg != null) {
				GameObject.DestroyObject (gJobImg);
				gJobImg = null;
			}

			// The job's integer value minus one is used as the prefab index, so a job with value 1
			// loads image 0.
			gJobImg = BO.util.Utils.LoadPrefabJobImg (gImgParent, (int)ELNOVO.Global.GLOBAL.MyJob-1);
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
			ELNOVO.Manager.SoundMgr.Inst.PlaySFX (ELNOVO.Global.SOUND.BTN);
			// The popup is hidden before the tutorial check, so SetTuto runs after this popup has
			// been asked to close.
			PopupMgr.Inst.HidePopup ();

			// The tutorial advances only when it is not completed, the COND_UNLOCK_MINIGAME step
			// is not yet marked in bTutoProcess, and tutoIdx currently points at that step.
			if (!ELNOVO.Global.GLOBAL.bTutoCompleted && !ELNOVO.Global.GLOBAL.bTutoProcess [(int)EVENT_COND.COND_UNLOCK_MINIGAME]
			    && ELNOVO.Global.GLOBAL.tutoIdx == (int)EVENT_COND.COND_UNLOCK_MINIGAME) {
				Prj.Tuto.TutoMgr.Inst.SetTuto ();
			}
		}

		public void TouchShareActive() {
			Debug.Log("TouchShareActive");
			
			ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.BTN);
			// Each tap flips the share panel between shown and hidden. Unlike TouchClose, this has
			// no bTouch gate.
			if (gShare.activeSelf) {
				gShare.SetActive (false);
			} else {
				gShare.SetActive (true);
			}

		}

		public void TouchShare(int _iType) {
			Debug.Log("TouchShare : " + _iType);

			ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.BTN);
		}
	}
}
