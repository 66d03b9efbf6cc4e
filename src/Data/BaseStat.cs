/*
 * Holds one levelled stat, the main muscle or a workout. Init starts it at level 1 with zero cost
 * and stats, and LevelMgr treats a workout at level 1 as not yet bought.
 */
namespace Prj.Data
{
    // 근육, 운동기구 능력치
    [System.Serializable]
    public class BaseStat
    {
        public int iLevel;
        public T_BigInteger fLevelUpCost;
        public T_BigInteger fCurStat;
        public T_BigInteger fPlusStat;
        public bool bLevelUp;

        public void Init()
        {
            iLevel = 1;
            fLevelUpCost = 0;
            fCurStat = 0;
            fPlusStat = 0;
            bLevelUp = false;
        }
    }
}
