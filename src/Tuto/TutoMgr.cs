/*
 * Steps through the tutorial using the overall index GLOBAL.tutoIdx and a group and sub-step pair,
 * tutoIdx1 and tutoIdx2. SetTuto marks a step as running and loads the prefab for the current
 * pair. NextTuto records the step as done, advances the counters, clears the running flag, removes
 * the prefab and saves. Steps in group 0 advance on their own after two seconds through AutoNext.
 */
using ELNOVO.Global;
using MEC;
using Prj.Game;
using Prj.Slide;
using Prj.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prj.Tuto
{
    //튜토리얼 관리
    public class TutoMgr : MonoBehaviour
    {
        //인스턴스
        public static TutoMgr Inst;
        private GameObject gTuto;

        private void Awake()
        {
            Inst = this;

            // Once the tutorial is completed the component removes itself; Inst was already
            // assigned above.
            if (GLOBAL.bTutoCompleted == true)
                DestroyObject(this);
        }

        public void SetTuto()
        {
            if (GLOBAL.bPopupShow)
                return;

            GLOBAL.bTuto = true;

            // Any earlier prompt is destroyed so only one tutorial prefab exists at a time.
            if (gTuto != null)
            {
                DestroyObject(gTuto);
                gTuto = null;
            }

            gTuto = BO.util.Utils.LoadPrefabTuto(this.gameObject, GLOBAL.tutoIdx1, GLOBAL.tutoIdx2);

            

            if (GLOBAL.tutoIdx1 == 0)
            {
                Timing.RunCoroutine(AutoNext());
            }
        }

        IEnumerator<float> AutoNext()
        {
            yield return Timing.WaitForSeconds(2f);

            // Checked after the wait: if the sub-step is 0, the next step is advanced and shown at
            // once; otherwise it is only advanced.
            if (GLOBAL.tutoIdx2 == 0)
            {
                NextTuto();
                SetTuto();
            }
            else
                NextTuto();
        }

        public void NextTuto()
        {
            Debug.Log("GLOBAL.tutoIdx : " + GLOBAL.tutoIdx + " / GLOBAL.tutoIdx2 : " + GLOBAL.tutoIdx2);

            ELNOVO.Platform.Analytics.Inst.onTutoCompleted(GLOBAL.tutoIdx);

            GLOBAL.bTutoProcess[GLOBAL.tutoIdx] = true;
            GLOBAL.tutoIdx++;
            GLOBAL.tutoIdx2++;

            // A group has TUTO_MAX_SUB + 1 sub-steps. If TUTO_MAX_SUB[0] were 2, tutoIdx2 would go
            // 1, 2, then 3 > 2 moves to group 1 with sub-step 0. The tutorial completes when the
            // group passes TUTO_MAX.
            if (DEFINE.TUTO_MAX_SUB[GLOBAL.tutoIdx1] < GLOBAL.tutoIdx2)
            {
                GLOBAL.tutoIdx1++;
                GLOBAL.tutoIdx2 = 0;

                if (DEFINE.TUTO_MAX < GLOBAL.tutoIdx1)
                {
                    GLOBAL.bTutoCompleted = true;
                }
            }

            GLOBAL.bTuto = false;

            if (gTuto != null)
            {
                DestroyObject(gTuto);
                gTuto = null;
            }

            ELNOVO.Manager.DataMgr.Inst.SaveTuto();
        }
    }
}
