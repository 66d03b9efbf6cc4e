/*
 * Maps the device back key (Escape) to popup handling each frame. From RANKING onward it closes
 * the quit, config or achievement popup when one is open, and otherwise opens the quit popup. It
 * reads shared flags in GLOBAL and drives PopupMgr and SoundMgr through their static Inst fields.
 */
using Prj.Popup;
using UnityEngine;
using ELNOVO.Global;
namespace ELNOVO.Manager
{
    public class BackKeyMgr : MonoBehaviour
    {
        public static BackKeyMgr Inst;
        void Awake()
        {
            Inst = this;
        }

        void Update()
        {
            // Enum values compare by declared order, so every scene declared before RANKING
            // ignores the back key.
            if (GLOBAL.CurrentSceneIdx < DEFINE.SCENE.RANKING)
                return;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (GLOBAL.bPopupShow)
                {
                    try
                    {
                        switch (PopupMgr.Inst.curIdx)
                        {
                            case DEFINE.POPUP.POPUP_QUIT:
                                // GLOBAL.bTouch acts as an input lock: when false the press is
                                // dropped, and clearing it here stops a second press from acting
                                // until it is set true again.
                                if (!GLOBAL.bTouch)
                                    return;
                                GLOBAL.bTouch = false;
                                SoundMgr.Inst.PlaySFX(SOUND.BTN);
                                PopupMgr.Inst.HidePopup(false);
                                break;
                            case DEFINE.POPUP.POPUP_CONFIG:
                                if (!GLOBAL.bTouch)
                                    return;
                                GLOBAL.bTouch = false;
                                SoundMgr.Inst.PlaySFX(SOUND.BTN);
                                PopupMgr.Inst.HidePopup(false);
                                break;
                            case DEFINE.POPUP.POPUP_ACHIVEMENT:
                                if (!GLOBAL.bTouch)
                                    return;
                                GLOBAL.bTouch = false;
                                SoundMgr.Inst.PlaySFX(SOUND.BTN);
                                PopupMgr.Inst.HidePopup(false);
                                break;
                            // Any other open popup ignores the back key.
                            default:
                                break;
                        }
                    }
                    catch (System.NullReferenceException e)
                    {
                        // A null PopupMgr.Inst or SoundMgr.Inst is only logged, so the frame ends
                        // without closing or opening anything.
                        Debug.Log("PopupMgr not found : " + e);
                    }


                }
                else
                {
                    try
                    {
                        PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_QUIT, false);
                    }catch(System.NullReferenceException e)
                    {
                        Debug.Log("PopupMgr not found : " + e);
                    }
                }
            }

        }
    }
}
