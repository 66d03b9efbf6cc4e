/*
 * Provides the shared show and hide steps for the game's slide panels. Its methods keep the global
 * flags GLOBAL.bSlideAni, bSlideShow and bTouch consistent. Showing sets the animation and shown
 * flags, and EndShowSlide clears the animation flag and allows touches again. OnHideSlide blocks
 * touches, and OnHideSlideNow deactivates the panel and allows touches again. Subclasses call
 * these through base and add their own SetDisplay.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ELNOVO.Global;
using static ELNOVO.Global.DEFINE;

namespace Prj.Slide
{
    public class BaseSlide : MonoBehaviour
    {
        public delegate void OnDelegateShowCallBack();
        /// <summary>
        /// Upgrade badges that derived SetDisplay methods turn on when any slot in the slide can be
        /// upgraded.
        /// </summary>
        public GameObject gUpIcon;
        public GameObject gUpIconSelected;
        protected Transform m_Trans;
        public OnDelegateShowCallBack ShowDelegate;
        public OnDelegateShowCallBack HideDelegate;
        public DEFINE.SLIDE type;

        public virtual void OnSetPopupData() { }
        public virtual void OnSetPopupButton()
        {
            // Caches the transform; m_Trans stays null until this is called.
            m_Trans = transform;
        }

        public virtual void OnShowSlide(bool callback, int iType = 0)
        {
            GLOBAL.bSlideAni = true;
            GLOBAL.bSlideShow = true;
        }


        public virtual void OnReload() { }

        public virtual void SetDisplay() { }

        public virtual void EndShowSlide()
        {
            GLOBAL.bSlideAni = false;
            GLOBAL.bTouch = true;
        }

        /// <summary>
        /// Only blocks touches; the panel stays active until a hide method deactivates it.
        /// </summary>
        public virtual void OnHideSlide(bool callback)
        {
            GLOBAL.bTouch = false;
        }

        public virtual void OnHideSlideNow(bool callback)
        {
            gameObject.SetActive(false);
            GLOBAL.bSlideShow = false;
            GLOBAL.bTouch = true;
        }

        private void EndHideSlide()
        {
            gameObject.SetActive(false);
            GLOBAL.bSlideShow = false;
            GLOBAL.bTouch = true;
        }
    }
}
