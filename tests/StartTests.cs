/*
 * Checks that a new save shows the Intro scene before reaching Game, and that booting again in the
 * same save folder goes straight to Game.
 */
using ELNOVO.Global;
using Xunit;

namespace MuscleKing.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewSaveGoesThroughIntroToMainThenExistingSaveStartsInMain()
        {
            using (Session s = new Session())
            {
                string printed = s.Do("wait 1", "show");
                Assert.Contains("scene Intro", printed);
                Assert.Contains("scene Game", s.Do("wait 5", "show"));

                // Reboots in the same folder, so the first run's save is read.
                s.Restart();
                Assert.Contains("scene Game", s.Do("wait 1", "show"));
                Assert.Equal(DEFINE.SCENE.GAME, GLOBAL.CurrentSceneIdx);
            }
        }
    }
}
