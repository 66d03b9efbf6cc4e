/*
 * Minigame selection popup. TouchClose hides it. TouchStartGame records the chosen minigame index,
 * stops running coroutines, switches to the minigame music and loads one of eight minigame scenes.
 */
using UnityEngine;
using Prj.Popup;

namespace Prj.Popup
{
	public class PopupMinigame : BasePopup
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
			Debug.Log("TouchClose");
			// bTouch gate: the first tap clears it, so further taps are ignored until it is set
			// true again.
			if (!ELNOVO.Global.GLOBAL.bTouch) { return; }
			ELNOVO.Global.GLOBAL.bTouch = false;

			ELNOVO.Manager.SoundMgr.Inst.PlaySFX (ELNOVO.Global.SOUND.BTN);

			PopupMgr.Inst.HidePopup();
		}

		public void TouchStartGame(int _iIdx)
		{
			Debug.Log("TouchStartGame : " + _iIdx);
			ELNOVO.Global.GLOBAL.iSelectMiniType = _iIdx;

			// StopAllCoroutines stops only the Unity coroutines on this component.
			// MEC.Timing.KillCoroutines below ends every MEC coroutine, so neither kind keeps
			// running from the current scene.
			StopAllCoroutines ();

			ELNOVO.Global.GLOBAL.bMiniStart = false;
			ELNOVO.Manager.SoundMgr.Inst.PlayBGM (ELNOVO.Global.SOUND.BGM_MINI, true);
			MEC.Timing.KillCoroutines ();

			// Indices 0 to 7 map to MINI1 to MINI8; for example, 2 loads MINI3. Any other index
			// loads no scene, but the index, bMiniStart, the music and the coroutines have already
			// been changed.
			switch (_iIdx) {
			case 0:
				ELNOVO.Manager.SceneMgr.Inst.ChangeScene (ELNOVO.Global.DEFINE.SCENE.MINI1);
				break;
			case 1:
				ELNOVO.Manager.SceneMgr.Inst.ChangeScene (ELNOVO.Global.DEFINE.SCENE.MINI2);
				break;
			case 2:
				ELNOVO.Manager.SceneMgr.Inst.ChangeScene (ELNOVO.Global.DEFINE.SCENE.MINI3);
				break;
			case 3:
				ELNOVO.Manager.SceneMgr.Inst.ChangeScene (ELNOVO.Global.DEFINE.SCENE.MINI4);
				break;
			case 4:
				ELNOVO.Manager.SceneMgr.Inst.ChangeScene (ELNOVO.Global.DEFINE.SCENE.MINI5);
				break;
			case 5:
				ELNOVO.Manager.SceneMgr.Inst.ChangeScene (ELNOVO.Global.DEFINE.SCENE.MINI6);
				break;
			case 6:
				ELNOVO.Manager.SceneMgr.Inst.ChangeScene (ELNOVO.Global.DEFINE.SCENE.MINI7);
				break;
			case 7:
				ELNOVO.Manager.SceneMgr.Inst.ChangeScene (ELNOVO.Global.DEFINE.SCENE.MINI8);
				break;
			}
		}
	}
}
