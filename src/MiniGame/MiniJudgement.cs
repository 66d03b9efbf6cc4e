/*
 * Keeps at most one judgement object visible: ShowJudgemnet hides the one shown last and activates
 * the requested one.
 */
using UnityEngine;

namespace ELNOVO.MiniGame {
    public class MiniJudgement : MonoBehaviour {
        public static MiniJudgement Inst;

        [SerializeField] public GameObject[] gJudgement;

        int iCurtype;
        // Use this for initialization
        void Awake() {
            Inst = this;
            iCurtype = -1;
        }

        public void ShowJudgemnet(int type) {
            if (iCurtype != -1) {
                gJudgement[iCurtype].SetActive(false);
            }
            // type is 1-based, so type 1 shows gJudgement[0]; -1 in iCurtype means nothing has
            // been shown yet.
            iCurtype = type - 1;
            gJudgement[iCurtype].SetActive(true);
        }
    }
}
