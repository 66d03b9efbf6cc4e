using System;
using System.IO;
using System.Text;
using MuscleKing.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MuscleKing.Tests
{
    // One game as the host boots it, in a save folder of its own; commands as a player types them.
    public class Session : IDisposable
    {
        /// <summary>
        /// Each session gets a new folder under the temp path, named from a 32-hex-digit GUID, so
        /// no two sessions ever share a save.
        /// </summary>
        public readonly string sDir;
        public Game game;
        bool bRunning;

        public Session()
        {
            sDir = Path.Combine(Path.GetTempPath(), "mk-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            game = Game.Boot(sDir);
            bRunning = true;
        }

        // A new game played through the logo and the intro to the main screen.
        public static Session OnMainScreen()
        {
            Session s = new Session();
            s.Do("wait 8");
            return s;
        }

        // A game whose save has the tutorial done, on the main screen.
        public static Session PastTutorial()
        {
            Session s = OnMainScreen();
            // The flag is set after the boot, so it takes effect once the game saves or is
            // restarted from this save.
            ELNOVO.Global.GLOBAL.bTutoCompleted = true;
            return s;
        }

        // The program ends as the host ends it at the end of its input.
        public void Quit()
        {
            // Quit runs at most once, so Restart after an explicit Quit, as the save test does,
            // never quits twice.
            if (bRunning)
            {
                UnityEngine.Application.Quit();
                bRunning = false;
            }
        }

        // The program ends (if it runs), then starts again in the same save folder.
        public Session Restart()
        {
            Quit();
            game = Game.Boot(sDir);
            bRunning = true;
            return this;
        }

        // Runs the commands; returns all they printed.
        public string Do(params string[] lines)
        {
            StringBuilder printed = new StringBuilder();
            foreach (string line in lines)
            {
                // Output is joined in command order, with nothing between the parts.
                printed.Append(game.Execute(line));
            }
            return printed.ToString();
        }

        public void Dispose()
        {
            // Removes the save folder and everything in it; the game is never quit here.
            Directory.Delete(sDir, true);
        }
    }
}
