/*
 * Drives Scramble through its own start-up, toolbar and forms, then checks the game's state
 * through the round and form fields read with Ui.get, and the files it leaves behind. Most tests
 * start the game as a trial copy with Game.runAsTrial and act inside the running main window.
 * Handlers for forms that will open are registered with Ui.when before the tap that opens them.
 * Files are deleted before a run, so what is read afterwards comes from that run alone.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DalbeTro.Tests
{
    public class ScrambleTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with no kept settings,
        /// no game running and no trial game counted.
        /// </summary>
        public ScrambleTests()
        {
            Game.fresh();
        }

        /// <summary>
        /// Read again on each use, so after Start it returns the current round rather than an
        /// earlier one.
        /// </summary>
        static rounds round { get { return (rounds)Ui.get(typeof(game), "round"); } }

        /// <summary>
        /// Compares letters regardless of order, e.g. both "tea" and "eat" become "aet".
        /// </summary>
        static string sorted(string letters)
        {
            return new string(letters.OrderBy(c => c).ToArray());
        }

        [Fact]
        public void startUpAsksATrialCopyToRegisterAndAWrongCodeIsLogged()
        {
            string log = Path.Combine(Path.GetDirectoryName(typeof(ScrambleTests).Assembly.Location), "registration.log");
            File.Delete(log);
            // Register is clicked twice, first with an empty code and then with "12345", and Trial
            // is clicked only after both are refused.
            Program.run(window => Assert.True(registration.trialVersion), () => Ui.when(f => f is registrationForm, f =>
            {
                var form = (registrationForm)f;
                Assert.Equal("Pocket PC Owner", form.ownerNameValue.Text);
                form.registerButton.click();
                form.regCode.Text = "12345";
                form.registerButton.click();
                form.trialButton.click();
            }));
            // One refusal message is expected for each Register click.
            Assert.Equal(2, Ui.messages.Count(m => m == "Registration code did not validate.  Please re-enter the code."));
            Assert.Contains(Ui.messages, m => m.StartsWith("Trial mode activated."));
            Assert.Equal(new[] { "Scramble", "'Pocket PC Owner'", "12345", "Didn't validate" }, File.ReadAllLines(log));
        }

        [Fact]
        public void aNewGameHandsEveryLetterOfWordZeroToOneSideWord()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                Assert.True(common.gameRunning);
                string special = "";
                for (int w = 1; w <= options.words; w++)
                {
                    words side = round.word[w];
                    // Collects the letters of this side word whose positions are flagged special,
                    // looking only at the first length positions.
                    string share = new string(Enumerable.Range(0, side.length).Where(i => side.special[i]).Select(i => side.value[i]).ToArray());
                    Assert.NotEqual("", share);
                    special += share;
                }
                // The sorted strings match only if every letter of word 0 was handed to exactly
                // one side word, as selectSpecialLetters does.
                Assert.Equal(sorted(round.word[0].value), sorted(special));
            });
        }

        [Fact]
        public void aFinishedSideWordSendsItsLettersToWordZero()
        {
            string sounds = Path.GetTempFileName();
            // The variable is cleared in finally so later tests don't log their sounds into this
            // file.
            Environment.SetEnvironmentVariable("DALBETRO_SOUND_LOG", sounds);
            try
            {
                Game.runAsTrial(window =>
                {
                    Program.toolbar(Program.tool.start);
                    words side = round.word[1];
                    // Counted before finishing, because finishing the word moves its special
                    // letters into word 0.
                    int specials = side.special.Take(side.length).Count(s => s);
                    game.finishWord(1);
                    Assert.Equal(specials, round.word[0].chars.Count(c => c != ' '));
                });
                Assert.Contains("wordFinished.wav", File.ReadAllText(sounds));
            }
            finally { Environment.SetEnvironmentVariable("DALBETRO_SOUND_LOG", null); }
        }

        [Fact]
        public void buyingALetterWaitsOutItsCountdown()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                var buy = (ttButton)Ui.get(typeof(game), "buyLetterButton");
                // Waits up to 8 seconds (80 × 100 ms) for the button to appear.
                for (int i = 0; i < 80 && !buy.visible; i++) Program.wait(100);
                Ui.tap(buy);
                Assert.Equal(1, round.letterBuys);
                Assert.False(buy.visible);
                // Three seconds in, the countdown is still running, so the next tap must not buy a
                // second letter.
                Program.wait(3000);
                Ui.tap(buy);
                Assert.Equal(1, round.letterBuys);
                // Gives the countdown up to 4 more seconds to end and show the button again.
                for (int i = 0; i < 40 && !buy.visible; i++) Program.wait(100);
                Assert.True(buy.visible);
            });
        }

        [Fact]
        public void endingTheGameShowsTheResultsAndKeepsTheStatistics()
        {
            string dat = Path.Combine(Path.GetDirectoryName(typeof(ScrambleTests).Assembly.Location), "Scramble.dat");
            // Deleting the file first means its existence after the run proves this game wrote it.
            File.Delete(dat);
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                bool shown = false;
                // Registered before End, so the results form is closed as soon as it opens and End
                // can return.
                Ui.when(f => f is resultsForm, f => { shown = true; f.Close(); });
                Program.toolbar(Program.tool.end);
                Assert.True(shown);
                Assert.False(common.gameRunning);
            });
            Assert.True(File.Exists(dat));
        }

        [Fact]
        public void optionsThatNoWordsFitStartNoGame()
        {
            Game.runAsTrial(window =>
            {
                // the dictionary is left with no word of 16 letters
                for (string word; (word = dictionary.getWordIndexedWithLength(0, 16, 16)) != ""; )
                    dictionary.removeWord(word);
                options.minWordSize = 16;
                options.maxWordSize = 16;
                Program.toolbar(Program.tool.start);
                Assert.Contains("Unable to find word combination matching options.", Ui.messages);
                Assert.False(common.gameRunning);
                Program.toolbar(Program.tool.end);
            });
        }

        [Fact]
        public void theWordSearchesEndAndFindLongWordsStarts()
        {
            Game.runAsTrial(window =>
            {
                // no two-letter word holds three z's: the search comes back to its first word and ends
                var search = System.Threading.Tasks.Task.Run(() => dictionary.getWordIndexedWithLength(0, 2, 2, "zzz"));
                // The timeout turns a search that never ends into a failed test instead of a hang.
                Assert.True(search.Wait(10000));
                Assert.Equal("", search.Result);
                Game.longStartsStartLongerWords();
            });
        }

        [Fact]
        public void optionsDefaultPicksStandard7AndSettingsAreKept()
        {
            Game.runAsTrial(window =>
            {
                Ui.when(f => f is optionsForm, f =>
                {
                    Ui.tap(Ui.get(typeof(options), "defaultButton"));
                    Assert.Equal("Standard7", ((optionsForm)f).dictionaryCombo.SelectedItem);
                    ((optionsForm)f).wordsCombo.SelectedItem = "3";
                    f.Close();
                });
                Program.toolbar(Program.tool.options);
                Assert.Equal(3, options.words);
            });
            // A second run of the program without fresh() in between shows that the chosen word
            // count was kept.
            Game.runAsTrial(window => Assert.Equal(3, options.words));
        }

        [Fact]
        public void theTrialEndsAfterTwoGames()
        {
            Game.runAsTrial(window => Game.twoGamesThenARefusedOneRecordsNothingMore());
            Assert.Contains(Ui.messages, m => m.StartsWith("The trial version of Scramble is limited to only 2 games."));
        }
    }
}
