using System;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.Platform;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

namespace MuscleKing.Tests
{
    public class MiniGameTests
    {
        // A save at this muscle level with the tutorial done, the skills unlocked and the job unlocked and taken.
        static Session Arrange(DEFINE.JOB job, int iLevel)
        {
            Session s = Session.PastTutorial();
            GLOBAL.MainMuscleStat.iLevel = iLevel;
            foreach (Prj.Data.BaseSkillStat skill in GLOBAL.skills)
            {
                skill.iLevel = 1;
            }
            GLOBAL.bJobUnlock[(int)job] = true;
            GLOBAL.MyJob = job;
            return s;
        }

        // The minigame popup's start, then the mini's tutorial start.
        static void Play(Session s, DEFINE.JOB job)
        {
            int j = (int)job;
            // The tutorial popup's name is PopupMiniTutorial0 followed by the job number, and the
            // scene index is MINI1 plus that number. Jobs and mini scenes must therefore keep the
            // same order.
            string printed = s.Do("click PopupMinigame TouchStartGame " + j, "wait 1", "click PopupMiniTutorial0" + j + " TouchStart");
            Assert.DoesNotContain("click: no", printed);
            Assert.Equal(DEFINE.SCENE.MINI1 + j, GLOBAL.CurrentSceneIdx);
        }

        // From the job slide's play button to the mini's first tap.
        static Session Start(DEFINE.JOB job, int iLevel)
        {
            Session s = Arrange(job, iLevel);
            // The job's slot must show gBtns1 before its play button is pressed.
            Assert.Contains("gBtns1", s.Do("click SlideMgr TouchJob", "wait 1", "show Job" + (int)job));
            Assert.DoesNotContain("click: no", s.Do("click Job" + (int)job + " TouchPlayGame", "wait 1"));
            Play(s, job);
            return s;
        }

        // The result shows the score and its reward (doubled by the ad when asked); closing it adds the reward
        // in the main scene, keeps the best and puts the job's play button on cooldown.
        static void Finish(Session s, DEFINE.JOB job, bool bAd = false)
        {
            int j = (int)job;
            int score = GLOBAL.miniScore;
            // Rewards are the score times the job's rate, doubled by the ad. For example, a score
            // of 3 at a fan rate of 2 adds 6, or 12 with the ad.
            int fan = GLOBAL.iFan + score * DEFINE.MINI_FAN_RATE[j] * (bAd ? 2 : 1);
            int jewel = GLOBAL.iJewel + score * DEFINE.MINI_JEWEL_RATE[j] * (bAd ? 2 : 1);
            Assert.True(score > 0);
            string result = s.Do("wait 1", "show PopupMiniResult");
            Assert.Contains("tScore \"" + score + "\"", result);
            Assert.Contains("tFan \"" + score * DEFINE.MINI_FAN_RATE[j] + "\"", result);
            if (bAd)
            {
                Assert.Contains("reward ad", s.Do("click PopupMiniResult TouchAd", "wait 1"));
                // After the ad, the popup shows the doubled fan count.
                Assert.Contains("tFan \"" + (fan - GLOBAL.iFan) + "\"", s.Do("show PopupMiniResult"));
            }
            s.Do("click PopupMiniResult TouchClose", "wait 1");
            Assert.Equal(DEFINE.SCENE.GAME, GLOBAL.CurrentSceneIdx);
            Assert.Equal(fan, GLOBAL.iFan);
            Assert.Equal(jewel, GLOBAL.iJewel);
            // Finish expects the score to become the best, so it suits first plays and new bests.
            Assert.Equal(score, GLOBAL.miniBestScore[j]);
            // bMiniCool false means cooling. The ad reset in the jump rope test sets it back to
            // true with no time left.
            Assert.False(GLOBAL.bMiniCool[j]);
            string slot = s.Do("click SlideMgr TouchJob", "wait 1", "show Job" + j);
            Assert.Contains("gBtns2", slot);
            // A ten-minute cooldown, allowing for the seconds already passed since closing.
            Assert.Matches("tCooltime \"(10:00|09:5\\d)\"", slot);
        }

        // The player watches the screen frame by frame (at most 10 s) until he sees it.
        static void WaitUntil(Session s, Func<bool> seen)
        {
            for (int i = 0; i < 600 && !seen(); i++)
            {
                s.Do("wait 0.01");
            }
            // Fails here if the moment never came, instead of letting the taps land at the wrong
            // time.
            Assert.True(seen());
        }

        static Transform Seen(string name)
        {
            return GameObject.Find(name).transform;
        }

        [Fact]
        public void GolfAimedAndStruckThenResultDoubledByAd()
        {
            using (Session s = Start(DEFINE.JOB.JOB_GOLF, 100))
            {
                // the angle sweeps up a degree a frame: stop it near 45, then the power
                s.Do("wait 0.7", "tap", "wait 0.3", "tap", "wait 3");
                Finish(s, DEFINE.JOB.JOB_GOLF, true);
            }
        }

        [Fact]
        public void BoxingOneHitOnTheUprightBagThenAMissEndsIt()
        {
            using (Session s = Start(DEFINE.JOB.JOB_BOXING, 10))
            {
                // localRotation.z is the quaternion's z, sin(angle/2), so 0.03 means within about
                // 3.4 degrees of upright.
                WaitUntil(s, () => Math.Abs(Seen("sandbag").localRotation.z) <= 0.03f);
                // a second tap while the bag swings back hits nothing
                s.Do("tap", "tap", "wait 0.4", "tap", "wait 1");
                Assert.Equal(1, GLOBAL.miniScore);
                Finish(s, DEFINE.JOB.JOB_BOXING);
            }
        }

        [Fact]
        public void PingPongOneReturnThenAMissedServeEndsIt()
        {
            using (Session s = Start(DEFINE.JOB.JOB_PTYPONG, 20))
            {
                // The serve's animation tells which side the ball comes to: left means taps at x
                // 100, otherwise at 620.
                string side = s.Do("show Mini03").Contains("Ani_Pingpong_L") ? "tap 100" : "tap 620";
                // Taps that side every frame, for at most 120 frames, until the first return
                // scores.
                for (int i = 0; i < 120 && GLOBAL.miniScore == 0; i++)
                {
                    s.Do(side);
                }
                // The next serve is left alone and ends the game at 1.
                s.Do("wait 4");
                Assert.Equal(1, GLOBAL.miniScore);
                Finish(s, DEFINE.JOB.JOB_PTYPONG);
            }
        }

        [Fact]
        public void BasketballShotAtTheJumpsTopScoresUntilTheGaugeRunsOut()
        {
            using (Session s = Start(DEFINE.JOB.JOB_BSKMAN, 35))
            {
                s.Do("tap");
                // The shot goes at the top of the jump, once gPerson has risen to y 0.
                WaitUntil(s, () => Seen("gPerson").position.y >= 0f);
                s.Do("tap", "wait 4");
                Assert.Equal(1, GLOBAL.miniScore);
                Finish(s, DEFINE.JOB.JOB_BSKMAN);
            }
        }

        [Fact]
        public void SprintKeepsTheFasterTimeAsBestReportsItAsATimeAndPaysItMore()
        {
            using (Session s = Start(DEFINE.JOB.JOB_ATHLETE, 300))
            {
                // taps speed the runner up once the countdown is over
                for (int i = 0; i < 1200 && GLOBAL.miniScore == 0; i++)
                {
                    s.Do("tap");
                }
                s.Do("wait 1");
                int fast = GLOBAL.miniScore;
                int fastFan = GLOBAL.miniFan;
                // Tapped, the run ends in under 10 s, at most 999 hundredths. The leaderboard gets
                // the time times 10.
                Assert.InRange(fast, 1, 999);
                Assert.Equal(new List<long> { fast * 10 }, NPBinding.GameServices.GetScores(LeaderboardNames.MINI6_SCORE));
                s.Do("click PopupMiniResult TouchClose", "wait 1");
                Assert.Equal(fastFan, GLOBAL.iFan);

                // Job5's ad lifts the cooldown so the sprint can run again.
                s.Do("click SlideMgr TouchJob", "wait 1", "click Job5 TouchAd", "wait 1", "click PopupCooltime ShowAd", "wait 1");
                Play(s, DEFINE.JOB.JOB_ATHLETE);
                string printed = s.Do("wait 25", "show PopupMiniResult");
                // untouched, the runner keeps 0.1 a frame: 1000 frames of 1/60 s, timed in hundredths of a second
                Assert.InRange(GLOBAL.miniScore, 1665, 1668);
                Assert.Contains("tBest \"" + fast + "\"", printed);
                // The slower time is no new best, so the best and the leaderboard keep the fast
                // run.
                Assert.Equal(fast, GLOBAL.miniBestScore[5]);
                Assert.Equal(new List<long> { fast * 10 }, NPBinding.GameServices.GetScores(LeaderboardNames.MINI6_SCORE));
                // A slower time pays fewer fans.
                Assert.InRange(GLOBAL.miniFan, 0, fastFan - 1);
            }
        }

        [Fact]
        public void FootballSteeredIntoAnEnemy()
        {
            using (Session s = Start(DEFINE.JOB.JOB_AMFOOT, 100))
            {
                // the court moves 0.4 a frame under a held touch: bring the first enemy over the player
                float x = Seen("Enemy0").localPosition.x;
                // Frames needed to cover the distance at 0.4 each, at least one. For example, x =
                // -2 gives 5, pressed on the left side. The press counts as the first frame.
                int frames = Math.Max(1, (int)Math.Round(Math.Abs(x) / 0.4f));
                s.Do(x > 0 ? "press 620" : "press 100");
                for (int i = 1; i < frames; i++)
                {
                    s.Do("wait 0.01");
                }
                s.Do("release", "wait 8");
                Assert.Equal(1, GLOBAL.miniScore);
                Finish(s, DEFINE.JOB.JOB_AMFOOT);
            }
        }

        [Fact]
        public void JumpRopeThenCooldownResetByAdAndALowerScoreIsNoNewBest()
        {
            using (Session s = Start(DEFINE.JOB.JOB_JUMPROPE, 75))
            {
                // the rope comes round a second after the start: one jump, then it catches the player
                Assert.Contains("Leaderboard " + LeaderboardNames.MINI7_SCORE + ":", s.Do("wait 0.8", "tap", "wait 5"));
                Finish(s, DEFINE.JOB.JOB_JUMPROPE);
                // Only the scoring run reports, so the list holds its single 1.
                Assert.Equal(new List<long> { 1 }, NPBinding.GameServices.GetScores(LeaderboardNames.MINI7_SCORE));

                string ad = s.Do("click Job6 TouchAd", "wait 1", "click PopupCooltime ShowAd", "wait 1", "show Popup");
                Assert.Contains("reward ad", ad);
                Assert.Contains("PopupMinigame", ad);
                // The ad reset sets bMiniCool true with no time left and reopens PopupMinigame.
                Assert.True(GLOBAL.bMiniCool[6]);
                Assert.Equal(0, GLOBAL.lMiniLeftTime[6]);

                Play(s, DEFINE.JOB.JOB_JUMPROPE);
                string printed = s.Do("wait 3", "show PopupMiniResult");
                // A zero score keeps the best at 1 and reports nothing to the leaderboard.
                Assert.Contains("tScore \"0\"", printed);
                Assert.Contains("tBest \"1\"", printed);
                Assert.DoesNotContain("Leaderboard", printed);
                Assert.Equal(1, GLOBAL.miniBestScore[6]);
                Assert.Equal(new List<long> { 1 }, NPBinding.GameServices.GetScores(LeaderboardNames.MINI7_SCORE));
            }
        }
    }
}
