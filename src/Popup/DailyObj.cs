/*
 * Marks one day slot of a daily reward list. gDay[1] marks the current reward day, gDay[2] a later
 * day and gDay[0] an earlier one. bEvt chooses whether iDay is compared with the event counter or
 * the regular one.
 */
using UnityEngine;
using ELNOVO.Global;

namespace Prj.Popup {
    public class DailyObj : MonoBehaviour {
        public int iDay;
        public GameObject[] gDay;

        public bool bEvt;

        /// <summary>
        /// Init only turns an object on; none of the three is turned off here.
        /// </summary>
        public void Init() {
            if (bEvt) {
                if (GLOBAL.iEvtRewardDay == iDay) {
                    gDay[1].SetActive(true);
                }
                else if(GLOBAL.iEvtRewardDay < iDay) {
                    gDay[2].SetActive(true);
                }
                else {
                    gDay[0].SetActive(true);
                }
            }
            else {
                if (GLOBAL.iRewardDay == iDay) {
                    gDay[1].SetActive(true);
                }
                else if(GLOBAL.iRewardDay < iDay) {
                    gDay[2].SetActive(true);
                }
                else {
                    gDay[0].SetActive(true);
                }
            }
        }
    }
}
