/*
 * Drives the game through a Session with script commands (tap, wait, click on an object's method,
 * back, show) and checks the shared GLOBAL state and the text each Do call prints. Many tests
 * first set GLOBAL fields or ES2 save keys, then call Restart, sometimes after Quit, to check what
 * a fresh start reads back. The daily bonus depends on the saved sNowdate, offline rewards on
 * tRewardTime, and skill timers on nowTime. Printed captures console output for work done outside
 * Do, such as building a Session or restarting one.
 */
using System;
using System.IO;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Data;
using Xunit;

namespace MuscleKing.Tests
{
    public class FeatureTests
    {
        // What a start prints (the title scene starts inside the boot).
        static string Printed(Action a)
        {
            // The previous writer is kept so that the finally block can put it back even if the
            // action throws; otherwise later tests would print into this StringWriter.
            TextWriter output = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                a();
            }
            finally
            {
                Console.SetOut(output);
            }
            return printed.ToString();
        }

        [Fact]
        public void ConfigOptionsTurnSoundsOffAndComeBackAfterARestart()
        {
            using (Session s = Session.OnMainScreen())
            {
                s.Do("click Popup ShowPopup POPUP_CONFIG", "wait 0.5");
                Assert.Contains("BGM stopped", s.Do("click PopupConfig TouchBgm"));
                s.Do("click PopupConfig TouchSfx");
                Assert.False(GLOBAL.bBGM);
                Assert.False(GLOBAL.bSFX);
                // With both sounds off, closing the popup and tapping must print no SFX line.
                string printed = s.Do("click PopupConfig TouchClose", "wait 0.5", "tap");
                Assert.DoesNotContain("SFX", printed);

                // Restart starts again from the save, so both switches must come back off, and the
                // wait and tap that reach the Game scene play neither music nor effects.
                s.Restart();
                printed = s.Do("wait 1", "tap");
                Assert.Contains("scene Game", s.Do("show"));
                Assert.False(GLOBAL.bBGM);
                Assert.False(GLOBAL.bSFX);
                Assert.DoesNotContain("BGM", printed);
                Assert.DoesNotContain("SFX", printed);

                // Turning them back on plays the BGM track and the button effect at once.
                s.Do("click Popup ShowPopup POPUP_CONFIG", "wait 0.5");
                Assert.Contains("BGM BGM", s.Do("click PopupConfig TouchBgm"));
                Assert.Contains("SFX BTN", s.Do("click PopupConfig TouchSfx"));
            }
        }

        [Fact]
        public void AchievementReachedShowsItsClaimButtonAndTheClaimPaysJewels()
        {
            using (Session s = Session.OnMainScreen())
            {
                // A BUY_HOME count of 1 reaches its first goal, so row 7 is expected to show its
                // claim buttons and a 10-jewel reward. Row 9 still reads 0 / 1 and shows only
                // gBtns0.
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.BUY_HOME] = 1;
                GLOBAL.iJewel = 5;
                s.Do("click Popup ShowPopup POPUP_ACHIVEMENT", "wait 0.5");
                string reached = s.Do("show achiveList7");
                Assert.Contains("gBtns1", reached);
                Assert.DoesNotContain("gBtns0", reached);
                Assert.Contains("tJewel0 \"10\"", reached);
                string notYet = s.Do("show achiveList9");
                Assert.Contains("tAchive \"0 / 1\"", notYet);
                Assert.Contains("gBtns0", notYet);
                Assert.DoesNotContain("gBtns1", notYet);

                // Claiming traces as 5 + 10 = 15 jewels and raises AchiveLv[7] to 1. The row then
                // moves to its next goal, 1 / 2, with one star and gBtns0 again.
                Assert.Contains("SFX GET_JEWEL", s.Do("click achiveList7 TouchGetJewel"));
                Assert.Equal(15, GLOBAL.iJewel);
                Assert.Equal(1, GLOBAL.AchiveLv[7]);
                string next = s.Do("show achiveList7");
                Assert.Contains("tAchive \"1 / 2\"", next);
                Assert.Contains("gBtns0", next);
                Assert.Contains("gStar0", next);
                Assert.DoesNotContain("gStar1", next);
            }
        }

        /// <summary>
        /// Reads an achievement counter as an int so it can be compared with plain numbers.
        /// </summary>
        static int Achive(DEFINE.ACHIVEMENT kind)
        {
            return (int)GLOBAL.AchiveData[(int)kind];
        }

        [Fact]
        public void AchievementsCountWhatThePlayerDoesAndKeepTheCountsAcrossARestart()
        {
            using (Session s = Session.PastTutorial())
            {
                // The upgrade pressed after three taps is expected to leave UP_MUSCLE at 0 at
                // level 75. Every skill at level 1, plus job 6 unlocked and chosen, makes the
                // later skill upgrade and the jump-rope minigame reachable.
                GLOBAL.MainMuscleStat.iLevel = 75;
                foreach (BaseSkillStat skill in GLOBAL.skills)
                {
                    skill.iLevel = 1;
                }
                GLOBAL.bJobUnlock[6] = true;
                GLOBAL.MyJob = DEFINE.JOB.JOB_JUMPROPE;
                GLOBAL.WaitMoney = 5;
                // Three taps count as three TOUCH and three GET_ENERGY events.
                s.Do("tap", "tap", "tap", "click SlideMgr TouchMuscle", "click Muscle TouchUpgrade");
                Assert.Equal(3, Achive(DEFINE.ACHIVEMENT.TOUCH));
                Assert.Equal(3, Achive(DEFINE.ACHIVEMENT.GET_ENERGY));
                Assert.Equal(0, Achive(DEFINE.ACHIVEMENT.UP_MUSCLE));

                // Large amounts of every resource are set so the script below can pay for each
                // action; each of these actions is later expected to count once.
                GLOBAL.fEnergy = 10000;
                GLOBAL.fMoney = 10000;
                GLOBAL.iJewel = 100;
                s.Do("wait 1.1", "click Muscle TouchUpgrade", "click Skill1 TouchUpgrade", "click SlideMgr TouchWorkout", "click Workout0 TouchUpgrade",
                    "click SlideMgr TouchSkin", "click SkinSld TouchSelect 1", "click Cloth3 TouchUpgrade",
                    "click SlideMgr TouchJob", "wait 1", "click Job6 TouchPlayGame", "wait 1", "click PopupMinigame TouchStartGame 6", "wait 1",
                    "click PopupMiniTutorial06 TouchStart", "wait 4", "click PopupMiniResult TouchClose", "wait 1");
                // After the minigame result closes, the game is back on the main scene. WaitMoney
                // of 5 has paid at least once during the waits, so GET_MONEY is at least 5.
                Assert.Equal(DEFINE.SCENE.GAME, GLOBAL.CurrentSceneIdx);
                int money = Achive(DEFINE.ACHIVEMENT.GET_MONEY);
                Assert.True(money >= 5);

                // Saving the tutorial state and an old sNowdate before the restart makes the next
                // start open the daily bonus, which counts one LOGIN_DAYS.
                DataMgr.Inst.SaveTuto();
                ES2.Save("2000/01/01", "sNowdate");
                s.Restart();
                // Counters come back from the save unchanged.
                Assert.Equal(3, Achive(DEFINE.ACHIVEMENT.TOUCH));
                Assert.Equal(money, Achive(DEFINE.ACHIVEMENT.GET_MONEY));
                s.Do("wait 1", "click PopupDailybonus TouchClose", "wait 0.5", "click Popup ShowPopup POPUP_ACHIVEMENT", "wait 0.5");
                foreach (DEFINE.ACHIVEMENT kind in new[] { DEFINE.ACHIVEMENT.LOGIN_DAYS, DEFINE.ACHIVEMENT.PLAY_MINI, DEFINE.ACHIVEMENT.UP_MUSCLE,
                    DEFINE.ACHIVEMENT.UP_WORKOUT, DEFINE.ACHIVEMENT.UP_SKILL, DEFINE.ACHIVEMENT.BUY_SKIN })
                {
                    Assert.Equal(1, Achive(kind));
                }
                // Row 2 shows the three touches against a goal of 100. Row 11 is claimable, and
                // its claim raises BUY_SKIN's level to 1.
                Assert.Contains("tAchive \"3 / 100\"", s.Do("show achiveList2"));
                Assert.Contains("gBtns1", s.Do("show achiveList11"));
                s.Do("click achiveList11 TouchGetJewel");
                Assert.Equal(1, GLOBAL.AchiveLv[(int)DEFINE.ACHIVEMENT.BUY_SKIN]);
            }
        }

        [Fact]
        public void DailyBonusOpensOnANewDayPaysTheDayAndWrapsAfterDaySix()
        {
            using (Session s = Session.OnMainScreen())
            {
                // An sNowdate in the past counts as a new day at the next start.
                ES2.Save("2000/01/01", "sNowdate");
                s.Restart();
                Assert.Contains("PopupDailybonus", s.Do("wait 1", "show"));
                int jewel = GLOBAL.iJewel;
                s.Do("click PopupDailybonus TouchClose");
                // Day one pays 10 jewels and moves iRewardDay to 1. A restart on the same day
                // opens no popup.
                Assert.Equal(jewel + 10, GLOBAL.iJewel);
                Assert.Equal(1, GLOBAL.iRewardDay);
                Assert.DoesNotContain("PopupDailybonus", s.Do("wait 0.5", "show"));

                s.Restart();
                Assert.DoesNotContain("PopupDailybonus", s.Do("wait 1", "show"));

                // Day index 6 pays 100 more (jewel + 10 + 100 = jewel + 110), wraps iRewardDay to
                // 0 and raises iRewardAllDay to 2.
                ES2.Save("2000/01/01", "sNowdate");
                ES2.Save(6, "iRewardDay");
                s.Restart();
                Assert.Contains("PopupDailybonus", s.Do("wait 1", "show"));
                s.Do("click PopupDailybonus TouchClose");
                Assert.Equal(jewel + 110, GLOBAL.iJewel);
                Assert.Equal(0, GLOBAL.iRewardDay);
                Assert.Equal(2, GLOBAL.iRewardAllDay);
            }
        }

        // A save whose workouts and job earn, left 10 minutes ago.
        static void LeftTenMinutesAgo(Session s)
        {
            // Quit comes first so that the keys written next are the last ones saved before
            // Restart reads them. The 10.5 minutes count as 10 whole minutes.
            s.Quit();
            ES2.Save((T_BigInteger)5, "WaitEnergy");
            ES2.Save((T_BigInteger)2, "WaitMoney");
            ES2.Save(DateTime.Now.AddMinutes(-10.5), "tRewardTime");
            s.Restart();
        }

        [Fact]
        public void OfflineRewardOpensAtStartAndItsAdDoublesIt()
        {
            using (Session s = Session.OnMainScreen())
            {
                LeftTenMinutesAgo(s);
                // At 5 energy and 2 money a second over 10 whole minutes, the popup shows 5 × 600
                // = 3000 and 2 × 600 = 1200, and closing it pays them.
                string popup = s.Do("wait 0.5", "show PopupLogin");
                Assert.Contains("tEnergy \"3.00K\"", popup);
                Assert.Contains("tMoney \"1.20K\"", popup);
                T_BigInteger energy = GLOBAL.fEnergy;
                T_BigInteger money = GLOBAL.fMoney;
                s.Do("click PopupLogin TouchClose");
                Assert.Equal(energy + 3000, GLOBAL.fEnergy);
                Assert.Equal(money + 1200, GLOBAL.fMoney);
                Assert.False(GLOBAL.bPopupShow);

                // The ad path pays double: 6000 energy and 2400 money.
                LeftTenMinutesAgo(s);
                s.Do("wait 0.5");
                energy = GLOBAL.fEnergy;
                money = GLOBAL.fMoney;
                string ad = s.Do("click PopupLogin TouchDoubleReward");
                Assert.Contains("A reward ad is started", ad);
                // a close while the doubled reward is on its way pays nothing more
                s.Do("click PopupLogin TouchClose", "wait 0.5");
                Assert.Equal(energy + 6000, GLOBAL.fEnergy);
                Assert.Equal(money + 2400, GLOBAL.fMoney);
                Assert.False(GLOBAL.bPopupShow);
            }
        }

        [Fact]
        public void AdBoxPlaysTheAdThenItsRewardPopupPaysOnClose()
        {
            using (Session s = Session.OnMainScreen())
            {
                // The shown reward of 1200 is 300 times the WaitEnergy of 4. It is paid only when
                // the reward popup closes, and watching the ad counts one PLAY_ADS.
                GLOBAL.WaitEnergy = 4;
                s.Do("click Popup ShowPopup POPUP_AD", "wait 0.5");
                Assert.Contains("An reward ad is rewarded", s.Do("click PopupAd TouchReward"));
                string shown = s.Do("wait 1", "show");
                Assert.Contains("PopupAdReward", shown);
                // The newline after PopupAd tells the ad box's own line apart from PopupAdReward
                // in the show output.
                Assert.DoesNotContain("PopupAd\n", shown);
                Assert.Contains("tReward0 \"1.20K\"", shown);
                Assert.Equal((T_BigInteger)1, GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.PLAY_ADS]);
                T_BigInteger energy = GLOBAL.fEnergy;
                s.Do("click PopupAdReward TouchClose");
                Assert.Equal(energy + 1200, GLOBAL.fEnergy);
                Assert.False(GLOBAL.bPopupShow);
            }
        }

        [Fact]
        public void BackKeyOpensAndClosesTheQuitPopupOnlyPastTheLogo()
        {
            using (Session s = new Session())
            {
                // During the logo, back opens no popup and plays no sound. After 8 seconds it
                // opens PopupQuit, and a second back closes it.
                string printed = s.Do("back");
                Assert.Equal(DEFINE.SCENE.TITLE, GLOBAL.CurrentSceneIdx);
                Assert.False(GLOBAL.bPopupShow);
                Assert.DoesNotContain("SFX", printed);

                s.Do("wait 8", "back");
                Assert.Contains("PopupQuit", s.Do("show"));
                s.Do("wait 0.5", "back");
                Assert.DoesNotContain("PopupQuit", s.Do("show"));
                Assert.False(GLOBAL.bPopupShow);
            }
        }

        [Fact]
        public void QuitPopupStaysInTheGameOrQuitsWithTheProgressSaved()
        {
            using (Session s = Session.PastTutorial())
            {
                // Closing the quit popup must clear bPopupShow so that the tap after it counts
                // (energy 1). Quitting sets PlayerLoop.bQuit and keeps that 1 for the next start.
                s.Do("back", "wait 0.5", "click PopupQuit TouchClose", "wait 0.5", "tap");
                Assert.False(GLOBAL.bPopupShow);
                Assert.Equal((T_BigInteger)1, GLOBAL.fEnergy);

                s.Do("back", "wait 0.5", "click PopupQuit TouchQuit");
                Assert.True(UnityEngine.PlayerLoop.bQuit);
                s.Restart().Do("wait 1");
                Assert.Equal((T_BigInteger)1, GLOBAL.fEnergy);
            }
        }

        [Fact]
        public void SkillUnlockPopupClosesAndTapsCountAgain()
        {
            using (Session s = Session.PastTutorial())
            {
                // Muscle level 15 brings up the skill-unlock popup within half a second, and while
                // it is up a tap adds nothing.
                GLOBAL.MainMuscleStat.iLevel = 15;
                s.Do("wait 0.5", "tap");
                Assert.True(GLOBAL.bPopupShow);
                Assert.Equal((T_BigInteger)0, GLOBAL.fEnergy);

                s.Do("click PopupSkillUnlock TouchClose", "wait 0.5", "tap");
                Assert.False(GLOBAL.bPopupShow);
                Assert.Equal((T_BigInteger)1, GLOBAL.fEnergy);
            }
        }

        [Fact]
        public void TutorialRunsFromItsFirstStepToCompletion()
        {
            using (Session s = Session.OnMainScreen())
            {
                // Energy 5000 and money 1000 pay for the tutorial's steps. tutoIdx is checked at
                // its stages 2, 5, 7, 9, 10 and 13.
                GLOBAL.fEnergy = 5000;
                GLOBAL.fMoney = 1000;
                s.Do("wait 1");
                Assert.True(GLOBAL.bTuto);
                s.Do("wait 4.5");
                Assert.Equal(2, GLOBAL.tutoIdx);
                Assert.Contains("Tuto1_0", s.Do("show TutoMgr"));
                s.Do("click SlideMgr TouchMuscle", "click Muscle TouchUpgrade", "tap");
                Assert.Equal(5, GLOBAL.tutoIdx);
                s.Do("wait 1", "click SlideMgr TouchWorkout", "click Workout0 TouchUpgrade");
                Assert.Equal(7, GLOBAL.tutoIdx);
                s.Do("click SlideMgr TouchMuscle", "click Muscle TouchUpgrade", "click Muscle TouchUpgrade", "click Muscle TouchUpgrade");
                Assert.Equal(5, GLOBAL.MainMuscleStat.iLevel);
                s.Do("wait 1", "click SlideMgr TouchJob", "click Job1 TouchUpgrade");
                Assert.Equal(9, GLOBAL.tutoIdx);
                // The tutorial stays on after PopupJobunlock closes and after the minigame popup
                // closes. It ends after the home upgrade and the shop tab, with every bTutoProcess
                // flag set.
                Assert.Contains("PopupJobunlock", s.Do("wait 0.5", "show"));
                s.Do("click PopupJobunlock TouchClose");
                Assert.True(GLOBAL.bTuto);
                s.Do("click Job1 TouchPlayGame");
                Assert.Equal(10, GLOBAL.tutoIdx);
                s.Do("wait 0.5", "click PopupMinigame TouchClose", "wait 1.5");
                Assert.True(GLOBAL.bTuto);
                s.Do("click SlideMgr TouchHome", "click Home1 TouchUpgrade", "click SlideMgr TouchShop");
                Assert.True(GLOBAL.bTutoCompleted);
                Assert.Equal(13, GLOBAL.tutoIdx);
                Assert.All(GLOBAL.bTutoProcess, Assert.True);

                // bTutoCompleted is saved, so it holds after a restart.
                s.Restart();
                s.Do("wait 0.5");
                Assert.True(GLOBAL.bTutoCompleted);
            }
        }

        [Fact]
        public void ProgressIsKeptAcrossTwoRuns()
        {
            using (Session s = Session.PastTutorial())
            {
                // These funds pay for two muscle upgrades, a workout, a job, home 1 and shop pack
                // 1 (150 - 100 = 50 jewels). The final tap adds energy after the last purchase.
                GLOBAL.fEnergy = 1000;
                GLOBAL.fMoney = 2000;
                GLOBAL.iJewel = 150;
                s.Do("click SlideMgr TouchMuscle", "click Muscle TouchUpgrade", "click Muscle TouchUpgrade");
                s.Do("click SlideMgr TouchWorkout", "click Workout0 TouchUpgrade");
                s.Do("click SlideMgr TouchJob", "click Job0 TouchUpgrade", "wait 0.5", "click PopupJobunlock TouchClose");
                s.Do("click SlideMgr TouchHome", "click Home1 TouchUpgrade");
                s.Do("click SlideMgr TouchShop", "click Shop1 TouchUpgrade", "tap");
                T_BigInteger energy = GLOBAL.fEnergy;
                T_BigInteger money = GLOBAL.fMoney;

                s.Restart();
                s.Do("wait 0.5");
                Assert.Equal(energy, GLOBAL.fEnergy);
                Assert.Equal(money, GLOBAL.fMoney);
                // Two upgrades from level 1 give level 3. One workout purchase gives
                // WorkoutStat[0] level 2 and WaitEnergy 3, and Job0 sets JOB_MESS with WaitMoney
                // 5.
                Assert.Equal(3, GLOBAL.MainMuscleStat.iLevel);
                Assert.Equal(2, GLOBAL.WorkoutStat[0].iLevel);
                Assert.Equal((T_BigInteger)3, GLOBAL.WaitEnergy);
                Assert.Equal(DEFINE.JOB.JOB_MESS, GLOBAL.MyJob);
                Assert.Equal((T_BigInteger)5, GLOBAL.WaitMoney);
                Assert.Equal(1, GLOBAL.iSelectBG);
                Assert.True(GLOBAL.bHomeUnlock[1]);
                Assert.Equal(50, GLOBAL.iJewel);

                // a save that fails to load keeps the game on the logo and is not written over
                s.Quit();
                // A string stored where a stat is expected makes the next load fail.
                ES2.Save("lost", "MainMuscleStat");
                s.Restart();
                Assert.Contains("scene Title", s.Do("wait 2", "show"));
                // Quitting from the logo leaves the fMoney saved by the first run in place.
                s.Quit();
                Assert.Equal(money, ES2.Load<T_BigInteger>("fMoney"));
            }
        }

        [Fact]
        public void AnalyticsEventsAreSentAtStartAndOnALevelUp()
        {
            // The Session is built inside Printed so that the GAME_INSTALL event from the first
            // start is captured.
            Session s = null;
            Assert.Contains("Analytics: GAME_INSTALL {", Printed(() => s = new Session()));
            using (s)
            {
                // 15 energy pays for the first muscle upgrade, whose event has the _F name and
                // carries ClientVersion 102. After a restart, App_Launched is sent and the next
                // level-up uses the plain name.
                GLOBAL.fEnergy = 15;
                s.Do("wait 8");
                string printed = s.Do("click SlideMgr TouchMuscle", "click Muscle TouchUpgrade");
                Assert.Contains("Analytics: Mental_LevelUp_F {GAME_LEVEL=2, ClientVersion=102", printed);

                Assert.Contains("Analytics: App_Launched {", Printed(() => s.Restart()));
                GLOBAL.fEnergy = 100;
                printed = s.Do("wait 1", "click SlideMgr TouchMuscle", "click Muscle TouchUpgrade");
                Assert.Contains("Analytics: Mental_LevelUp {GAME_LEVEL=3", printed);
            }
        }

        [Fact]
        public void OfflineRewardCountsWholeMinutesUpTo180AndOnlyOnce()
        {
            using (Session s = Session.OnMainScreen())
            {
                // Expected values equal income per second × 60 × whole minutes: 30.5 minutes gives
                // 2 × 60 × 30 = 3600 and 3 × 60 × 30 = 5400.
                GLOBAL.WaitEnergy = 2;
                GLOBAL.WaitMoney = 3;
                ES2.Save(DateTime.Now.AddMinutes(-30.5), "tRewardTime");
                DataMgr.Inst.LoadRewardTime();
                Assert.Equal((T_BigInteger)3600, GLOBAL.biRewardEnergy);
                Assert.Equal((T_BigInteger)5400, GLOBAL.biRewardMoney);
                Assert.True(GLOBAL.bShowRewardPopup);

                // 300 minutes is held to 180: 2 × 60 × 180 = 21600 and 3 × 60 × 180 = 32400.
                ES2.Save(DateTime.Now.AddMinutes(-300), "tRewardTime");
                DataMgr.Inst.LoadRewardTime();
                Assert.Equal((T_BigInteger)21600, GLOBAL.biRewardEnergy);
                Assert.Equal((T_BigInteger)32400, GLOBAL.biRewardMoney);

                // Loading again after the popup flag is cleared yields zero, which is the "only
                // once" of the test's name.
                GLOBAL.bShowRewardPopup = false;
                DataMgr.Inst.LoadRewardTime();
                Assert.Equal((T_BigInteger)0, GLOBAL.biRewardEnergy);
                Assert.False(GLOBAL.bShowRewardPopup);

                // With WaitEnergy 0 the popup stays closed, even though WaitMoney is still 3.
                GLOBAL.WaitEnergy = 0;
                ES2.Save(DateTime.Now.AddMinutes(-30.5), "tRewardTime");
                DataMgr.Inst.LoadRewardTime();
                Assert.False(GLOBAL.bShowRewardPopup);
            }
        }

        /// <summary>
        /// Builds a skill at level 1 with the given flags and seconds left, ready to be saved.
        /// </summary>
        static BaseSkillStat Skill(bool active, bool cooldown, float time)
        {
            BaseSkillStat skill = new BaseSkillStat();
            skill.iLevel = 1;
            skill.bActive = active;
            skill.bCooldown = cooldown;
            skill.fCooltime = time;
            return skill;
        }

        [Fact]
        public void SkillTimersRunOnThroughAnAbsence()
        {
            using (Session s = Session.OnMainScreen())
            {
                // Saved 30 seconds ago: skill 0 had 100 s of cooldown, so 69–70 s remain. Skill
                // 1's 20 s ran out, so it is neither active nor cooling. Skill 2 was active with
                // 10 s left, so its cooldown began 20 s ago from fSkillCoolTime[2]. Skill 3, saved
                // as not active, comes back with no time and no cooldown.
                ES2.Save(Skill(true, true, 100f), "skills0");
                ES2.Save(Skill(true, true, 20f), "skills1");
                ES2.Save(Skill(true, false, 10f), "skills2");
                ES2.Save(Skill(false, true, 50f), "skills3");
                ES2.Save(DateTime.Now.AddSeconds(-30), "nowTime");
                DataMgr.Inst.LoadData();

                Assert.InRange(GLOBAL.skills[0].fCooltime, 69f, 70f);
                Assert.True(GLOBAL.skills[0].bCooldown);
                Assert.True(GLOBAL.skills[0].bActive);
                Assert.False(GLOBAL.skills[1].bCooldown);
                Assert.False(GLOBAL.skills[1].bActive);
                Assert.InRange(GLOBAL.skills[2].fCooltime, DEFINE.fSkillCoolTime[2] - 21f, DEFINE.fSkillCoolTime[2] - 20f);
                Assert.True(GLOBAL.skills[2].bCooldown);
                Assert.Equal(0f, GLOBAL.skills[3].fCooltime);
                Assert.False(GLOBAL.skills[3].bCooldown);
                Assert.False(GLOBAL.skills[3].bActive);
            }
        }
    }
}
