/*
 * One skin slot on the skin slide, identified by kind (iType) and index (iIdx). GetUnlock picks
 * the global unlock array for the kind, and every lookup reads it at iIdx. TouchUpgrade wears an
 * owned skin, or buys a locked one when the jewels suffice. SetUpgrade shows one of four buttons
 * based on ownership, selection and jewels.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.UI;

namespace Prj.Slide
{
    public class SldObjectSkin : SldObject
    {
        // 0 : not enough jewel, 1 : buy, 2 : wear, 3 : worn
        public GameObject[] gBtns;
        // skin kind (GLOBAL.iSelectSkin) : 0 set, 1 cloth, 2 face, 3 hair
        public int iType;
        public int iIdx;

        public SldObjectSkin()
        {
        }

        bool[] GetUnlock()
        {
            // Any iType other than set, cloth or face falls to the hair array.
            switch (iType)
            {
                case (int)DEFINE.SKIN.SET:
                    return GLOBAL.bSetSkinUnlock;
                case (int)DEFINE.SKIN.CLOTH:
                    return GLOBAL.bClothSkinUnlock;
                case (int)DEFINE.SKIN.FACE:
                    return GLOBAL.bFaceSkinUnlock;
                default:
                    return GLOBAL.bHairSkinUnlock;
            }
        }

        public override void TouchUpgrade()
        {
            if (GetUnlock()[iIdx])
            {
                SoundMgr.Inst.PlaySFX(SOUND.CHANGE_SKIN);
                GLOBAL.iSelectSkin[iType] = iIdx;
            }
            else
            {
                // A purchase without enough jewels returns before anything is saved or refreshed.
                if (GLOBAL.iJewel < DEFINE.iSkinPrice[iType])
                {
                    return;
                }
                SoundMgr.Inst.PlaySFX(SOUND.GET_SKIN);
                GLOBAL.iJewel -= DEFINE.iSkinPrice[iType];
                // The array returned is the global one, so this write unlocks the skin in GLOBAL
                // itself. Buying does not select it; a second tap wears it.
                GetUnlock()[iIdx] = true;
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.BUY_SKIN]++;
                DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.BUY_SKIN);
            }
            DataMgr.Inst.SaveSkins();
            UiMgr.Inst.SetJewel();
            // Refreshes the skin slide through SlideMgr after the save.
            SlideMgr.Inst.SlideList[(int)DEFINE.SLIDE.SLIDE_SKIN].SetDisplay();
        }

        public override void SetUpgrade()
        {
            gBtns[0].SetActive(false);
            gBtns[1].SetActive(false);
            gBtns[2].SetActive(false);
            gBtns[3].SetActive(false);
            // E.g. an owned skin that is selected for its kind shows button 3, and an owned one
            // not selected shows 2. A locked one the jewels can pay for shows 1 and sets
            // GLOBAL.bUpgrade[4]; otherwise 0 is shown.
            if (GetUnlock()[iIdx])
            {
                if (GLOBAL.iSelectSkin[iType] == iIdx)
                {
                    gBtns[3].SetActive(true);
                }
                else
                {
                    gBtns[2].SetActive(true);
                }
            }
            else if (GLOBAL.iJewel >= DEFINE.iSkinPrice[iType])
            {
                GLOBAL.bUpgrade[4] = true;
                gBtns[1].SetActive(true);
            }
            else
            {
                gBtns[0].SetActive(true);
            }
            SetData();
        }

        public override void SetData()
        {
            // Both labels show the same price, which depends only on the kind, so every slot of
            // one kind costs the same.
            tBtnUp[0].text = DEFINE.iSkinPrice[iType].ToString();
            tBtnUp[1].text = DEFINE.iSkinPrice[iType].ToString();
        }
    }
}
