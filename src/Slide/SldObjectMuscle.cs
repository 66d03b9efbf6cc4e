/*
 * Runs the main muscle upgrade entry. A touch raises the level through LevelMgr, recomputes the
 * next cost and stat into GLOBAL.MainMuscleStat, updates the buttons and labels, saves, and may
 * advance the tutorial. The bFirst field and GLOBAL.bMusclecal limit the growth formula to one
 * application per level-up.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using BO.util;
using Prj.Game;
using Prj.Tuto;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
	public class SldObjectMuscle : SldObject
	{
		public GameObject gMaxBtn;

		public GameObject gDisBtn;

		/// <summary>
		/// Stays true until the first SetUpgrade. While it is set, SetNeedAmount acts only at level
		/// 1, so stats from a save are not recomputed.
		/// </summary>
		private bool bFirst = true;

		public override void TouchUpgrade()
		{
			LevelMgr.Inst.LevelUpMainMuscle();
			// Arms the one-shot recalculation in SetNeedAmount. That method clears the flag, so
			// later refreshes do not grow the cost again.
			GLOBAL.bMusclecal = true;
			SetNeedAmount();
			SetUpgrade();
			DataMgr.Inst.SaveMuscles();
			DataMgr.Inst.SaveEnergy();
			DataMgr.Inst.SaveWaitEnergy();
			// Advances the tutorial only while bTuto is set, the tutorial is not completed and
			// process slot 3 is still false.
			if (!GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[3] && GLOBAL.bTuto)
			{
				TutoMgr.Inst.NextTuto();
				TutoMgr.Inst.SetTuto();
			}
		}

		private void SetNeedAmount()
		{
			Debug.Log("GLOBAL.MainMuscleStat.iLevel  : " + GLOBAL.MainMuscleStat.iLevel);
			if (bFirst && GLOBAL.MainMuscleStat.iLevel != 1)
			{
				return;
			}
			// At level 1 the base values are set: cost 15, stat 1 and next stat 2. The button then
			// shows +1 for 15.
			if (GLOBAL.MainMuscleStat.iLevel == 1)
			{
				GLOBAL.MainMuscleStat.fLevelUpCost = 15;
				GLOBAL.MainMuscleStat.fCurStat = 1;
				GLOBAL.TouchEnergy = GLOBAL.MainMuscleStat.fCurStat;
				GLOBAL.MainMuscleStat.fPlusStat = 2;
			}
			else if (GLOBAL.MainMuscleStat.iLevel >= DEFINE.MAX_MUSCLE_LEVEL)
			{
				gMaxBtn.SetActive(true);
			}
			else
			{
				if (!GLOBAL.bMusclecal)
				{
					return;
				}
				GLOBAL.MainMuscleStat.fCurStat = GLOBAL.MainMuscleStat.fPlusStat;
				// The cost is multiplied by 122*level/(level-1) and then divided by 100. With
				// iLevel 2, 15 becomes 15*244/100 = 36.6, and at level 3 the factor is 1.83. Level
				// 1 never reaches this branch, so the divisor is not zero here.
				GLOBAL.MainMuscleStat.fLevelUpCost *= 122 * GLOBAL.MainMuscleStat.iLevel / (GLOBAL.MainMuscleStat.iLevel - 1);
				Debug.Log("GLOBAL.MainMuscleStat.fLevelUpCost = " + GLOBAL.MainMuscleStat.fLevelUpCost);
				GLOBAL.MainMuscleStat.fLevelUpCost /= 100;
				GLOBAL.MainMuscleStat.fPlusStat *= 103 * GLOBAL.MainMuscleStat.iLevel / (GLOBAL.MainMuscleStat.iLevel - 1);
				GLOBAL.MainMuscleStat.fPlusStat /= 100;
				Debug.Log("GLOBAL.MainMuscleStat.iLevel : " + GLOBAL.MainMuscleStat.iLevel);
				Debug.Log("GLOBAL.MainMuscleStat.fCurStat : " + GLOBAL.MainMuscleStat.fCurStat);
				Debug.Log("GLOBAL.MainMuscleStat.fPlusStat : " + GLOBAL.MainMuscleStat.fPlusStat);
				GLOBAL.bMusclecal = false;
			}
		}

		public override void SetUpgrade()
		{
			if (bFirst)
			{
				SetNeedAmount();
				bFirst = false;
			}
			if (GLOBAL.MainMuscleStat.iLevel >= DEFINE.MAX_MUSCLE_LEVEL)
			{
				GLOBAL.MainMuscleStat.bLevelUp = false;
				gBtnAble.SetActive(false);
				gMaxBtn.SetActive(true);
				gDisBtn.SetActive(false);
			}
			else if (GLOBAL.MainMuscleStat.fLevelUpCost <= GLOBAL.fEnergy)
			{
				GLOBAL.MainMuscleStat.bLevelUp = true;
				gBtnAble.SetActive(true);
				gDisBtn.SetActive(false);
				GLOBAL.bUpgrade[0] = true;
			}
			else
			{
				GLOBAL.MainMuscleStat.bLevelUp = false;
				gBtnAble.SetActive(false);
				gDisBtn.SetActive(true);
			}
			SetData();
		}

		public override void SetData()
		{
			tLv.text = "lv. " + GLOBAL.MainMuscleStat.iLevel;
			tEnergy.text = Utils.formatNumberBI(GLOBAL.MainMuscleStat.fCurStat);
			tBtnEnergy[0].text = "+" + Utils.formatNumberBI(GLOBAL.MainMuscleStat.fPlusStat - GLOBAL.MainMuscleStat.fCurStat);
			tBtnUp[0].text = Utils.formatNumberBI(GLOBAL.MainMuscleStat.fLevelUpCost);
			if (GLOBAL.MainMuscleStat.bLevelUp)
			{
				tBtnEnergy[1].text = "+" + Utils.formatNumberBI(GLOBAL.MainMuscleStat.fPlusStat - GLOBAL.MainMuscleStat.fCurStat);
				tBtnUp[1].text = Utils.formatNumberBI(GLOBAL.MainMuscleStat.fLevelUpCost);
			}
		}
	}
}
