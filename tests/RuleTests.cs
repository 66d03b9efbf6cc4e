/*
 * Tests the game's rules through a scripted Session: each test sets GLOBAL fields directly, then
 * sends commands in order ("click object method", "tap", "press", "wait seconds", "show object")
 * and checks the returned printout and the globals. The "wait" steps let frames and the per-second
 * refresh run, so the scene, labels and derived values such as lMiniLeftTime are only current
 * after one. The tests cover T_BigInteger arithmetic, number and time formatting, a
 * save/quit/restart round trip, level-up cost and power formulas, minigame rewards and cooldowns,
 * skill cooldowns, popup queueing, and refused input. Each Session is disposed by its using block.
 */
using System;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Data;
using Xunit;
using Utils = BO.util.Utils;

namespace MuscleKing.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Thirty digits, well past the 19 digits of long.MaxValue, so every operation on it needs
        /// T_BigInteger's own arithmetic.
        /// </summary>
        const string Big = "123456789012345678901234567890";

        /// <summary>
        /// Builds the expected "mm:ss" cooldown label, e.g. 599 gives 599 / 60 = 9 and 599 % 60 =
        /// 59, so "09:59".
        /// </summary>
        static string MmSs(long seconds)
        {
            return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
        }

        [Fact]
        public void BigIntegerStaysExactPastLong()
        {
            T_BigInteger a = T_BigInteger.Parse(Big);
            // Parse and ToString must round-trip both ways, as text and as a value compared with
            // Equal.
            Assert.Equal(Big, a.ToString());
            Assert.Equal(a, T_BigInteger.Parse(a.ToString()));
            // Mixes a T_BigInteger with an int operand; the expected string is the full product,
            // which no built-in integer type can hold.
            Assert.Equal("123456789876543201987654320198641975230", (a * 1000000007).ToString());
            Assert.Equal("123456788148148161864", (a / 1000000007L).ToString());
            Assert.Equal("197434842", (a % 1000000007).ToString());
            Assert.Equal("246913578024691357802469135780", (a + a).ToString());
            Assert.Equal("0", (a - a).ToString());
            // Subtracting past zero keeps the sign rather than wrapping.
            Assert.Equal("-5", ((T_BigInteger)0 - 5).ToString());
            // Division truncates: 7 / 2 gives 3.
            Assert.Equal("3", ((T_BigInteger)7 / 2).ToString());

            // a cost multiplied up past 10^30 and divided back
            T_BigInteger cost = 15;
            // 15 times 10^12 times 10^12 times 10^6 is 15 times 10^30, hence "15" followed by 30
            // zeros; dividing by the same factors must land exactly on 15 again.
            cost *= 1000000000000L;
            cost *= 1000000000000L;
            cost *= 1000000;
            Assert.Equal("15" + new string('0', 30), cost.ToString());
            cost /= 1000000;
            cost /= 1000000000000L;
            cost /= 1000000000000L;
            Assert.Equal((T_BigInteger)15, cost);
            // Once the value is small again, the explicit cast to int gives the plain number back.
            Assert.Equal(15, (int)cost);
            Assert.Equal("121932631234567900112635269", ((T_BigInteger)123456789 * 987654321987654321L).ToString());

            T_BigInteger b = long.MaxValue;
            // 9223372036854775807 plus one is 2^63, which long cannot hold; the comparison with
            // long.MaxValue must still see it as larger.
            b++;
            Assert.Equal("9223372036854775808", b.ToString());
            Assert.True(b > long.MaxValue);
            Assert.True(a > b && b < a && a >= b && b <= a && a != b);
            Assert.True((T_BigInteger)5 == 5 && (T_BigInteger)5 != 6 && (T_BigInteger)5 < 6 && (T_BigInteger)5 <= 5 && (T_BigInteger)5 >= 5);
            Assert.True(T_BigInteger.Parse("-1") < 0);
            // The explicit cast back to long works right at the edge of its range.
            Assert.Equal(long.MaxValue, (long)((T_BigInteger)long.MaxValue));
        }

        [Fact]
        public void CountersShowThreeDigitsWithUnitsTruncatedAndTimeAsMinutesSeconds()
        {
            // Below 1000 the number prints as is; from 1000 on it shows three significant digits,
            // truncated rather than rounded (1239 gives 1.23K, 1999999999 gives 1.99B), with units
            // K, M, B, T and then two-letter units.
            Assert.Equal("0", Utils.formatNumberBI(0));
            Assert.Equal("999", Utils.formatNumberBI(999));
            Assert.Equal("1.00K", Utils.formatNumberBI(1000));
            Assert.Equal("1.23K", Utils.formatNumberBI(1239));
            Assert.Equal("12.3K", Utils.formatNumberBI(12399));
            Assert.Equal("999K", Utils.formatNumberBI(999999));
            Assert.Equal("1.00M", Utils.formatNumberBI(1000000));
            Assert.Equal("1.99B", Utils.formatNumberBI(1999999999));
            Assert.Equal("4.56T", Utils.formatNumberBI(4567890000000L));
            // Two-letter units start at 10^15 with aa and step every three digits: 10^18 is ab, so
            // 98765432109876543210 is 98.7ab, and the 30-digit Big is 123 times 10^27, i.e. ae.
            Assert.Equal("1.00aa", Utils.formatNumberBI(1000000000000000L));
            Assert.Equal("98.7ab", Utils.formatNumberBI(T_BigInteger.Parse("98765432109876543210")));
            Assert.Equal("123ae", Utils.formatNumberBI(T_BigInteger.Parse(Big)));
            // 10^93 is 26 steps after aa, which rolls over to ba; 10^2040 is 675 steps, the last
            // pair zz.
            Assert.Equal("1.00ba", Utils.formatNumberBI(T_BigInteger.Parse("1" + new string('0', 93))));
            Assert.Equal("1.00zz", Utils.formatNumberBI(T_BigInteger.Parse("1" + new string('0', 2040))));
            // past zz the head keeps every digit
            Assert.Equal("1000zz", Utils.formatNumberBI(T_BigInteger.Parse("1" + new string('0', 2043))));
            // Negative numbers keep the minus sign ahead of the scaled digits.
            Assert.Equal("-1.23K", Utils.formatNumberBI(-1234));

            // formatTimeMS prints whole seconds as two-digit minutes and seconds, up to 59:59
            // here, and prints a negative input as 00:00.
            Assert.Equal("00:00", Utils.formatTimeMS(0));
            Assert.Equal("00:59", Utils.formatTimeMS(59));
            Assert.Equal("01:01", Utils.formatTimeMS(61));
            Assert.Equal("10:00", Utils.formatTimeMS(600));
            Assert.Equal("59:59", Utils.formatTimeMS(3599));
            Assert.Equal("00:00", Utils.formatTimeMS(-5));
        }

        [Fact]
        public void SaveDataComesBackThroughLoadDataForEverySavedType()
        {
            // Sets one value of each kind the save holds (bool arrays, enum, int, big integers,
            // stat and skill objects, DateTime), saves, quits and restarts, then reads everything
            // back.
            using (Session s = Session.PastTutorial())
            {
                GLOBAL.bJobUnlock[2] = true;
                GLOBAL.MyJob = DEFINE.JOB.JOB_BOXING;
                GLOBAL.bHomeUnlock[3] = true;
                GLOBAL.iSelectBG = 3;
                GLOBAL.iJewel = 4321;
                GLOBAL.iFan = 250;
                GLOBAL.miniBestScore[5] = 77;
                GLOBAL.fMoney = T_BigInteger.Parse(Big);
                GLOBAL.fEnergy = T_BigInteger.Parse("98765432109876543210");
                GLOBAL.MainMuscleStat = new BaseStat { iLevel = 4, fLevelUpCost = T_BigInteger.Parse("20000000000000000000"), fCurStat = 7, fPlusStat = 9, bLevelUp = true };
                GLOBAL.skills[0] = new BaseSkillStat { iLevel = 3, bActive = true, bCooldown = true, fCooltime = 1000f };
                GLOBAL.MuscleStat[2] = new BaseStat { iLevel = 5, fLevelUpCost = 900, fCurStat = 40, fPlusStat = 8 };
                // A future tMiniTime with bMiniCool false is the state a job is in after a
                // minigame, with its play button cooling.
                DateTime tCool = DateTime.Now.AddMinutes(5);
                GLOBAL.tMiniTime[2] = tCool;
                GLOBAL.bMiniCool[2] = false;
                // t0 and t1 bracket the save and quit, so the restored nowTime must fall between
                // them.
                DateTime t0 = DateTime.Now;
                DataMgr.Inst.SaveData();
                s.Quit();
                DateTime t1 = DateTime.Now;

                s.Restart();
                Assert.True(GLOBAL.bTutoCompleted);
                Assert.True(GLOBAL.bJobUnlock[2]);
                // Slot 1 was never set, so it must come back false; only the changed entries
                // differ.
                Assert.False(GLOBAL.bJobUnlock[1]);
                Assert.Equal(DEFINE.JOB.JOB_BOXING, GLOBAL.MyJob);
                Assert.True(GLOBAL.bHomeUnlock[3]);
                Assert.Equal(3, GLOBAL.iSelectBG);
                Assert.Equal(4321, GLOBAL.iJewel);
                Assert.Equal(250, GLOBAL.iFan);
                Assert.Equal(77, GLOBAL.miniBestScore[5]);
                Assert.Equal(Big, GLOBAL.fMoney.ToString());
                Assert.Equal("98765432109876543210", GLOBAL.fEnergy.ToString());
                BaseStat m = GLOBAL.MainMuscleStat;
                Assert.Equal(4, m.iLevel);
                Assert.Equal("20000000000000000000", m.fLevelUpCost.ToString());
                Assert.Equal((T_BigInteger)7, m.fCurStat);
                Assert.Equal((T_BigInteger)9, m.fPlusStat);
                Assert.True(m.bLevelUp);
                Assert.Equal(5, GLOBAL.MuscleStat[2].iLevel);
                Assert.Equal((T_BigInteger)900, GLOBAL.MuscleStat[2].fLevelUpCost);
                Assert.Equal((T_BigInteger)40, GLOBAL.MuscleStat[2].fCurStat);
                // a skill saved cooling comes back cooling, less the seconds since the save
                BaseSkillStat k = GLOBAL.skills[0];
                Assert.Equal(3, k.iLevel);
                Assert.True(k.bActive && k.bCooldown);
                // The 1000 s cooldown comes back reduced by the time since the save; the range
                // leaves room for a slow run.
                Assert.InRange(k.fCooltime, 990f, 1000f);
                Assert.InRange(GLOBAL.nowTime, t0, t1);
                Assert.Equal(tCool, GLOBAL.tMiniTime[2]);
                Assert.False(GLOBAL.bMiniCool[2]);
                // After the restart sNowdate holds today's date as yyyy/MM/dd, and
                // bDailyRewardShow is false.
                Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), GLOBAL.sNowdate);
                Assert.False(GLOBAL.bDailyRewardShow);

                // One second in the main scene lets the refresh derive lMiniLeftTime from
                // tMiniTime: 300 s minus the time already passed.
                s.Do("wait 1");
                Assert.Equal(DEFINE.SCENE.GAME, GLOBAL.CurrentSceneIdx);
                Assert.InRange(GLOBAL.lMiniLeftTime[2], 290L, 299L);
            }
        }

        [Fact]
        public void MuscleLevelUpRaisesCostAndTouchPowerByTheLevelRatio()
        {
            using (Session s = Session.PastTutorial())
            {
                GLOBAL.fEnergy = 100;
                s.Do("click SlideMgr TouchMuscle", "wait 1");

                // level 2: cost 15 * (122*2/1) / 100 = 36, power 2 * (103*2/1) / 100 = 4
                string printed = s.Do("click Muscle TouchUpgrade", "show Muscle");
                Assert.Contains("SFX UPGRADE_MUSCLE", printed);
                Assert.Contains("tLv \"lv. 2\"", printed);
                // tEnergy is the current touch power (2); the button's "+2" is the gain up to the
                // next level's 4.
                Assert.Contains("tEnergy \"2\"", printed);
                Assert.Contains("tBtnUp0 \"36\"", printed);
                Assert.Contains("tBtnEnergy0 \"+2\"", printed);
                // 100 - 15 paid for level 2 = 85.
                Assert.Equal((T_BigInteger)85, GLOBAL.fEnergy);
                Assert.Equal((T_BigInteger)2, GLOBAL.TouchEnergy);

                // level 3: cost 36 * (122*3/2) / 100 = 65, power 4 * (103*3/2) / 100 = 6
                printed = s.Do("click Muscle TouchUpgrade", "show Muscle");
                Assert.Contains("tLv \"lv. 3\"", printed);
                Assert.Contains("tEnergy \"4\"", printed);
                Assert.Contains("tBtnUp0 \"65\"", printed);
                // 49 energy is below the new cost of 65, so the button shows as disabled.
                Assert.Contains("gDisBtn", printed);
                Assert.Equal((T_BigInteger)49, GLOBAL.fEnergy);
                Assert.Equal((T_BigInteger)4, GLOBAL.TouchEnergy);
                // fPlusStat already holds the next level's power, 6, while TouchEnergy is the 4
                // that a tap now pays.
                Assert.Equal((T_BigInteger)6, GLOBAL.MainMuscleStat.fPlusStat);
                s.Do("tap");
                // One tap adds the touch power: 49 + 4 = 53.
                Assert.Equal((T_BigInteger)53, GLOBAL.fEnergy);

                // Setting the level directly leaves fLevelUpCost at 65 from the last upgrade, so
                // the final upgrade costs 65: 100 - 65 = 35.
                GLOBAL.MainMuscleStat.iLevel = DEFINE.MAX_MUSCLE_LEVEL - 1;
                GLOBAL.fEnergy = 100;
                s.Do("wait 1");
                printed = s.Do("click Muscle TouchUpgrade", "show Muscle");
                Assert.Contains("tLv \"lv. 300\"", printed);
                // At the maximum level only the max button shows; the buyable one is hidden.
                Assert.Contains("gMaxBtn", printed);
                Assert.DoesNotContain("gBtnAble", printed);
                Assert.Equal((T_BigInteger)35, GLOBAL.fEnergy);
            }
        }

        [Fact]
        public void WorkoutCostGrowsFifteenPercentAndEnergyFollowsTheCost()
        {
            using (Session s = Session.PastTutorial())
            {
                GLOBAL.fEnergy = 25000;
                s.Do("click SlideMgr TouchWorkout", "wait 1");

                // dumbbell: 30 bought, +3; next cost 30 + 30*15/100 = 34, 34/10 - 3 = 0 gives at least 1
                string printed = s.Do("click Workout0 TouchUpgrade", "show Workout0");
                Assert.Contains("SFX UNLOCK_EQUIP", printed);
                Assert.Contains("tLv \"lv. 1\"", printed);
                Assert.Contains("tEnergy \"3\"", printed);
                Assert.Contains("tBtnUp0 \"+1\"", printed);
                Assert.Contains("tBtnEnergy0 \"34\"", printed);

                // barbell: 10000 bought, +1000; 11500 bought, +1150-1000 = 150; next 13225, +1322-1150 = 172
                s.Do("click Workout4 TouchUpgrade");
                printed = s.Do("click Workout4 TouchUpgrade", "show Workout4");
                Assert.Contains("SFX UPGRADE_EQUIP", printed);
                Assert.Contains("tLv \"lv. 2\"", printed);
                // 1150 prints as 1.15K and the 13225 cost as 13.2K, truncated by formatNumberBI.
                Assert.Contains("tEnergy \"1.15K\"", printed);
                Assert.Contains("tBtnUp0 \"+172\"", printed);
                Assert.Contains("tBtnEnergy0 \"13.2K\"", printed);
                Assert.Equal((T_BigInteger)13225, GLOBAL.WorkoutStat[4].fLevelUpCost);
                // Idle energy is the sum of owned equipment: dumbbell 3 + barbell 1150 = 1153.
                Assert.Equal((T_BigInteger)1153, GLOBAL.WaitEnergy);
                // Three purchases but two pieces of equipment, so the count is of items owned, not
                // of level-ups.
                Assert.Equal(2, GLOBAL.iWorkoutCnt);

                // The jump to one below MAX_LEVEL means the next upgrade reaches the top and must
                // switch to the max button.
                GLOBAL.WorkoutStat[0].iLevel = DEFINE.MAX_LEVEL - 1;
                s.Do("wait 1");
                printed = s.Do("click Workout0 TouchUpgrade", "show Workout0");
                Assert.Contains("tLv \"lv. 99\"", printed);
                Assert.Contains("gMaxBtn", printed);
                Assert.DoesNotContain("gBtnAble", printed);
            }
        }

        [Fact]
        public void MiniResultPaysScoreTimesRatesThenCoolsTheJobTenMinutes()
        {
            using (Session s = Session.PastTutorial())
            {
                GLOBAL.bJobUnlock[1] = true;
                GLOBAL.MyJob = DEFINE.JOB.JOB_GOLF;
                GLOBAL.miniBestScore[1] = 50;
                s.Do("click SlideMgr TouchJob", "wait 1", "click Job1 TouchPlayGame", "wait 1",
                    "click PopupMinigame TouchStartGame 1", "wait 1", "click PopupMiniTutorial01 TouchStart", "wait 1");
                Assert.Equal(DEFINE.SCENE.MINI2, GLOBAL.CurrentSceneIdx);

                // golf: 2 fans and 1 jewel a point; 37 is no best (50 stays)
                GLOBAL.miniScore = 37;
                string printed = s.Do("click Popup ShowPopup POPUP_MINI_REWARD", "wait 1", "show PopupMiniResult");
                Assert.Contains("tScore \"37\"", printed);
                Assert.Contains("tBest \"50\"", printed);
                Assert.Contains("tFan \"74\"", printed);
                Assert.Contains("tJewel \"37\"", printed);
                // 37 is below the best of 50, so no score report is printed.
                Assert.DoesNotContain("report score", printed);
                printed = s.Do("click PopupMiniResult TouchAd", "wait 1", "show PopupMiniResult");
                // The ad doubles both rewards: 74 to 148 fans and 37 to 74 jewels.
                Assert.Contains("tFan \"148\"", printed);
                Assert.Contains("tJewel \"74\"", printed);

                s.Do("click PopupMiniResult TouchClose", "wait 1");
                Assert.Equal(DEFINE.SCENE.GAME, GLOBAL.CurrentSceneIdx);
                Assert.Equal(148, GLOBAL.iFan);
                Assert.Equal(74, GLOBAL.iJewel);
                Assert.Equal(1, GLOBAL.miniPlaycnt[1]);
                Assert.False(GLOBAL.bMiniCool[1]);
                // Closing sets tMiniTime ten minutes ahead; the range allows for the seconds the
                // commands take.
                Assert.InRange((GLOBAL.tMiniTime[1] - DateTime.Now).TotalSeconds, 590.0, 600.0);

                printed = s.Do("click SlideMgr TouchJob", "wait 1", "show Job1");
                // lMiniLeftTime is only recomputed on the refresh after the wait, and the label
                // must match it through MmSs.
                Assert.InRange(GLOBAL.lMiniLeftTime[1], 590L, 599L);
                Assert.Contains("gBtns2", printed);
                Assert.Contains("tCooltime \"" + MmSs(GLOBAL.lMiniLeftTime[1]) + "\"", printed);

                // the ten minutes have passed: the next refresh clears the cooldown
                GLOBAL.tMiniTime[1] = DateTime.Now.AddSeconds(-1);
                printed = s.Do("wait 1", "show Job1");
                Assert.True(GLOBAL.bMiniCool[1]);
                Assert.DoesNotContain("gBtns2", printed);
            }
        }

        [Fact]
        public void SteroidCooldownCountsDownEachSecondAndEnds()
        {
            using (Session s = Session.PastTutorial())
            {
                // Muscle level 15 and a skill level of 1 make the steroid skill usable; the wait
                // lets the refresh apply them.
                GLOBAL.MainMuscleStat.iLevel = 15;
                GLOBAL.skills[2].iLevel = 1;
                s.Do("wait 1");

                // 1 touch energy x 100, then 300 s of cooldown
                Assert.Contains("SFX ACTIVE_SKILL3", s.Do("click Skill_Steroid InvokeSkill"));
                // One touch power times 100 gives 100 energy, and the cooldown starts at 300 s.
                Assert.Equal((T_BigInteger)100, GLOBAL.fEnergy);
                Assert.Equal(300f, GLOBAL.skills[2].fCooltime);
                // One second later 299 s remain, shown as 04:59.
                Assert.Contains("tTime \"04:59\"", s.Do("wait 1", "show Skill_Steroid"));
                Assert.Equal(299f, GLOBAL.skills[2].fCooltime);

                // Invoking again while cooling plays no sound and adds no energy.
                Assert.DoesNotContain("ACTIVE_SKILL3", s.Do("click Skill_Steroid InvokeSkill"));
                Assert.Equal((T_BigInteger)100, GLOBAL.fEnergy);

                string printed = s.Do("wait 149", "show Skill_Steroid");
                Assert.Equal(150f, GLOBAL.skills[2].fCooltime);
                Assert.Contains("tTime \"02:30\"", printed);
                // 150 of 300 s left fills the gauge to 0.50.
                Assert.Contains("imgGuage fill=0.50", printed);
                Assert.True(GLOBAL.skills[2].bCooldown);

                // 152 s overshoots the 150 left; the cooldown stops at 0 instead of going
                // negative, clears both flags and hides the timer.
                printed = s.Do("wait 152", "show Skill_Steroid");
                Assert.Equal(0f, GLOBAL.skills[2].fCooltime);
                Assert.False(GLOBAL.skills[2].bCooldown);
                Assert.False(GLOBAL.skills[2].bActive);
                Assert.DoesNotContain("tTime \"", printed);
                Assert.DoesNotContain("gBgTimer", printed);
                Assert.Contains("imgGuage fill=0.00", printed);
            }
        }

        [Fact]
        public void SecondPopupWaitsForTheFirstAndTapsAreIgnoredMeanwhile()
        {
            using (Session s = Session.PastTutorial())
            {
                s.Do("click Popup ShowPopup POPUP_CONFIG", "wait 1");
                // A popup asked for while another shows is queued, not shown on top.
                string printed = s.Do("click Popup ShowPopup POPUP_ACHIVEMENT", "wait 1", "show Popup");
                Assert.Contains("PopupConfig", printed);
                Assert.DoesNotContain("PopupAchivement", printed);
                s.Do("click Popup ShowPopup POPUP_AD");

                // While a popup shows, a tap earns nothing and the slide does not open.
                printed = s.Do("tap", "click SlideMgr TouchMuscle");
                Assert.DoesNotContain("SFX Touch", printed);
                Assert.DoesNotContain("SLIDE_IN", printed);
                Assert.Equal((T_BigInteger)0, GLOBAL.fEnergy);
                Assert.False(GLOBAL.bSlideShow);

                // Closing a popup shows the next queued one, in request order: achievements, then
                // the ad.
                printed = s.Do("click PopupConfig TouchClose", "wait 1", "show Popup");
                Assert.DoesNotContain("PopupConfig", printed);
                Assert.Contains("PopupAchivement", printed);
                Assert.True(GLOBAL.bPopupShow);
                Assert.Contains("PopupAd", s.Do("click PopupAchivement TouchClose", "wait 1", "show Popup"));
            }
        }

        // A player presses only a shown button: the slots' buttons that the scripts hide are refused by the start.
        [Fact]
        public void HiddenButtonsCannotBePressed()
        {
            using (Session s = Session.PastTutorial())
            {
                GLOBAL.iJewel = 50;
                GLOBAL.bJobUnlock[1] = true;
                GLOBAL.MyJob = DEFINE.JOB.JOB_GOLF;
                // A future tMiniTime with bMiniCool false puts golf on cooldown, so its play
                // button is hidden and only the ad button shows.
                GLOBAL.tMiniTime[1] = DateTime.Now.AddMinutes(5);
                GLOBAL.bMiniCool[1] = false;
                string printed = s.Do("wait 1.1", "click SlideMgr TouchShop", "click Shop0 TouchUpgrade", "click SlideMgr TouchHome", "click Home2 TouchUpgrade",
                    "click SlideMgr TouchJob", "wait 1", "click Job1 TouchPlayGame", "click Popup ShowPopup POPUP_ACHIVEMENT", "wait 1", "click achiveList9 TouchGetJewel");
                Assert.Contains("click: the button of TouchUpgrade on Shop0 is not shown", printed);
                // Splitting on the message counts its occurrences: four presses were refused.
                Assert.Equal(4, printed.Split("is not shown").Length - 1);
                // Jewels and money unchanged show that none of the refused presses took effect.
                Assert.Equal(50, GLOBAL.iJewel);
                Assert.Equal((T_BigInteger)0, GLOBAL.fMoney);
                // The ad button is the one shown while the job cools, so pressing it is accepted.
                Assert.DoesNotContain("is not shown", s.Do("click PopupAchivement TouchClose", "wait 1", "click Job1 TouchAd"));
            }
        }

        [Fact]
        public void PopupsAreRefusedWhileTheTutorialShows()
        {
            // OnMainScreen starts before the tutorial is completed, unlike PastTutorial.
            using (Session s = Session.OnMainScreen())
            {
                // energy for the first muscle level-up starts the tutorial; it auto-advances to the muscle step
                GLOBAL.fEnergy = 15;
                // Seven seconds give the tutorial time to advance by itself to the muscle step.
                Assert.Contains("Tuto1_0", s.Do("wait 7", "show TutoMgr"));
                Assert.True(GLOBAL.bTuto);

                // While the tutorial shows, the popup request is dropped: no open sound, no popup,
                // and bPopupShow stays false.
                string printed = s.Do("click Popup ShowPopup POPUP_CONFIG", "wait 1", "show Popup");
                Assert.DoesNotContain("POPUP_OPEN", printed);
                Assert.DoesNotContain("PopupConfig", printed);
                Assert.False(GLOBAL.bPopupShow);
            }
        }
    }
}
