/*
 * Checks the main screen's numbers for a player past the tutorial: taps, once-a-second income,
 * skill effects and cooldowns, and buying or choosing muscle, skill, workout, job, home, skin and
 * shop items. Each test sets GLOBAL values, drives the screen through Session.Do commands, and
 * compares GLOBAL and the printed show and SFX lines. AfterTick lines a test up just after an
 * income payment, so a following wait of 1.5 s sees exactly one more. Some tests end with a
 * Restart to check what was saved.
 */
using ELNOVO.Global;
using UnityEngine.Purchasing;
using Xunit;

namespace MuscleKing.Tests
{
    public class MainScreenTests
    {
        // Waits frame by frame until the once-a-second incomes have just paid (needs WaitEnergy > 0).
        static void AfterTick(Session s)
        {
            T_BigInteger e = GLOBAL.fEnergy;
            // Runs at most 90 frames of 0.01 s, about 0.9 s. With no energy income it runs all 90
            // and returns without lining up.
            for (int i = 0; i < 90 && GLOBAL.fEnergy == e; i++)
            {
                s.Do("wait 0.01");
            }
        }

        static void Is(T_BigInteger expected, T_BigInteger actual)
        {
            // Compares the two values through T_BigInteger's ToString text.
            Assert.Equal(expected.ToString(), actual.ToString());
        }

        [Fact]
        public void TapAddsTouchPowerToEnergyAndCounter()
        {
            using (Session s = Session.PastTutorial())
            {
                // Three taps at 400 each make 1200, shown as 1.20K.
                GLOBAL.TouchEnergy = 400;
                string printed = s.Do("tap", "tap", "tap", "show UiMgr");
                Is(1200, GLOBAL.fEnergy);
                Assert.Contains("tEnergy \"1.20K\"", printed);
                Assert.Contains("SFX Touch", printed);
            }
        }

        [Fact]
        public void IncomesPayEachSecondMoreWithBetterHome()
        {
            using (Session s = Session.PastTutorial())
            {
                // Home 5 is owned but not chosen, so a second first pays the base 10 and 20.
                // Choosing it with its upgrade button doubles both to 20 and 40.
                GLOBAL.WaitEnergy = 10;
                GLOBAL.WaitMoney = 20;
                GLOBAL.bHomeUnlock[5] = true;
                AfterTick(s);
                T_BigInteger e = GLOBAL.fEnergy;
                T_BigInteger m = GLOBAL.fMoney;
                string printed = s.Do("wait 1.5", "show UiMgr");
                Is(e + 10, GLOBAL.fEnergy);
                Is(m + 20, GLOBAL.fMoney);
                Assert.Contains("tEnergy \"" + GLOBAL.fEnergy + "\"", printed);
                Assert.Contains("tMoney \"" + GLOBAL.fMoney + "\"", printed);

                s.Do("click SlideMgr TouchHome", "click Home5 TouchUpgrade");
                e = GLOBAL.fEnergy;
                m = GLOBAL.fMoney;
                s.Do("wait 1.5");
                Is(e + 20, GLOBAL.fEnergy);
                Is(m + 40, GLOBAL.fMoney);
            }
        }

        [Fact]
        public void MuscleLevelUpPaysEnergyAndRaisesTouchPower()
        {
            using (Session s = Session.PastTutorial())
            {
                // The level-1 upgrade costs 15 (100 - 85), raises TouchEnergy to 2 and shows the
                // next cost of 36. A tap then adds 2.
                GLOBAL.fEnergy = 100;
                s.Do("click SlideMgr TouchMuscle");
                string printed = s.Do("click Muscle TouchUpgrade", "show Muscle");
                Is(85, GLOBAL.fEnergy);
                Assert.Equal(2, GLOBAL.MainMuscleStat.iLevel);
                Is(2, GLOBAL.TouchEnergy);
                Assert.Contains("SFX UPGRADE_MUSCLE", printed);
                Assert.Contains("tLv \"lv. 2\"", printed);
                Assert.Contains("tBtnUp0 \"36\"", printed);
                s.Do("tap");
                Is(87, GLOBAL.fEnergy);
            }
        }

        [Fact]
        public void SkillUnlocksByMuscleLevelAndLevelsUpForMoney()
        {
            using (Session s = Session.PastTutorial())
            {
                // Muscle level 10 makes skill 1 available at level 1. Its upgrade takes 100 of the
                // 150 money, and the next cost shows 500.
                GLOBAL.MainMuscleStat.iLevel = 10;
                GLOBAL.fMoney = 150;
                string printed = s.Do("click SlideMgr TouchMuscle", "show Skill1");
                Assert.Contains("tLv \"lv. 1\"", printed);
                Assert.Contains("gBtns1", printed);
                printed = s.Do("click Skill1 TouchUpgrade", "show Skill1", "show UiMgr");
                Assert.Equal(2, GLOBAL.skills[1].iLevel);
                Is(50, GLOBAL.fMoney);
                Assert.Contains("SFX UPGRADE_SKILL", printed);
                Assert.Contains("tLv \"lv. 2\"", printed);
                Assert.Contains("tBtnUp0 \"500\"", printed);
                Assert.Contains("tMoney \"50\"", printed);
            }
        }

        [Fact]
        public void SteroidGivesEnergyByItsTableThenCoolsDown()
        {
            using (Session s = Session.PastTutorial())
            {
                // With muscle level 15, steroid at level 3 gives 1000 energy, which comes from its
                // level rather than from TouchEnergy 5. It then starts a 300 s cooldown.
                GLOBAL.MainMuscleStat.iLevel = 15;
                GLOBAL.skills[2].iLevel = 3;
                GLOBAL.TouchEnergy = 5;
                string printed = s.Do("wait 1", "click Skill_Steroid InvokeSkill");
                Is(1000, GLOBAL.fEnergy);
                Assert.True(GLOBAL.skills[2].bCooldown);
                Assert.Equal(300f, GLOBAL.skills[2].fCooltime);
                Is(1, GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.USE_STEROID]);
                Assert.Contains("SFX ACTIVE_SKILL3", printed);

                // Pressed again 2.5 s later it pays nothing, and 298 s remain, shown as 04:58. The
                // cooldown is still on after a restart, and no popup opens.
                printed = s.Do("wait 2.5", "click Skill_Steroid InvokeSkill", "show Skill_Steroid");
                Is(1000, GLOBAL.fEnergy);
                Assert.Equal(298f, GLOBAL.skills[2].fCooltime);
                Assert.Contains("tTime \"04:58\"", printed);

                s.Restart().Do("wait 1");
                Assert.Equal(3, GLOBAL.skills[2].iLevel);
                Assert.True(GLOBAL.skills[2].bCooldown);
                Assert.False(GLOBAL.bPopupShow);
            }
        }

        [Fact]
        public void MeditationAndProteinRaiseIncomeAndTapsForTheirTimeThenCoolDown()
        {
            using (Session s = Session.PastTutorial())
            {
                // With income 10 and taps of 10, meditation lifts one second's income to 11 and
                // protein lifts a tap to 11. A second protein press during its run plays no skill
                // sound.
                GLOBAL.MainMuscleStat.iLevel = 10;
                GLOBAL.skills[0].iLevel = 1;
                GLOBAL.skills[1].iLevel = 1;
                GLOBAL.TouchEnergy = 10;
                GLOBAL.WaitEnergy = 10;
                s.Do("wait 1.5");
                T_BigInteger e = GLOBAL.fEnergy;
                Assert.Contains("SFX ACTIVE_SKILL1", s.Do("click Skill_Meditation InvokeSkill", "wait 1"));
                Is(e + 11, GLOBAL.fEnergy);
                e = GLOBAL.fEnergy;
                Assert.Contains("SFX ACTIVE_SKILL2", s.Do("click Skill_Protein InvokeSkill", "tap"));
                Is(e + 11, GLOBAL.fEnergy);
                Assert.DoesNotContain("ACTIVE_SKILL", s.Do("click Skill_Protein InvokeSkill"));

                // After 40 s both boosts have ended: one second plus a tap adds 10 + 10 = 20.
                // Meditation's timer reads 00:49 with gBgTimer shown.
                string printed = s.Do("wait 40", "show Skill_Meditation");
                e = GLOBAL.fEnergy;
                s.Do("wait 1", "tap");
                Is(e + 20, GLOBAL.fEnergy);
                Assert.Contains("tTime \"00:49\"", printed);
                Assert.Contains("gBgTimer", printed);

                s.Restart().Do("wait 1");
                Assert.True(GLOBAL.skills[0].bActive && GLOBAL.skills[0].bCooldown);
            }
        }

        [Fact]
        public void RechargeSkillPlaysRewardedAdThenActivatesAndReadiesOtherSkills()
        {
            using (Session s = Session.PastTutorial())
            {
                // Skill 2 is set mid-cooldown with 100 s left. Recharge plays a rewarded ad,
                // counts one PLAY_ADS, clears skill 2's cooldown and starts skill 3 with a 600 s
                // timer.
                GLOBAL.MainMuscleStat.iLevel = 20;
                GLOBAL.skills[0].iLevel = 1;
                GLOBAL.skills[2].iLevel = 1;
                GLOBAL.skills[3].iLevel = 1;
                GLOBAL.skills[2].bActive = true;
                GLOBAL.skills[2].bCooldown = true;
                GLOBAL.skills[2].fCooltime = 100f;
                string printed = s.Do("wait 1", "click Skill_Recharge InvokeSkill", "wait 0.6");
                Assert.Contains("A reward ad is started", printed);
                Assert.Contains("An reward ad is rewarded", printed);
                Assert.Contains("SFX RECHARGE_SKILL", printed);
                Assert.True(GLOBAL.skills[3].bActive);
                Assert.True(GLOBAL.skills[3].bCooldown);
                Assert.Equal(600f, GLOBAL.skills[3].fCooltime);
                Is(1, GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.PLAY_ADS]);
                Assert.False(GLOBAL.skills[2].bCooldown);
            }
        }

        [Fact]
        public void WorkoutPurchasePlacesEquipmentAndLevelUpRaisesEnergyPerSecond()
        {
            using (Session s = Session.PastTutorial())
            {
                // The first purchase costs 30 (100 - 70), places Equipment0 and sets income to 3,
                // so one tick gives 73. The next upgrade costs 34, leaving 39, and takes
                // WorkoutStat[0] from level 2 to 3 and income to 4, shown as lv. 2.
                GLOBAL.fEnergy = 100;
                s.Do("click SlideMgr TouchWorkout");
                string printed = s.Do("click Workout0 TouchUpgrade", "show BgMgr");
                Is(70, GLOBAL.fEnergy);
                Assert.Equal(1, GLOBAL.iWorkoutCnt);
                Is(3, GLOBAL.WaitEnergy);
                Assert.Contains("SFX UNLOCK_EQUIP", printed);
                Assert.Contains("Equipment0", printed);
                AfterTick(s);
                Is(73, GLOBAL.fEnergy);

                printed = s.Do("click Workout0 TouchUpgrade", "show Workout0");
                Is(73 - 34, GLOBAL.fEnergy);
                Assert.Equal(3, GLOBAL.WorkoutStat[0].iLevel);
                Is(4, GLOBAL.WaitEnergy);
                Assert.Contains("SFX UPGRADE_EQUIP", printed);
                Assert.Contains("tLv \"lv. 2\"", printed);
            }
        }

        [Fact]
        public void JobUnlockShowsItsPopupAndSelectionSetsMoneyPerSecond()
        {
            using (Session s = Session.PastTutorial())
            {
                // Muscle level 5 lets job 1 unlock: choosing it sets WaitMoney to 20 and opens
                // PopupJobunlock naming Golfer. Going back to the unlocked job 0 sets 5 again,
                // with no POPUP_OPEN sound.
                GLOBAL.MainMuscleStat.iLevel = 5;
                GLOBAL.bJobUnlock[0] = true;
                GLOBAL.MyJob = DEFINE.JOB.JOB_MESS;
                GLOBAL.WaitMoney = 5;
                s.Do("click SlideMgr TouchJob");
                string printed = s.Do("click Job1 TouchUpgrade", "wait 0.5", "show PopupJobunlock");
                Assert.Equal(DEFINE.JOB.JOB_GOLF, GLOBAL.MyJob);
                Assert.True(GLOBAL.bJobUnlock[1]);
                Is(20, GLOBAL.WaitMoney);
                Assert.Contains("SFX UNLOCK_JOB", printed);
                Assert.Contains("tJobName \"Golfer\"", printed);

                printed = s.Do("click PopupJobunlock TouchClose", "click Job0 TouchUpgrade");
                Assert.Equal(DEFINE.JOB.JOB_MESS, GLOBAL.MyJob);
                Is(5, GLOBAL.WaitMoney);
                Assert.DoesNotContain("POPUP_OPEN", printed);
            }
        }

        [Fact]
        public void HomePurchasePaysMoneyAndBuffsIncomeSelectingOwnedIsFree()
        {
            using (Session s = Session.PastTutorial())
            {
                // Home 1 costs 1000 (1500 - 500). With WaitMoney 100, money is 610 after 1.5 s, so
                // one second paid 110, 10% over the base. Choosing the owned home 0 costs nothing.
                GLOBAL.fMoney = 1500;
                GLOBAL.WaitMoney = 100;
                s.Do("click SlideMgr TouchHome");
                string printed = s.Do("click Home1 TouchUpgrade");
                Is(500, GLOBAL.fMoney);
                Assert.True(GLOBAL.bHomeUnlock[1]);
                Assert.Equal(1, GLOBAL.iSelectBG);
                Is(1, GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.BUY_HOME]);
                Assert.Contains("SFX GET_SKIN", printed);
                s.Do("wait 1.5");
                Is(610, GLOBAL.fMoney);

                s.Do("click Home0 TouchUpgrade");
                Is(610, GLOBAL.fMoney);
                Assert.Equal(0, GLOBAL.iSelectBG);
            }
        }

        [Fact]
        public void SkinPurchasePaysJewelsWearingIsSaved()
        {
            using (Session s = Session.PastTutorial())
            {
                // Cloth 3 costs 100 jewels and is bought without being worn (-1). Pressing it
                // again wears it for free, and both states are saved.
                GLOBAL.iJewel = 120;
                s.Do("click SlideMgr TouchSkin", "click SkinSld TouchSelect 1");
                string printed = s.Do("click Cloth3 TouchUpgrade", "show UiMgr");
                Assert.Equal(20, GLOBAL.iJewel);
                Assert.True(GLOBAL.bClothSkinUnlock[3]);
                Assert.Equal(-1, GLOBAL.iSelectSkin[1]);
                Assert.Contains("SFX GET_SKIN", printed);
                Assert.Contains("tJewel \"20\"", printed);

                printed = s.Do("click Cloth3 TouchUpgrade", "show Cloth3");
                Assert.Equal(3, GLOBAL.iSelectSkin[1]);
                Assert.Equal(20, GLOBAL.iJewel);
                Assert.Contains("SFX CHANGE_SKIN", printed);
                Assert.Contains("gBtns3", printed);

                s.Restart().Do("wait 1");
                Assert.Equal(3, GLOBAL.iSelectSkin[1]);
                Assert.True(GLOBAL.bClothSkinUnlock[3]);
                Assert.Equal(20, GLOBAL.iJewel);
            }
        }

        [Fact]
        public void ShopEnergyAndMoneyPacksCostJewels()
        {
            using (Session s = Session.PastTutorial())
            {
                // Two packs at 100 jewels each: the energy pack pays 2 × 60 × 180 = 21600 and the
                // money pack 3 × 60 × 180 = 32400, the same as 180 minutes of income.
                GLOBAL.iJewel = 250;
                GLOBAL.WaitEnergy = 2;
                GLOBAL.WaitMoney = 3;
                AfterTick(s);
                T_BigInteger e = GLOBAL.fEnergy;
                T_BigInteger m = GLOBAL.fMoney;
                string printed = s.Do("click SlideMgr TouchShop", "show Shop0", "click Shop0 TouchUpgrade", "click Shop1 TouchUpgrade", "show UiMgr");
                Assert.Contains("tEnergy \"21.6K\"", printed);
                Assert.Contains("tJewel \"50\"", printed);
                Is(e + 21600, GLOBAL.fEnergy);
                Is(m + 32400, GLOBAL.fMoney);
                Assert.Equal(50, GLOBAL.iJewel);
                Assert.Contains("SFX GET_ENERGY", printed);
                Assert.Contains("SFX GET_CASH", printed);
            }
        }

        [Fact]
        public void JewelPackDeclinedGrantsNothingPaidGrantsAndSaves()
        {
            using (Session s = Session.PastTutorial())
            {
                // With StandInStore.Pays unset the jewel purchase fails and grants nothing. With
                // Pays set, the same press grants 100 jewels, which a restart keeps.
                string printed = s.Do("click SlideMgr TouchShop", "click Shop2 TouchUpgrade");
                Assert.Contains("IAP OnPurchaseFailed", printed);
                Assert.Equal(0, GLOBAL.iJewel);

                StandInStore.Pays = true;
                printed = s.Do("click Shop2 TouchUpgrade", "show UiMgr");
                Assert.Equal(100, GLOBAL.iJewel);
                Assert.Contains("tJewel \"100\"", printed);
                Assert.Contains("SFX GET_JEWEL", printed);

                s.Restart().Do("wait 1");
                Assert.Equal(100, GLOBAL.iJewel);
            }
        }

        // Two lit buttons, money or energy for one: the second press (still lit until the next refresh) is refused.
        [Fact]
        public void TooLittleEnergyOrMoneyRefusesUpgrades()
        {
            using (Session s = Session.PastTutorial())
            {
                // After one tick, energy is 121 against a cost of 500, so the muscle button is
                // disabled. Skill 0's upgrade leaves 50 money, less than skill 1's 100, yet skill
                // 1's button stays lit until the next refresh and pressing it changes nothing.
                GLOBAL.MainMuscleStat.iLevel = 10;
                GLOBAL.MainMuscleStat.fLevelUpCost = 500;
                GLOBAL.fEnergy = 120;
                GLOBAL.fMoney = 150;
                GLOBAL.WaitEnergy = 1;
                AfterTick(s);
                s.Do("click SlideMgr TouchMuscle");
                string muscle = s.Do("show Muscle");
                Assert.Contains("gDisBtn", muscle);
                Assert.DoesNotContain("gBtnAble", muscle);

                s.Do("click Skill0 TouchUpgrade");
                Assert.Contains("gBtns1", s.Do("show Skill1"));
                string printed = s.Do("click Skill1 TouchUpgrade", "show Skill1");
                Is(50, GLOBAL.fMoney);
                Assert.Equal(1, GLOBAL.skills[1].iLevel);
                Assert.DoesNotContain("SFX UPGRADE_SKILL", printed);
                Assert.Contains("gBtns0", printed);

                // Workout 1 costs 100 of the 121 energy, leaving 21 and raising income from 1 to
                // 11. Workout 0 still shows lit, but its press buys nothing.
                s.Do("click SlideMgr TouchWorkout", "click Workout1 TouchUpgrade");
                Assert.Contains("gBtnAble", s.Do("show Workout0"));
                printed = s.Do("click Workout0 TouchUpgrade");
                Is(21, GLOBAL.fEnergy);
                Assert.Equal(1, GLOBAL.WorkoutStat[0].iLevel);
                Is(11, GLOBAL.WaitEnergy);
                Assert.DoesNotContain("SFX UNLOCK_EQUIP", printed);

                // Home 1 costs 1000, so with 50 money it shows no gBtn0.
                s.Do("click SlideMgr TouchHome");
                Assert.DoesNotContain("gBtn0", s.Do("show Home1"));
            }
        }

        [Fact]
        public void TooLittleJewelsOrMuscleLevelLeavesNothingToPress()
        {
            using (Session s = Session.PastTutorial())
            {
                // 90 jewels is below the 100-jewel prices of cloth 3 and the shop packs, so those
                // buttons stay off. Muscle level 4 is below the 5 that unlocks job 1, so job 1
                // shows neither button while job 0 does.
                GLOBAL.iJewel = 90;
                GLOBAL.WaitEnergy = 5;
                GLOBAL.WaitMoney = 5;
                GLOBAL.MainMuscleStat.iLevel = 4;
                s.Do("click SlideMgr TouchSkin", "click SkinSld TouchSelect 1");
                string cloth = s.Do("show Cloth0");
                Assert.Contains("gBtns0", cloth);
                Assert.DoesNotContain("gBtns1", cloth);

                s.Do("click SlideMgr TouchShop");
                Assert.DoesNotContain("gBtnAble", s.Do("show Shop0", "show Shop1"));

                s.Do("click SlideMgr TouchJob");
                string golf = s.Do("show Job1");
                Assert.DoesNotContain("gBtns0", golf);
                Assert.DoesNotContain("gBtns1", golf);
                Assert.Contains("gBtns0", s.Do("show Job0"));
            }
        }
    }
}
