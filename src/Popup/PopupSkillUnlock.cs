/*
 * Close button of the skill unlock popup: ignores taps while GLOBAL.bTouch is false, otherwise
 * clears it, plays the button sound and hides the popup.
 */
using UnityEngine;

namespace Prj.Popup
{
	public class PopupSkillUnlock : BasePopup
	{
		public void TouchClose()
		{
			Debug.Log("TouchClose");

			if (!ELNOVO.Global.GLOBAL.bTouch) { return; }
			ELNOVO.Global.GLOBAL.bTouch = false;

			ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.BTN);

			PopupMgr.Inst.HidePopup();
		}
	}
}
