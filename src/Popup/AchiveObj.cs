/*
 * Displays one achievement row, using type as the index into GLOBAL.AchiveLv, GLOBAL.AchiveData
 * and the DEFINE tables. Init shows one of three buttons: completed at level 5 or more, claimable
 * once progress reaches the current level's target, or in progress otherwise. It also writes the
 * progress text and jewel reward and lights one star per level. TouchGetJewel pays the current
 * level's jewels, raises the level, redraws the row and saves.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.UI;

namespace Prj.Popup {
    public class AchiveObj : MonoBehaviour {
        public DEFINE.ACHIVEMENT type;
        public GameObject[] gBtns;
        public Text tAchive;
        public GameObject[] gStar;
        public Text[] tJewel;
        public void Init() {
            // gBtns[2] alone marks the completed state, with localized text for Korean, Russian
            // and the default.
            if(GLOBAL.AchiveLv[(int)type] >= 5) {
                gBtns[0].SetActive(false);
                gBtns[1].SetActive(false);
                gBtns[2].SetActive(true);
                if (GLOBAL.sLocale.Equals("Korean")) { tAchive.text = "모두 완료"; }
                else if (GLOBAL.sLocale.Equals("Russian")) { tAchive.text = "Завершенный"; }
                else {
                    tAchive.text = "Completed";
                }
            }
            else {
                // The first two types show raw numbers; the rest go through formatNumberBI.
                if ((int)type < 2) {
                    tAchive.text = GLOBAL.AchiveData[(int)type] + " / " + DEFINE.ACHIVEMENT_AMOUNT[(int)type][GLOBAL.AchiveLv[(int)type]];
                }
                else {
                    tAchive.text = BO.util.Utils.formatNumberBI(GLOBAL.AchiveData[(int)type]) + " / " + BO.util.Utils.formatNumberBI(DEFINE.ACHIVEMENT_AMOUNT[(int)type][GLOBAL.AchiveLv[(int)type]]);
                }

                // With progress 120 against a target of 100 the claim button shows, and its jewel
                // amount goes to tJewel[0]; otherwise the amount goes to tJewel[1].
                if (GLOBAL.AchiveData[(int)type] >= DEFINE.ACHIVEMENT_AMOUNT[(int)type][GLOBAL.AchiveLv[(int)type]]) {
                    gBtns[0].SetActive(false);
                    gBtns[1].SetActive(true);
                    gBtns[2].SetActive(false);
                    tJewel[0].text = DEFINE.ACHIVEMENT_JEWEL[GLOBAL.AchiveLv[(int)type]].ToString();
                }
                else {
                    gBtns[0].SetActive(true);
                    gBtns[1].SetActive(false);
                    gBtns[2].SetActive(false);
                    tJewel[1].text = DEFINE.ACHIVEMENT_JEWEL[GLOBAL.AchiveLv[(int)type]].ToString();
                }
            }
            // Level 3 lights gStar[0] to gStar[2]; gStar needs five entries.
            for (int a = 0; a < 5; a++) {
                if (a < GLOBAL.AchiveLv[(int)type]) {
                    gStar[a].SetActive(true);
                }
                else {
                    gStar[a].SetActive(false);
                }
            }
        }

        public void TouchGetJewel() {
            // The reward uses the level before the increment; the Init call after it compares
            // progress against the next level's target.
            GLOBAL.iJewel += DEFINE.ACHIVEMENT_JEWEL[GLOBAL.AchiveLv[(int)type]];
            GLOBAL.AchiveLv[(int)type]++;
            Init();
            SoundMgr.Inst.PlaySFX(SOUND.GET_JEWEL);
            UiMgr.Inst.SetJewel();
            DataMgr.Inst.SaveAchiveAll();
            DataMgr.Inst.SaveJewel();
        }
    }
}
