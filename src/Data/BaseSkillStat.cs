/*
 * Holds one skill's saved state. Init returns it to level 0, inactive and off cooldown, and
 * LevelMgr.LevelUpSkill refuses any skill below level 1.
 */
namespace Prj.Data
{
    // 스킬 상태
    [System.Serializable]
    public class BaseSkillStat
    {
        public int iLevel;
        public bool bActive;
        public bool bCooldown;
        public float fCooltime;

        public void Init()
        {
            iLevel = 0;
            bActive = false;
            bCooldown = false;
            fCooltime = 0f;
        }
    }
}
