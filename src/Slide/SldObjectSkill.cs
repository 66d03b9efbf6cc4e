/*
 * Shows and upgrades one skill entry chosen by skillType, reading its level from GLOBAL.skills and
 * its prices from DEFINE.SkillPrice. A touch levels the skill, reruns SetUpgrade to pick which of
 * the four buttons is visible, then saves the skill and money. SetData fills only the labels that
 * belong to the visible button.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using BO.util;
using Prj.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
	public class SldObjectSkill : SldObject
	{
		public DEFINE.SKILL skillType;

		public GameObject[] gBtns;

		public override void TouchUpgrade()
		{
			Debug.Log("TouchUpgrade : " + skillType);
			LevelMgr.Inst.LevelUpSkill(skillType);
			SetNeedAmount();
			SetUpgrade();
			DataMgr.Inst.SaveSkill((int)skillType);
			DataMgr.Inst.SaveMoney();
		}

		private void SetNeedAmount()
		{
		}

		public override void SetUpgrade()
		{
			// All four buttons are hidden first so that exactly one is shown: 0 can't afford, 1
			// can afford, 2 locked, 3 maxed.
			gBtns[0].SetActive(false);
			gBtns[1].SetActive(false);
			gBtns[2].SetActive(false);
			gBtns[3].SetActive(false);
			if (GLOBAL.skills[(int)skillType].iLevel < 1)
			{
				if (GLOBAL.MainMuscleStat.iLevel >= DEFINE.iSkillUnlockLevel[(int)skillType])
				{
					// Unlocking happens here, during display. Once the main muscle reaches the
					// unlock level, a level below 1 becomes 1, and price slot 0 decides between
					// buttons 0 and 1.
					GLOBAL.skills[(int)skillType].iLevel = 1;
					if (GLOBAL.fMoney >= DEFINE.SkillPrice[GLOBAL.skills[(int)skillType].iLevel - 1])
					{
						gBtns[1].SetActive(true);
					}
					else
					{
						gBtns[0].SetActive(true);
					}
				}
				else
				{
					gBtns[2].SetActive(true);
				}
			}
			else if (GLOBAL.skills[(int)skillType].iLevel >= DEFINE.SKILL_MAX)
			{
				gBtns[3].SetActive(true);
			}
			else if (GLOBAL.fMoney >= DEFINE.SkillPrice[GLOBAL.skills[(int)skillType].iLevel - 1])
			{
				gBtns[1].SetActive(true);
			}
			else
			{
				gBtns[0].SetActive(true);
			}
			SetData();
		}

		public override void SetData()
		{
			int iLevel = GLOBAL.skills[(int)skillType].iLevel;
			// Negative levels display as 0. The value label is skipped at level 0 because
			// iSkillVal is indexed by level minus 1.
			if (iLevel < 1)
			{
				iLevel = 0;
			}
			tLv.text = "lv. " + iLevel;
			if (GLOBAL.skills[(int)skillType].iLevel != 0)
			{
				tEnergy.text = DEFINE.iSkillVal[(int)skillType][iLevel - 1].ToString();
			}
			// At max level the price labels are left with their last text.
			if (GLOBAL.skills[(int)skillType].iLevel >= DEFINE.SKILL_MAX)
			{
				return;
			}
			if (GLOBAL.skills[(int)skillType].iLevel != 0)
			{
				if (gBtns[0].activeSelf)
				{
					tBtnUp[0].text = Utils.formatNumberBI(DEFINE.SkillPrice[iLevel - 1]);
				}
				if (gBtns[1].activeSelf)
				{
					tBtnUp[1].text = Utils.formatNumberBI(DEFINE.SkillPrice[iLevel - 1]);
				}
			}
			if (GLOBAL.MainMuscleStat.iLevel < DEFINE.iSkillUnlockLevel[(int)skillType] && gBtns[2].activeSelf)
			{
				Debug.Log("(int) skillType : " + (int)skillType);
				Debug.Log("DEFINE.iSkillUnlockLevel[(int) skillType] : " + DEFINE.iSkillUnlockLevel[(int)skillType]);
				tBtnUp[2].text = "lv. " + DEFINE.iSkillUnlockLevel[(int)skillType];
			}
		}
	}
}
