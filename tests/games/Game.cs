// Test helper shared by the games' tests (FreeDict has no games, registration or trial).
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace DalbeTro.Tests
{
    static class Game
    {
        /// <summary>What a new process of the game starts with: no settings kept, no game, no trial game counted.</summary>
        public static void fresh()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\DalbeTro", false);
            common.gameRunning = false;
            registration.trialVersionGameCount = 0;
        }

        /// <summary>Starts the game as a trial copy: its registration screen is answered with Trial.</summary>
        public static void runAsTrial(Action<mainWindow> job)
        {
            Program.run(job, () => Ui.when(f => f is registrationForm, f => ((registrationForm)f).trialButton.click()));
        }

        /// <summary>Looks a word up in the loaded dictionary, from the start of its block.</summary>
        public static bool check(string word, out bool startsWords)
        {
            int startsIndex = 0;
            return dictionary.check(new myString(word), out startsWords, ref startsIndex);
        }

        /// <summary>Letters that run on into a word's second or third int start longer words.</summary>
        public static void longStartsStartLongerWords()
        {
            foreach (string start in new[] { "abbreviat", "anesthesiologis" })
            {
                bool startsWords;
                Assert.False(check(start, out startsWords));
                Assert.True(startsWords, start);
            }
        }

        /// <summary>A button's flash ends once its count runs out, so that it can flash again.</summary>
        public static void flashRunsOut(ttButton button)
        {
            button.flashCount = 1;
            button.flashInterval = 10;
            button.flashing = true;
            Program.wait(300);
            Assert.False(button.flashing);
        }

        /// <summary>
        /// Plays a trial's two games through End; then Start is refused and no game runs, and End
        /// shows the last game again without recording it in the statistics file.
        /// </summary>
        public static void twoGamesThenARefusedOneRecordsNothingMore()
        {
            for (int i = 0; i < 2; i++)
            {
                Program.toolbar(Program.tool.start);
                Assert.True(common.gameRunning);
                Ui.when(f => f is resultsForm, f => f.Close());
                Program.toolbar(Program.tool.end);
            }
            string dat = Path.Combine(common.gameFolder, common.gameName) + ".dat";
            byte[] recorded = File.ReadAllBytes(dat);
            Program.toolbar(Program.tool.start);
            Assert.False(common.gameRunning);
            Ui.when(f => f is resultsForm, f => f.Close());
            Program.toolbar(Program.tool.end);
            Assert.Equal(recorded, File.ReadAllBytes(dat));
        }
    }
}
