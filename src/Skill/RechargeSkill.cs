/*
 * Runs a skill that is paid for with a rewarded ad. InvokeSkill asks AdmobMgr for a reward only
 * while the skill is unlocked, not active and not cooling down. CompletedAd then starts AdCallback
 * on MEC's Timing scheduler. AdCallback marks the skill active and cooling in GLOBAL.skills, calls
 * SkillMgr.ResetSkill and starts the one-second StartCoolTime loop. Because the countdown lives in
 * GLOBAL.skills, indexed by type, SetState can resume it when the slide is rebuilt.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using BO.util;
using MEC;
using Platform;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Skill
{
    public class RechargeSkill : BaseSkill
    {
        public RechargeSkill()
        {
        }

        /// <summary>
        /// Shows the ad and nothing else; the skill's state changes only when CompletedAd is called
        /// after the reward.
        /// </summary>
        public override void InvokeSkill()
        {
            Debug.Log("InvokeSkill");
            if (bUnlock && !GLOBAL.skills[(int)type].bActive && !GLOBAL.skills[(int)type].bCooldown)
            {
                AdmobMgr.Inst.showReward(null, DEFINE.AD.AD_SKILL);
            }
        }

        /// <summary>
        /// Waits half a second on the Timing scheduler before applying the reward. The countdown
        /// itself runs as a Unity coroutine on this component.
        /// </summary>
        private IEnumerator<float> AdCallback()
        {
            yield return Timing.WaitForSeconds(0.5f);
            SoundMgr.Inst.PlaySFX(SOUND.RECHARGE_SKILL);
            GLOBAL.skills[(int)type].bActive = true;
            // The countdown restarts from the full cooldown for this skill type, so the gauge
            // starts at 1 and falls toward 0.
            GLOBAL.skills[(int)type].fCooltime = DEFINE.fSkillCoolTime[(int)type];
            GLOBAL.skills[(int)type].bCooldown = true;
            imgGuage.fillAmount = 1f;
            tTime.enabled = true;
            gBgTimer.SetActive(true);
            // SkillMgr.ResetSkill calls ResetSkill on every entry of its array except the last
            // one.
            SkillMgr.Inst.ResetSkill();
            // Started by name so that StopCoroutine("StartCoolTime") in SetState can stop it.
            StartCoroutine("StartCoolTime");
        }

        public void CompletedAd()
        {
            Timing.RunCoroutine(AdCallback());
        }

        public void CancelAd()
        {
        }

        /// <summary>
        /// Each run waits one second and takes one from the remaining time. The gauge is set to
        /// remaining divided by full; for example, with a 60 s cooldown the first tick leaves 59,
        /// so the fill is 59/60 ≈ 0.98. The routine then either clears the flags or starts a fresh
        /// copy of itself by name.
        /// </summary>
        private IEnumerator StartCoolTime()
        {
            yield return new WaitForSeconds(1f);
            GLOBAL.skills[(int)type].fCooltime--;
            tTime.text = Utils.formatTimeMS((int)GLOBAL.skills[(int)type].fCooltime);
            imgGuage.fillAmount = GLOBAL.skills[(int)type].fCooltime / DEFINE.fSkillCoolTime[(int)type];
            // At zero or below, both flags are cleared, so InvokeSkill's guard lets the ad be
            // shown again.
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

        /// <summary>
        /// The first call after SkillMgr sets bFirst restarts the countdown if the skill was saved
        /// as active. Later calls leave an active, cooling skill untouched and reset the display of
        /// an idle one.
        /// </summary>
        public override void SetState()
        {
            if (GLOBAL.skills[0].iLevel == 0)
            {
                gLock.SetActive(true);
                gCooltime.SetActive(false);
                bUnlock = false;
                GLOBAL.skills[(int)type].bActive = false;
            }
            else if (bFirst)
            {
                bFirst = false;
                if (GLOBAL.skills[(int)type].bActive)
                {
                    gLock.SetActive(false);
                    gCooltime.SetActive(true);
                    // Stopping before starting keeps two countdown chains from running and taking
                    // two seconds per second.
                    StopCoroutine("StartCoolTime");
                    StartCoroutine("StartCoolTime");
                }
                else
                {
                    gLock.SetActive(false);
                    gCooltime.SetActive(true);
                    imgGuage.fillAmount = 0f;
                    tTime.enabled = false;
                    gBgTimer.SetActive(false);
                    bUnlock = true;
                    GLOBAL.skills[(int)type].bActive = false;
                }
            }
            else if (GLOBAL.skills[(int)type].bActive)
            {
                if (GLOBAL.skills[(int)type].bCooldown)
                    return;
            }
            else
            {
                gLock.SetActive(false);
                gCooltime.SetActive(true);
                tTime.enabled = false;
                imgGuage.fillAmount = 0f;
                gBgTimer.SetActive(false);
                bUnlock = true;
                GLOBAL.skills[(int)type].bActive = false;
            }
        }

        public override void CheckTimer()
        {
            Debug.Log("CheckTimer");
            base.CheckTimer();
        }

        public override void SetCooldown()
        {
            Debug.Log("SetCooldown");
            base.SetCooldown();
        }
    }
}
