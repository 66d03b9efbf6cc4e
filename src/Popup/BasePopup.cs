/*
 * Is the base for popups. OnShowPopup sets GLOBAL.bPopupShow, which the mini games check before
 * handling touches, places the popup at DEFINE.POPUP_STARTPOS and plays a scale-up followed by a
 * punch. EndShowPopup then fixes the final scale and sets GLOBAL.bTouch. Hiding clears bPopupShow,
 * destroys the object and sets bTouch. Subclasses override these hooks and call base.
 */
using UnityEngine;
using ELNOVO.Global;
using DG.Tweening;

namespace Prj.Popup
{
    public class BasePopup : MonoBehaviour
    {
        #region Variable
        protected Transform						m_Trans;

        public DEFINE.POPUP type;
        #endregion

        public delegate void OnDelegateShowCallBack();
        public OnDelegateShowCallBack ShowDelegate;
        public OnDelegateShowCallBack HideDelegate;

        private bool ShowCallBack = false;
        private bool HideCallBack = false;


        #region Function : Popup
        public virtual void OnSetPopupData() {
        }

        /// <summary>
        /// m_Trans is assigned only here, and the subclass OnSetPopupData uses it, so
        /// OnSetPopupButton must run first.
        /// </summary>
        public virtual void OnSetPopupButton() {
            m_Trans = transform;
        }

        public virtual void OnShowPopup(bool callback)
        {
            GLOBAL.bPopupShow = true;
            gameObject.transform.localPosition = DEFINE.POPUP_STARTPOS;
            gameObject.transform.localScale = new Vector3(DEFINE.POPUP_SCALE_MIN, DEFINE.POPUP_SCALE_MIN, DEFINE.POPUP_SCALE_MIN);
            // SetUpdate(true) runs the sequence on unscaled time, so it plays even with timeScale
            // at 0; the punch uses vibrato 10 and elasticity 1.
            DOTween.Sequence().SetUpdate(true).Append(gameObject.transform.DOScale(DEFINE.POPUP_SCALE_MAX, DEFINE.POPUP_ANI_TIME)).Append(gameObject.transform.DOPunchScale(new Vector3(DEFINE.POPUP_PUNCH_SCALE, DEFINE.POPUP_PUNCH_SCALE, DEFINE.POPUP_PUNCH_SCALE), DEFINE.POPUP_ANI_TIME2,10,1)).OnComplete(EndShowPopup);
        }

        public virtual void EndShowPopup() {
            gameObject.transform.localScale = new Vector3(DEFINE.POPUP_SCALE_MAX, DEFINE.POPUP_SCALE_MAX, DEFINE.POPUP_SCALE_MAX);
            // Popup buttons check bTouch; this is where the show animation turns it on.
            GLOBAL.bTouch = true;
        }
        public virtual void OnHidePopup(bool callback)
        {
                // The callback argument is ignored. bTouch is cleared here and set again by
                // EndHidePopup in the same call.
                GLOBAL.bTouch = false;
                EndHidePopup();
        }
        
        public virtual void OnHidePopupNow(bool callback) {
            GLOBAL.bPopupShow = false;
            Destroy(this.gameObject);
            GLOBAL.bTouch = true;
        }
        private void EndHidePopup() {
            GLOBAL.bPopupShow = false;
            Destroy(this.gameObject);
            GLOBAL.bTouch= true;
        }

        public virtual void OnUpdatePopup()
        {
        }
        #endregion
    }
}
