/*
 * Shows the main muscle slot and the skill slots, along with the upgrade badge for flag 0.
 * SetDisplay clears the flag and refreshes the muscle slot. It then has SkillMgr run SetState on
 * every skill and refreshes only the skill slots that are active and enabled. If anything raised
 * the flag, the badge is shown and tutorial step 2 may start.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using Prj.UI;
using Prj.Game;
using Prj.Tuto;
using Prj.Skill;

namespace Prj.Slide
{
    public class MuscleSld : BaseSlide
    {
        public SldObjectMuscle slot;
        public SldObjectSkill[] skillSlot;
        public ScrollRect sr;

        public MuscleSld()
        {
        }

        public override void OnShowSlide(bool callback, int iType = 0)
        {
            base.OnShowSlide(callback, iType);
            SetDisplay();
            sr.verticalScrollbar.value = 1.0f;
            Canvas.ForceUpdateCanvases();
        }

        public override void EndShowSlide()
        {
            base.EndShowSlide();
        }

        public override void OnHideSlide(bool callback)
        {
            base.OnHideSlide(callback);
        }              

        public override void OnHideSlideNow(bool callback)
        {
            base.OnHideSlideNow(callback);
        }

        public override void OnReload()
        {
            base.OnReload();
            SetDisplay();
        }

        public override void SetDisplay()
        {
            Debug.Log("MentalSld SetDisplay 0");
            // Cleared before the refreshes so that only the current state of the slots decides the
            // badge.
            GLOBAL.bUpgrade[0] = false;
            slot.SetUpgrade();
            // Runs SetState on every skill before the skill slots are redrawn, so a skill that
            // unlocks here is already unlocked when its slot refreshes.
            SkillMgr.Inst.SetDisplay();
            for (int i = 0; i < skillSlot.Length; i++)
            {
                // Inactive skill slots are skipped, so they cannot raise flag 0.
                if (skillSlot[i].isActiveAndEnabled)
                {
                    skillSlot[i].SetUpgrade();
                }
            }

            if (GLOBAL.bUpgrade[0])
            {
                gUpIcon.SetActive(true);
                gUpIconSelected.SetActive(true);
                if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[2] && !GLOBAL.bTuto)
                {
                    TutoMgr.Inst.SetTuto();
                }
            }
            else
            {
                gUpIcon.SetActive(false);
                gUpIconSelected.SetActive(false);
            }
        }

        public void TouchLevelUp()
        {
            Debug.Log("TouchLevelUp");
            SetDisplay();
        }
    }
}
