/*
 * Spends currency on upgrades and job changes. Each level-up first checks the cap and that GLOBAL
 * holds enough, then deducts the cost and raises the level. It then applies the stat's effect to
 * GLOBAL's income, counts and saves the achievement, plays a sound and reports analytics.
 * SelectJob unlocks a job once the main muscle level reaches its need, sets the per-second money,
 * and restarts GameMgr's money loop.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using Prj.Data;
using Prj.Popup;
using Prj.UI;
using UnityEngine;

namespace Prj.Game
{
    //레벨업 관리 (근육, 운동기구, 스킬, 직업)
    public class LevelMgr : MonoBehaviour
    {
        //인스턴스
        public static LevelMgr Inst;

        private void Awake()
        {
            Inst = this;
        }

        //메인 근육 강화 (에너지 소모), 다음 비용은 SldObjectMuscle 에서 계산
        public void LevelUpMainMuscle()
        {
            BaseStat stat = GLOBAL.MainMuscleStat;
            if (stat.iLevel >= DEFINE.MAX_MUSCLE_LEVEL || GLOBAL.fEnergy < stat.fLevelUpCost)
                return;

            GLOBAL.fEnergy -= stat.fLevelUpCost;
            stat.iLevel++;
            // Per-touch energy is replaced by fPlusStat, not increased by it.
            GLOBAL.TouchEnergy = stat.fPlusStat;
            GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.UP_MUSCLE]++;
            DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.UP_MUSCLE);

            SoundMgr.Inst.PlaySFX(SOUND.UPGRADE_MUSCLE);
            Analytics.Inst.onMentalLevelUp(stat.iLevel);
            UiMgr.Inst.SetEnergy();
        }

        //운동기구 구매/강화 (에너지 소모), 다음 비용은 SldObjectWorkout 에서 계산
        public void LevelUpWorkout(DEFINE.WORKOUT _type)
        {
            BaseStat stat = GLOBAL.WorkoutStat[(int)_type];
            if (stat.iLevel >= DEFINE.MAX_LEVEL || GLOBAL.fEnergy < stat.fLevelUpCost)
                return;

            GLOBAL.fEnergy -= stat.fLevelUpCost;
            // Level 1 means the equipment is not owned yet, so the first purchase places it and
            // counts it in iWorkoutCnt; later purchases only upgrade it.
            if (stat.iLevel == 1)
            {
                //첫 구매: 운동기구 배치
                GLOBAL.iWorkoutCnt++;
                BgMgr.Inst.SetWorkout((int)_type, true);
                SoundMgr.Inst.PlaySFX(SOUND.UNLOCK_EQUIP);
            }
            else
            {
                BgMgr.Inst.LvUpWorkout((int)_type);
                SoundMgr.Inst.PlaySFX(SOUND.UPGRADE_EQUIP);
            }
            stat.iLevel++;
            stat.fCurStat += stat.fPlusStat;
            // The gain adds to both the stat's total and the global per-second energy. Buying at
            // level 1 with fPlusStat 3 leaves level 2 and 3 more energy a second.
            GLOBAL.WaitEnergy += stat.fPlusStat;
            GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.UP_WORKOUT]++;
            DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.UP_WORKOUT);

            // Analytics receives the level before this purchase.
            Analytics.Inst.onMuscleLevelUp((int)_type, stat.iLevel - 1);
            UiMgr.Inst.SetEnergy();
        }

        //스킬 강화 (돈 소모)
        public void LevelUpSkill(DEFINE.SKILL _type)
        {
            int iLevel = GLOBAL.skills[(int)_type].iLevel;
            // A skill at level 0 cannot be raised here, and level 10 is the cap. The price is
            // indexed by the current level, so going from level 1 to 2 costs 100 and from 9 to 10
            // costs 20000000.
            if (iLevel < 1 || iLevel >= DEFINE.SKILL_MAX || GLOBAL.fMoney < DEFINE.SkillPrice[iLevel - 1])
                return;

            GLOBAL.fMoney -= DEFINE.SkillPrice[iLevel - 1];
            GLOBAL.skills[(int)_type].iLevel++;
            GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.UP_SKILL]++;
            DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.UP_SKILL);

            SoundMgr.Inst.PlaySFX(SOUND.UPGRADE_SKILL);
            Analytics.Inst.onSkillLevelUp((int)_type, GLOBAL.skills[(int)_type].iLevel);
            UiMgr.Inst.SetMoney();
        }

        //직업 선택 (잠긴 직업은 근육 레벨이 되면 해금)
        public void SelectJob(DEFINE.JOB _job)
        {
            // An unlocked job switches freely. A locked one unlocks only when the muscle level
            // meets its need, for example 10 for boxing; otherwise nothing changes.
            if (GLOBAL.bJobUnlock[(int)_job])
            {
                GLOBAL.MyJob = _job;
                SoundMgr.Inst.PlaySFX(SOUND.BTN);
            }
            else if (DEFINE.iJobNeedPoint[(int)_job] <= GLOBAL.MainMuscleStat.iLevel)
            {
                GLOBAL.bJobUnlock[(int)_job] = true;
                GLOBAL.MyJob = _job;
                SoundMgr.Inst.PlaySFX(SOUND.UNLOCK_JOB);
                PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_JOBUNLOCK);
            }
            else
            {
                return;
            }

            // Per-second money is set, not added, from the chosen job, and the money loop restarts
            // so the new rate counts from a fresh second.
            GLOBAL.WaitMoney = DEFINE.iJobEarnMoney[(int)GLOBAL.MyJob];
            Analytics.Inst.onJobSelect((int)GLOBAL.MyJob);
            GameMgr.Inst.StartGetMoney();
        }
    }
}
