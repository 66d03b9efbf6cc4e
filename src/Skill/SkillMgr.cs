/*
 * Holds the scene's skill components and passes refresh and reset requests to each of them. Start
 * publishes the instance as Inst and sets bFirst on every skill before its first SetState, so each
 * skill can resume a saved countdown. The touch handlers do nothing while a popup is open and
 * otherwise only log.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Popup;
using UnityEngine;

namespace Prj.Skill
{
    public class SkillMgr : MonoBehaviour
    {
        public static SkillMgr Inst;
        /// <summary>
        /// Filled in the inspector; the order matters because ResetSkill skips the last entry.
        /// </summary>
        public BaseSkill[] skills;

        /// <summary>
        /// Inst is assigned here, so any caller of SkillMgr.Inst needs this Start to have run
        /// first.
        /// </summary>
        private void Start()
        {
            Inst = this;
            for (int  i = 0; i < skills.Length; i++)
            {
                skills[i].bFirst = true;
                skills[i].SetState();
            }
        }

        public void SetDisplay()
        {
            for (int i = 0; i < skills.Length; i++)
            {
                skills[i].SetState();
            }
        }

        /// <summary>
        /// Loops to Length - 1, so the last skill in the array is never reset here.
        /// </summary>
        public void ResetSkill()
        {
            for (int i = 0; i < skills.Length - 1; i++)
            {
                skills[i].ResetSkill();
            }
        }

        public void TouchMeditation()
        {
            // Returns early while GLOBAL.bPopupShow is set, which blocks the touch while a popup
            // is open.
            if (GLOBAL.bPopupShow)
            {
                return;
            }

            Debug.Log("TouchMeditation");
        }

        public void TouchProtein()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }
            Debug.Log("TouchProtein");
        }

        public void TouchSteroid()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }
            Debug.Log("TouchSteroid");
        }

        public void TouchRecharge()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }
            Debug.Log("TouchRecharge");
        }
    }
}
