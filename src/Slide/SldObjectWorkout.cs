/*
 * Drives one workout upgrade row: it keeps this type's level-up cost and stat gain in
 * GLOBAL.WorkoutStat and switches between the upgrade, disabled and max buttons. SetUpgrade runs
 * the first-time cost setup once. It then compares the cost with GLOBAL.fEnergy to pick a button
 * state and refreshes the text through SetData. TouchUpgrade levels up through LevelMgr,
 * recomputes the cost, redraws the row, saves workouts and energy, and may advance the tutorial.
 * An affordable row raises GLOBAL.bUpgrade[1], which WorkoutSld reads after refreshing all its
 * slots.
 */
using ELNOVO.Global;
using BO.util;
using Prj.Game;
using Prj.Tuto;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class SldObjectWorkout : SldObject
    {
        /// <summary>
        /// Indexes GLOBAL.WorkoutStat and every DEFINE workout table used here, so it must lie
        /// within all of those arrays.
        /// </summary>
        public DEFINE.WORKOUT workoutType;
        public GameObject gMaxBtn;
        public GameObject gDisBtn;

        /// <summary>
        /// Makes the first SetUpgrade call run SetNeedAmount before any level-up; SetUpgrade clears
        /// it right after that call.
        /// </summary>
        private bool bFirst = true;

        public override void TouchUpgrade()
        {
            // SetNeedAmount reads the level just raised here, so the cost and gain it stores
            // belong to the next upgrade; SetUpgrade then checks them against GLOBAL.fEnergy.
            LevelMgr.Inst.LevelUpWorkout(workoutType);
            SetNeedAmount();
            SetUpgrade();

            ELNOVO.Manager.DataMgr.Inst.SaveWorkouts();
            ELNOVO.Manager.DataMgr.Inst.SaveEnergy();
            ELNOVO.Manager.DataMgr.Inst.SaveWaitEnergy();

            //튜토리얼
            if (GLOBAL.bTutoCompleted == false && GLOBAL.bTutoProcess[6] == false && GLOBAL.bTuto == true)
            {
                // Advances only while tutorial step 6 is unfinished and a tutorial step is
                // running.
                TutoMgr.Inst.NextTuto();
            }
        }

        private void SetNeedAmount()
        {
            // On the first call, a level other than 1 returns early, so loaded cost and gain are
            // kept rather than grown again. After bFirst is cleared, each call applies one growth
            // step.
            if (bFirst == true && GLOBAL.WorkoutStat[(int)workoutType].iLevel != 1) return;

            if (GLOBAL.WorkoutStat[(int)workoutType].iLevel == 1)
            {
                GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost = DEFINE.iWorkoutInitCostVar[(int)workoutType];
                GLOBAL.WorkoutStat[(int)workoutType].fCurStat = 0;
                GLOBAL.WorkoutStat[(int)workoutType].fPlusStat = DEFINE.iWorkoutInitVar[(int)workoutType];
            }
            else if (GLOBAL.WorkoutStat[(int)workoutType].iLevel <= DEFINE.MAX_LEVEL)
            {
                // The cost grows by iWorkoutCostVar percent of itself, e.g. cost 100 with a var of
                // 10 becomes 100 + 100 * 10 / 100 = 110.
                GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost += GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost * DEFINE.iWorkoutCostVar[(int)workoutType] / 100;
                // The gain is the new cost divided by iWorkoutEpcVar, less the stat already held.
                // E.g. cost 110 with a var of 5 gives 22, and with fCurStat 20 the gain is 2.
                GLOBAL.WorkoutStat[(int)workoutType].fPlusStat = GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost / DEFINE.iWorkoutEpcVar[(int)workoutType];
                GLOBAL.WorkoutStat[(int)workoutType].fPlusStat -= GLOBAL.WorkoutStat[(int)workoutType].fCurStat;
                // Clamped so a level-up always shows a gain of at least 1, never zero or negative.
                if (GLOBAL.WorkoutStat[(int)workoutType].fPlusStat < 1)
                {
                    GLOBAL.WorkoutStat[(int)workoutType].fPlusStat = 1;
                }
            }
        }

        public override void SetUpgrade()
        {
            if (bFirst)
            {
                SetNeedAmount();
                bFirst = false;
            }

            // Checked before affordability, so at MAX_LEVEL only the max button shows even when
            // energy would cover the cost.
            if (GLOBAL.WorkoutStat[(int)workoutType].iLevel >= DEFINE.MAX_LEVEL)
            {
                GLOBAL.WorkoutStat[(int)workoutType].bLevelUp = false;
                gBtnAble.SetActive(false);
                gMaxBtn.SetActive(true);
                gDisBtn.SetActive(false);
            }
            else if (GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost <= GLOBAL.fEnergy)
            {
                // A cost equal to the energy counts as affordable. bUpgrade[1] is only set here,
                // never cleared; WorkoutSld resets it before looping over its slots.
                GLOBAL.WorkoutStat[(int)workoutType].bLevelUp = true;
                gBtnAble.SetActive(true);
                gDisBtn.SetActive(false);
                GLOBAL.bUpgrade[1] = true;
            }
            else
            {
                GLOBAL.WorkoutStat[(int)workoutType].bLevelUp = false;
                gBtnAble.SetActive(false);
                gDisBtn.SetActive(true);
            }

            SetData();
        }

        public override void SetData()
        {
            // Shows the internal level minus one, so internal level 1 reads "lv. 0".
            tLv.text = "lv. " + (GLOBAL.WorkoutStat[(int)workoutType].iLevel - 1);
            if (GLOBAL.WorkoutStat[(int)workoutType].iLevel == 1)
            {
                // At level 1 the current stat is shown as "0" instead of fCurStat.
                tEnergy.text = "0";

                tBtnUp[0].text = "+" + BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                tBtnEnergy[0].text = BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);

                // tBtnUp[1] and tBtnEnergy[1] are written only when bLevelUp is set, so otherwise
                // they keep their last text.
                if (GLOBAL.WorkoutStat[(int)workoutType].bLevelUp)
                {
                    tBtnUp[1].text = "+" + BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                    tBtnEnergy[1].text = BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);
                }
            }
            else
            {
                tEnergy.text = BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fCurStat);
                tBtnUp[0].text = "+" + BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                tBtnEnergy[0].text = BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);

                if (GLOBAL.WorkoutStat[(int)workoutType].bLevelUp)
                {
                    tBtnUp[1].text = "+" + BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                    tBtnEnergy[1].text = BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);
                }
            }

            if (GLOBAL.WorkoutStat[(int)workoutType].bLevelUp == true)
            {
                tBtnUp[1].text = "+" + BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fPlusStat);
                tBtnEnergy[1].text = BO.util.Utils.formatNumberBI(GLOBAL.WorkoutStat[(int)workoutType].fLevelUpCost);
            }
        }
    }
}
