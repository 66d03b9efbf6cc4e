/*
 * Drives one skill button through three phases kept in GLOBAL.skills[type]: idle, active for
 * SKILL_ACTIVE_TIME seconds, then cooling down for fSkillCoolTime[type] seconds. InvokeSkill
 * starts the active phase and the StartActiveTime coroutine. That coroutine ticks fCooltime down
 * once a second, switches to cooldown at zero, and resets the skill when the cooldown ends.
 * SetState shows the lock and, on its first call only, resumes a running timer. GetBuff returns
 * the level's value only during the active phase.
 */
using System.Collections;
using BO.util;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Skill
{
    //스킬 버튼 기본 (명상, 프로틴은 이 클래스 그대로 사용)
    public class BaseSkill : MonoBehaviour
    {
        public DEFINE.SKILL type;
        public bool bUnlock;
        public bool bFirst;

        public Image imgGuage;
        public Text tTime;
        public GameObject gBgTimer;
        public GameObject gLock;
        public GameObject gCooltime;

        //효과 시간 동안 버프, 그 뒤 쿨타임
        public virtual void InvokeSkill()
        {
            // Needs an unlocked, idle skill, so a tap during the effect or the cooldown does
            // nothing.
            if (bUnlock && !GLOBAL.skills[(int)type].bActive && !GLOBAL.skills[(int)type].bCooldown)
            {
                GLOBAL.skills[(int)type].bActive = true;
                GLOBAL.skills[(int)type].fCooltime = DEFINE.SKILL_ACTIVE_TIME;
                imgGuage.fillAmount = 1f;
                tTime.enabled = true;
                gBgTimer.SetActive(true);
                StartCoroutine("StartActiveTime");
                SoundMgr.Inst.PlaySFX(type == DEFINE.SKILL.MEDITATION ? SOUND.ACTIVE_SKILL1 : SOUND.ACTIVE_SKILL2);
            }
        }

        //효과 중인 스킬의 버프 (%)
        public static int GetBuff(DEFINE.SKILL type)
        {
            BaseSkillStat stat = GLOBAL.skills[(int)type];
            // iSkillVal is indexed by level minus 1, so level 1 reads entry 0; a skill that is
            // inactive or cooling down gives 0.
            return stat.bActive && !stat.bCooldown ? DEFINE.iSkillVal[(int)type][stat.iLevel - 1] : 0;
        }

        /// <summary>
        /// Each run waits one second, updates the timer, then starts itself again by name, so it
        /// ticks once a second until ResetSkill stops it. E.g. with an active time of 3 the timer
        /// goes 2, 1, 0; at 0 bCooldown turns on and fCooltime becomes the cooldown length.
        /// </summary>
        private IEnumerator StartActiveTime()
        {
            yield return new WaitForSeconds(1f);
            BaseSkillStat stat = GLOBAL.skills[(int)type];
            stat.fCooltime--;
            if (stat.fCooltime <= 0f && stat.bCooldown)
            {
                ResetSkill();
                yield break;
            }
            if (stat.fCooltime <= 0f)
            {
                stat.bCooldown = true;
                // Adding to the value keeps anything below zero and carries it into the cooldown.
                stat.fCooltime += DEFINE.fSkillCoolTime[(int)type];
            }
            tTime.text = Utils.formatTimeMS((int)stat.fCooltime);
            // The gauge shows the remaining fraction of the current phase's full length.
            imgGuage.fillAmount = stat.fCooltime / (stat.bCooldown ? DEFINE.fSkillCoolTime[(int)type] : DEFINE.SKILL_ACTIVE_TIME);
            StartCoroutine("StartActiveTime");
        }

        //잠금/해제 표시
        public virtual void SetState()
        {
            bUnlock = GLOBAL.skills[(int)type].iLevel > 0;
            gLock.SetActive(!bUnlock);
            gCooltime.SetActive(bUnlock);
            if (bUnlock && !GLOBAL.skills[(int)type].bActive)
            {
                imgGuage.fillAmount = 0f;
                tTime.enabled = false;
                gBgTimer.SetActive(false);
            }
            else if (bUnlock && bFirst)
            {
                //재시작: 효과 시간 또는 쿨타임 이어서
                tTime.enabled = true;
                gBgTimer.SetActive(true);
                // bFirst makes only the first SetState after loading resume a skill that is active
                // or cooling down.
                StartCoroutine("StartActiveTime");
            }
            bFirst = false;
        }

        public virtual void CheckTimer()
        {
        }

        public virtual void SetCooldown()
        {
        }

        //쿨타임 초기화 (리차지 스킬)
        public virtual void ResetSkill()
        {
            // Stopping by name ends the chained coroutine, and clearing both flags lets
            // InvokeSkill fire again.
            StopCoroutine("StartActiveTime");
            GLOBAL.skills[(int)type].bActive = false;
            GLOBAL.skills[(int)type].bCooldown = false;
            imgGuage.fillAmount = 0f;
            tTime.enabled = false;
            gBgTimer.SetActive(false);
        }
    }
}
