/*
 * Singleton that opens popups one at a time and queues the rest. ShowPopup instantiates the prefab
 * named in DEFINE.POPUP_NAME, turns on the input blocker and records the popup as active. While
 * GLOBAL.bPopupShow is set, requests go to a wait list instead, and Update drains that list one
 * entry per frame once the flag is false. The hide methods close the first active entry through
 * the most recently loaded popup object.
 */
using UnityEngine;
using System.Collections.Generic;
using Prj.Popup;

namespace Prj.Popup
{
	public class PopupMgr : MonoBehaviour {
		public delegate void OnDelegateShowCallBack();

		public GameObject goParent;
		public GameObject gBlocker;
		/// <summary>
		/// Holds only the most recently instantiated popup. Every hide method calls into this
		/// object.
		/// </summary>
		private GameObject Popup;

		[HideInInspector] public int m_iPopupCount;
		[HideInInspector] public int m_iSlideCount;
		[HideInInspector] public bool m_bisWaiting = false;
		[HideInInspector] public bool m_bisWaitingSlide = false;
		public OnDelegateShowCallBack ShowDelegate;
		public OnDelegateShowCallBack HideDelegate;

		public ELNOVO.Global.DEFINE.POPUP curIdx;

		public static PopupMgr Inst = null;

		private List<ELNOVO.Global.DEFINE.POPUP> m_RevPopupList = new List<ELNOVO.Global.DEFINE.POPUP>();
		private List<ELNOVO.Global.DEFINE.POPUP> m_ActivePopup = new List<ELNOVO.Global.DEFINE.POPUP>();

		void Awake () 
		{
			Debug.Log("PopupMgr Init");
			gBlocker.SetActive(false);
			Inst = this;
			m_iPopupCount = 0;
		}

		void Update () {
			ShowWaitPopup();
		}

		public void ShowPopup(ELNOVO.Global.DEFINE.POPUP popupIdx, bool callback = false)
		{
			// While GLOBAL.bTuto is set, show requests are dropped rather than queued.
			if(ELNOVO.Global.GLOBAL.bTuto) { return; }

			string sPopName = ELNOVO.Global.DEFINE.POPUP_NAME[(int)popupIdx];
			if(ELNOVO.Global.GLOBAL.bPopupShow) 
			{
				AddWaitPopup(popupIdx);
			}
			else
			{
				ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.POPUP_OPEN);
				ELNOVO.Global.GLOBAL.bPopupShow = true;
				gBlocker.SetActive(true);
				m_iPopupCount++;
				Popup = BO.util.Utils.LoadPopupPrefab(goParent, sPopName);
				// OnShowPopup always receives false here, whatever callback was passed.
				Popup.GetComponent<BasePopup>().OnShowPopup(false);
				m_ActivePopup.Add(popupIdx);
				curIdx = popupIdx;

				if(m_RevPopupList.Contains(popupIdx)) 
				{
					m_RevPopupList.Remove(popupIdx);
				}
			}
		}

		public void HidePopup(ELNOVO.Global.DEFINE.POPUP popupIdx, bool callback = false)
		{
			if(m_ActivePopup.Contains(popupIdx))
			{
				ELNOVO.Manager.SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.POPUP_CLOSE);
				m_iPopupCount--;
				Popup.GetComponent<BasePopup>().OnHidePopup(callback);
				m_ActivePopup.Remove(popupIdx);
				// None of the hide methods resets GLOBAL.bPopupShow, so ShowWaitPopup stays
				// blocked until that flag is cleared.
				gBlocker.SetActive(false);
			}
			else
			{   
			}
		}

		public void HidePopup(bool callback = false)
		{
			if(m_ActivePopup.Count > 0) {
				ELNOVO.Global.DEFINE.POPUP popupIdx = m_ActivePopup[0];
				m_iPopupCount--;
				// A NullReferenceException from a missing popup or component is logged, and the
				// active entry and blocker are still cleared. This overload plays no close sound.
				try{
					Popup.GetComponent<BasePopup>().OnHidePopup(callback);
				}catch(System.NullReferenceException e){
					Debug.Log("BasePopup not found : " + e);
				}
				m_ActivePopup.Remove(popupIdx);
				gBlocker.SetActive(false);
			}
			else
			{   
			}
		}

		public void HidePopupNow(bool callback = false)
		{
			if(m_ActivePopup.Count > 0) {
				ELNOVO.Global.DEFINE.POPUP popupIdx = m_ActivePopup[0];
				m_iPopupCount--;
				Popup.GetComponent<BasePopup>().OnHidePopupNow(callback);
				m_ActivePopup.Remove(popupIdx);
				gBlocker.SetActive(false);
			}
			else
			{   
			}
		}

		public void AddWaitPopup(ELNOVO.Global.DEFINE.POPUP popupIdx)
		{
			// Duplicates are skipped here, while InsertWaitPopup puts an entry at the front
			// without this check.
			if(m_RevPopupList.Contains(popupIdx)) { return; }

			if(m_ActivePopup.Count > 0) {
				m_bisWaiting = true;
			}else {
				m_bisWaiting = false;
			}
			m_RevPopupList.Add(popupIdx);
		}

		public void InsertWaitPopup(ELNOVO.Global.DEFINE.POPUP popupIdx)
		{
			if(m_ActivePopup.Count > 0) {
				m_bisWaiting = true;
			}else {
				m_bisWaiting = false;
			}
			m_RevPopupList.Insert(0, popupIdx);
		}

		public void ShowWaitPopup() {
			if(m_RevPopupList.Count > 0 && !ELNOVO.Global.GLOBAL.bPopupShow) {
				m_bisWaiting = true;
				ELNOVO.Global.DEFINE.POPUP popupIdx = m_RevPopupList[0];
				ShowPopup(popupIdx, true);
				// ShowPopup already removes one queued copy, so this Remove drops a second copy if
				// one exists. If ShowPopup returned early because of bTuto, the entry is dropped
				// without being shown.
				m_RevPopupList.Remove(popupIdx);
			}
		}
	}
}
