/*
 * Shows a power gauge made of up to four segment objects, each worth 100 points. Awake publishes
 * the instance through the static Inst and runs Init. Init derives the power from the main muscle
 * level plus the fan count, activates the segments that power reaches and fills the highest one
 * with the remainder. SetGuage then adds or removes points, stepping down one segment when the
 * fill drops below zero, and reports whether any gauge is left.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;

namespace ELNOVO.MiniGame {
    public class MiniGuage : MonoBehaviour {
        public static MiniGuage Inst;

        [SerializeField] public GameObject[] gGuage;

        int iTotalGauge;
        int iCurIdx;
        int iCurGauge;

        void Awake() {
            Inst = this;
            Init();
        }

        void Init() {

            // Integer division drops fans below each hundred: level 150 with 250 fans gives 150 +
            // 2 = 152.
            GLOBAL.iFightingpower = GLOBAL.MainMuscleStat.iLevel + (GLOBAL.iFan / 100);
            // Segment a turns on when power exceeds 100*a, so 152 turns on segments 0 and 1 and
            // leaves iCurIdx at 1; power of 0 or less turns none on and iCurIdx stays 0.
            for (int a = 0; a < 4; a++) {
                if (GLOBAL.iFightingpower > (100 * a)) {
                    gGuage[a].SetActive(true);
                    iCurIdx = a;
                }
            }
            // The total is capped at 400. For 152 the remainder is 52, giving fill 0.52; an exact
            // multiple such as 200 gives 0 and is raised to 100 so the top segment shows full, not
            // empty.
            iTotalGauge = GLOBAL.iFightingpower > 400 ? 400 : GLOBAL.iFightingpower;
            iCurGauge = iTotalGauge % 100;
            if (iCurGauge == 0) {
                iCurGauge = 100;
            }
            gGuage[iCurIdx].GetComponent<Image>().fillAmount = iCurGauge / 100f;
        }

        public bool SetGuage(int iAmount) {
            iCurGauge += iAmount;
            // A single call steps down at most one segment: at 30 in segment 1, adding -50 gives
            // -20, hides segment 1, shows segment 0 and leaves 80. Gains are not capped at 100 and
            // never step up.
            if (iCurGauge < 0) {
                if (iCurIdx != 0) {
                    gGuage[iCurIdx].SetActive(false);
                    iCurIdx--;
                    gGuage[iCurIdx].SetActive(true);
                    iCurGauge += 100;
                }
                else {
                    iCurGauge = 0;
                }
            }

            gGuage[iCurIdx].GetComponent<Image>().fillAmount = iCurGauge / 100f;

            // False only when the bottom segment is empty.
            if (iCurGauge == 0 && iCurIdx == 0) {
                return false;
            }

            return true;
        }
    }
}
