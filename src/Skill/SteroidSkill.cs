/*
 * Runs an instant energy-boost skill. InvokeSkill adds a level-scaled multiple of
 * GLOBAL.TouchEnergy to GLOBAL.fEnergy and starts a cooldown that ticks once per second in
 * StartCoolTime. It also counts the use for achievements and plays an effect and a sound. SetState
 * unlocks the skill automatically once the main muscle level reaches its threshold. On the first
 * refresh, SetState resumes a saved cooldown. ResetSkill, which SkillMgr calls, cancels an active
 * cooldown at once.
 */
using System.Collections;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.Manager;
using BO.util;
using Prj.Popup;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Skill
{
    public class SteroidSkill : BaseSkill
    {
        /// <summary>
        /// An effect object that is switched on and whose Animator clip "Ani_Food" is replayed from
        /// the start on every use.
        /// </summary>
        public GameObject gEff;

        public SteroidSkill()
        {
        }

        public override void InvokeSkill()
        {
            // A use is allowed only when the skill is unlocked, not active and not cooling down,
            // so repeated taps during a cooldown do nothing.
            if (bUnlock && !GLOBAL.skills[(int)type].bActive && !GLOBAL.skills[(int)type].bCooldown)
            {
                GLOBAL.skills[(int)type].bActive = true;
                // Levels start at 1, so the value table is read at iLevel - 1. For example, level
                // 1 with TouchEnergy 10 and a table value of 5 adds 50 energy.
                GLOBAL.fEnergy += GLOBAL.TouchEnergy * DEFINE.iSkillVal[(int)type][GLOBAL.skills[(int)type].iLevel - 1];
                GLOBAL.skills[(int)type].fCooltime = DEFINE.fSkillCoolTime[(int)type];
                GLOBAL.skills[(int)type].bCooldown = true;
                imgGuage.fillAmount = 1f;
                tTime.enabled = true;
                gBgTimer.SetActive(true);
                StartCoroutine("StartCoolTime");
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.USE_STEROID]++;
                // The counter is raised before saving so the saved value includes this use.
                DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.USE_STEROID);
                gEff.SetActive(true);
                gEff.GetComponent<Animator>().Play("Ani_Food", -1, 0);
                SoundMgr.Inst.PlaySFX(SOUND.ACTIVE_SKILL3);
            }
        }

        /// <summary>
        /// Does nothing unless the skill is active. Otherwise it stops the countdown chain, empties
        /// the gauge, hides the timer and clears both flags, so the skill can be used again at
        /// once.
        /// </summary>
        public override void ResetSkill()
        {
            if (GLOBAL.skills[(int)type].bActive)
            {
                StopCoroutine("StartCoolTime");
                imgGuage.fillAmount = 0f;
                gLock.SetActive(false);
                gCooltime.SetActive(true);
                tTime.enabled = false;
                gBgTimer.SetActive(false);
                bUnlock = true;
                GLOBAL.skills[(int)type].bActive = false;
                GLOBAL.skills[(int)type].bCooldown = false;
            }
        }

        public override void SetState()
        {
            if (GLOBAL.skills[(int)type].iLevel == 0)
            {
                // Reaching the unlock level sets the skill's level to 1, which moves later calls
                // into the unlocked branches. For that reason the unlock popup is shown only once.
                if (GLOBAL.MainMuscleStat.iLevel >= DEFINE.iSkillUnlockLevel[(int)type])
                {
                    GLOBAL.skills[(int)type].iLevel = 1;
                    imgGuage.fillAmount = 0f;
                    gLock.SetActive(false);
                    gCooltime.SetActive(true);
                    tTime.enabled = false;
                    gBgTimer.SetActive(false);
                    bUnlock = true;
                    GLOBAL.skills[(int)type].bActive = false;
                    PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_SKILLUNLOCK, false);
                }
                else
                {
                    gLock.SetActive(true);
                    gCooltime.SetActive(false);
                    bUnlock = false;
                    GLOBAL.skills[(int)type].bActive = false;
                }
            }
            else if (bFirst)
            {
                // Unlock is set on every path where the level is above zero.
                bUnlock = true;
                bFirst = false;
                if (GLOBAL.skills[(int)type].bActive)
                {
                    gLock.SetActive(false);
                    gCooltime.SetActive(true);
                    // The countdown is resumed only if a cooldown was saved; stopping first keeps
                    // a single chain running.
                    if (GLOBAL.skills[(int)type].bCooldown)
                    {
                        StopCoroutine("StartCoolTime");
                        StartCoroutine("StartCoolTime");
                    }
                }
                else
                {
                    gLock.SetActive(false);
                    gCooltime.SetActive(true);
                    tTime.enabled = false;
                    gBgTimer.SetActive(false);
                    bUnlock = true;
                    GLOBAL.skills[(int)type].bActive = false;
                }
            }
            else
            {
                bUnlock = true;
                if (GLOBAL.skills[(int)type].bActive)
                {
                    if (GLOBAL.skills[(int)type].bCooldown)
                        return;
                }
                else
                {
                    gLock.SetActive(false);
                    gCooltime.SetActive(true);
                    tTime.enabled = false;
                    gBgTimer.SetActive(false);
                    bUnlock = true;
                    GLOBAL.skills[(int)type].bActive = false;
                }
            }
        }

        /// <summary>
        /// Works the same way as the recharge countdown: one second per step, fill equals remaining
        /// over full, and it restarts itself by name until the time reaches zero or below.
        /// </summary>
        private IEnumerator StartCoolTime()
        {
            yield return new WaitForSeconds(1f);
            GLOBAL.skills[(int)type].fCooltime--;
            tTime.text = Utils.formatTimeMS((int)GLOBAL.skills[(int)type].fCooltime);
            imgGuage.fillAmount = GLOBAL.skills[(int)type].fCooltime / DEFINE.fSkillCoolTime[(int)type];
            if (GLOBAL.skills[(int)type].fCooltime <= 0.0)
            {
                GLOBAL.skills[(int)type].bCooldown = false;
                GLOBAL.skills[(int)type].bActive = false;
                imgGuage.fillAmount = 0f;
            }
            else
            {
                StartCoroutine("StartCoolTime");
            }
        }

        public override void CheckTimer()
        {
            // Only logs; base.CheckTimer is not called from this override.
            Debug.Log("CheckTimer");
        }

        public override void SetCooldown()
        {
            Debug.Log("SetCooldown");
        }
    }
}
