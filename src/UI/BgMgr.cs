/*
 * Holds the background house and the bought equipment models. Awake loads the house chosen by
 * GLOBAL.iSelectBG and spawns a model for each equipment slot whose GLOBAL.arrWorkout entry is not
 * -1. arrWorkout maps an equipment index to a position in gWorkout. bWorkoutAni uses the same
 * positions and blocks a new level-up punch while one is running. MoveUpBg and MoveDownBg scale
 * the sky along with the slide.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using BO.util;
using DG.Tweening;
using Prj.Slide;
using System.Collections.Generic;
using UnityEngine;

namespace Prj.UI
{
    public class BgMgr : MonoBehaviour
    {
        //인스턴스
        public static BgMgr Inst;

        //배경오브젝트
        public GameObject bgContainer;

        //동물 오브젝트
        public GameObject animalContainer;

        //아이템 오브젝트
        public GameObject outfitsContainer;

        public GameObject bgSky;

        //생성하고 있는 배경
        private GameObject gBG;

        //운동 옷차림 (Voxel 그릴때의 명칭지 원래 이름 아님!!)
        private List<GameObject> gWorkout;
        private bool[] bWorkoutAni;
        /// <summary>
        /// Counts models spawned during InitWorkout and gives each one its list position.
        /// </summary>
        private int iInitCnt;

        private void Awake()
        {
            Inst = this;

            Debug.Log("GLOBAL.iSelectBG:" + GLOBAL.iSelectBG);
            iInitCnt = 0;

            SelectBg(GLOBAL.iSelectBG);
            InitWorkout(GLOBAL.iWorkoutCnt);
        }

        public void SelectBg(int _idx)
        {
            if(gBG != null)
            {
                DestroyObject(gBG);
                gBG = null;
            }

            // The previous house is destroyed first so only one exists; the path comes from
            // DEFINE.HOME_NAME.
            gBG = BO.util.Utils.LoadPrefab(this.gameObject, "Voxel/House/" + DEFINE.HOME_NAME[_idx], new Vector3(0f, 0f, 0f));
            gBG.transform.parent = bgContainer.transform;
            // Assigning transform.parent keeps the world scale, so the local scale is reset to 1
            // under bgContainer.
            gBG.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        public void InitWorkout(int _max)
        {
            Debug.Log("InitWorkout : " + _max);
            gWorkout = new List<GameObject>();
            bWorkoutAni = new bool[13];

            for (int i = 0; i < 13; i++)
            {
                if (GLOBAL.arrWorkout[i] != -1)
                {
                    SetWorkout(i, false);
                }
                Debug.Log("InitWorkout : " + i);
            }

            for(int i = 0; i < 13; i++)
            {
                bWorkoutAni[i] = false;
            }
        }

        public void SetWorkout(int _idx, bool bBuy = false)
        {
            // -1 marks an equipment slot not owned yet. A new purchase takes position iWorkoutCnt
            // - 1, e.g. a count of 3 gives 2, which must be the index the model gets in gWorkout
            // below.
            if (GLOBAL.arrWorkout[_idx] == -1)
            {
                GLOBAL.arrWorkout[_idx] = GLOBAL.iWorkoutCnt - 1;
                DataMgr.Inst.SaveWorkouts();
            }
            else if(bBuy == false)
            {
                // During InitWorkout, owned slots are renumbered 0, 1, 2 in slot order, matching
                // the order their models are added.
                GLOBAL.arrWorkout[_idx] = iInitCnt;
                iInitCnt++;
                DataMgr.Inst.SaveWorkouts();
            }

            gWorkout.Add(BO.util.Utils.LoadPrefabWorkout("Equipment" + _idx, outfitsContainer));

            if(bBuy)
            {
                // A bought model drops from y 6.4 to its own height in 0.2 s, then gets a short
                // punch. The flag stays set until WorkoutAniCompleted, so LvUpWorkout is ignored
                // meanwhile.
                bWorkoutAni[GLOBAL.arrWorkout[_idx]] = true;

                Vector3 v = gWorkout[GLOBAL.arrWorkout[_idx]].transform.localPosition;
                float fTemp = v.y;
                v.y = 6.4f;
                gWorkout[GLOBAL.arrWorkout[_idx]].transform.localPosition = v;
                gWorkout[GLOBAL.arrWorkout[_idx]].transform.DOLocalMoveY(fTemp, 0.2f).OnComplete(delegate () { InitWorkoutAni(_idx); });
            }
        }

        private void InitWorkoutAni(int _idx)
        {
            gWorkout[GLOBAL.arrWorkout[_idx]].transform.DOPunchScale(new Vector3(1f, 1.1f, 1f), 0.05f, 1, 1f).OnComplete(delegate () { WorkoutAniCompleted(_idx); });
        }

        public void LvUpWorkout(int _idx)
        {
            // Returns while an animation runs on this model, so repeated level-ups do not stack
            // punches.
            if (bWorkoutAni[GLOBAL.arrWorkout[_idx]]) return;

            bWorkoutAni[GLOBAL.arrWorkout[_idx]] = true;

            //운동기구 애니메이션 실행, 애니메이션 끝나면 WorkoutAniCompleted 호출
            gWorkout[GLOBAL.arrWorkout[_idx]].transform.DOPunchScale(new Vector3(1.2f, 1.2f, 1f), 0.53f, 1, 1f).OnComplete(delegate () { WorkoutAniCompleted(_idx); });
        }

        private void WorkoutAniCompleted(int _idx)
        {
            bWorkoutAni[GLOBAL.arrWorkout[_idx]] = false;
        }

        public void SelectVehicles(int _idx)
        {
        }

        public void MoveUpBg()
        {
            Debug.Log("MoveUpBg");
            bgSky.transform.DOScale(0.8f, DEFINE.SLIDE_IN_TIME);
        }

        public void MoveDownBg()
        {
            Debug.Log("MoveDownBg");
            bgSky.transform.DOScale(1f, DEFINE.SLIDE_IN_TIME);
        }
    }
}
