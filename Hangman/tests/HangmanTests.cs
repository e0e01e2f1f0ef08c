/*
 * Plays the hangman game through Program.run and toolbar commands, reading private game fields by
 * name through Ui.get. Letters are guessed by tapping the matching tile. Dialogs are met with
 * Ui.when handlers set up before the call that opens them, and prompts with Ui.answer. Some tests
 * touch files beside the test assembly or in the game folder, or set environment variables, and
 * restore them in finally. Each of the three classes resets state in its constructor, which xUnit
 * runs before every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DalbeTro.Tests
{
    public class HangmanTests
    {
        public HangmanTests()
        {
            Game.fresh();
        }

        [Fact]
        public void startsWithItsToolbarAndTheDefaultDictionary()
        {
            Program.run(window =>
            {
                // Twelve buttons docked at the bottom, Standard7 loaded with over 5000 words, and
                // common words each pass Game.check; a clean start shows no message.
                Assert.Equal(12, common.toolBar.Buttons.Count);
                Assert.Equal(DockStyle.Bottom, common.toolBar.Dock);
                Assert.Equal("Standard7", options.dictionaryName);
                Assert.True(dictionary.numberOfWords > 5000);
                // it holds the everyday words
                bool startsWords;
                foreach (string word in new[] { "cat", "car", "kind", "flash" })
                    Assert.True(Game.check(word, out startsWords), word);
            });
            Assert.Empty(Ui.messages);
        }

        [Fact]
        public void aGameStartsFromTheToolbarAndItsClockCountsDown()
        {
            Program.run(window =>
            {
                Program.toolbar(Program.tool.start);
                Assert.True(common.gameRunning);
                int before = game.secondsLeft;
                // After 2.5 s the clock should have lost one to three seconds, say from 120 to
                // within 117..119, allowing for where ticks fall. The label shows the same value
                // through common.timeString.
                Program.wait(2500);
                Assert.InRange(game.secondsLeft, before - 3, before - 1);
                Assert.Equal(common.timeString(game.secondsLeft), window.time.Text);
            });
        }

        /// <summary>
        /// Read by name on every use, so it always follows the current game's word.
        /// </summary>
        static string word { get { return (string)Ui.get(typeof(game), "word"); } }

        /// <summary>Taps the tile of a letter in the letters box.</summary>
        static void guess(mainWindow window, char letter)
        {
            var tiles = (letterStruct[])Ui.get(typeof(game), "letters");
            // Tiles hold upper-case letters, so the guess is upper-cased first, and First throws
            // if no tile has it. The tap goes to the tile's centre: x 10 and width 30 give 25.
            letterStruct tile = tiles.First(t => t.value == char.ToUpper(letter));
            Ui.tap(window.letters, tile.x + tile.width / 2, tile.y + tile.height / 2);
        }

        static string guessed()
        {
            // Only the first word.Length slots are read, ignoring any beyond the word. A
            // three-letter word with just its first letter found gives that letter and two spaces.
            return new string(((letterStruct[])Ui.get(typeof(game), "guessedWord")).Take(word.Length).Select(t => t.value).ToArray());
        }

        [Fact]
        public void guessingFillsTheWordOrDrawsTheGallows()
        {
            Program.run(window =>
            {
                Program.toolbar(Program.tool.start);
                char good = word[0];
                guess(window, good);
                // The expected pattern keeps every occurrence of the guessed letter and puts
                // spaces everywhere else.
                Assert.Equal(new string(word.Select(c => c == good ? c : ' ').ToArray()), guessed());
                // The bad guess is the first of these letters absent from the word; First throws
                // if the word held all eight. One wrong guess counts once and shows the
                // bad-letters area.
                char bad = "ZQXJKVWY".First(c => word.IndexOf(c) < 0);
                guess(window, bad);
                Assert.Equal(1, (int)Ui.get(typeof(game), "numBadLetters"));
                Assert.True(window.badLetters.Visible);
            });
        }

        [Fact]
        public void twoPlayersPlayTheSameWordsAndANewGameAsksFirst()
        {
            Program.run(window =>
            {
                // In two-player mode, a second start asks about aborting, and No keeps the word.
                // Ending the game moves currentPlayer to 1 with the same word, and ending again
                // stops play.
                options.gameMode = options.gameModes.twoPlayer;
                Program.toolbar(Program.tool.start);
                string first = word;
                Ui.answer("abort the current game", DialogResult.No);
                Program.toolbar(Program.tool.start);
                Assert.Equal(first, word);
                Ui.when(f => f is resultsForm, f => f.Close());
                Program.toolbar(Program.tool.end);
                Assert.Equal(first, word);
                Assert.Equal(1, game.currentPlayer);
                Program.toolbar(Program.tool.end);
                Assert.False(common.gameRunning);
            });
            Assert.Contains("Player 1 - Hit OK when ready to start game.", Ui.messages);
            Assert.Contains("Player 2 - Hit OK when ready to start game.", Ui.messages);
        }

        [Fact]
        public void pauseStopsTheClockAndHidesTheBoard()
        {
            Program.run(window =>
            {
                Program.toolbar(Program.tool.start);
                int left = 0;
                bool hidden = false;
                // The pause prompt is matched by its text. While it is open, the clock must stand
                // still over 2.2 s and the board stay hidden; OK then resumes with the board
                // shown.
                Ui.when(f => Ui.message(f) == "Hit OK when ready to resume.", f =>
                {
                    left = game.secondsLeft;
                    Program.wait(2200);
                    hidden = !window.letters.Visible;
                    Assert.Equal(left, game.secondsLeft);
                    Ui.close(f, DialogResult.OK);
                });
                Program.toolbar(Program.tool.pause);
                Assert.True(hidden);
                Assert.True(window.letters.Visible);
            });
        }

        [Fact]
        public void endingTheGameShowsTheResultsAndKeepsTheHighScores()
        {
            // The .dat file is deleted first so the check after the run proves this run wrote it.
            string dat = Path.Combine(Path.GetDirectoryName(typeof(HangmanTests).Assembly.Location), "Hangman.dat");
            File.Delete(dat);
            Program.run(window =>
            {
                Program.toolbar(Program.tool.start);
                string played = word;
                resultsForm shown = null;
                string caption = null;
                Ui.when(f => f is resultsForm, f =>
                {
                    shown = (resultsForm)f;
                    Assert.False(shown.playerCombo.Visible);
                    // High Scores, then Clear High Scores answered No: only these options' list goes
                    Ui.when(g => g is highScoresForm, g =>
                    {
                        // The confirmation is matched on the start of its text, with a null
                        // message taken as empty. Its caption is kept for the check below.
                        Ui.when(m => (Ui.message(m) ?? "").StartsWith("Reset all statistics?"), m => { caption = m.Text; Ui.close(m, DialogResult.No); });
                        Ui.tap(Ui.get(typeof(highScores), "clearHighScoresButton"));
                        // The high scores form is closed here only if it is not already disposed.
                        if (!g.IsDisposed) g.Close();
                    });
                    Ui.tap(Ui.get(typeof(results), "highScoresButton"));
                    f.Close();
                });
                Program.toolbar(Program.tool.end);
                Assert.NotNull(shown);
                Assert.Equal("Hangman", caption);
                Assert.Equal("Game Over", window.time.Text);
                // The finished word is recorded as the first word of player 0.
                Assert.Equal(played, game.player[0].words[0]);
            });
            Assert.True(File.Exists(dat));
        }

        [Fact]
        public void replayFromTheResultsPlaysTheSameWordAgain()
        {
            Program.run(window =>
            {
                Program.toolbar(Program.tool.start);
                string played = word;
                // Replay from the results starts play again with the same word.
                Ui.when(f => f is resultsForm, f => Ui.tap(Ui.get(typeof(results), "replayButton")));
                Program.toolbar(Program.tool.end);
                Assert.True(common.gameRunning);
                Assert.Equal(played, word);
            });
        }

        [Fact]
        public void optionsAreAppliedOnCloseKeptForTheNextStartAndDefaultPicksStandard7()
        {
            Program.run(window =>
            {
                Ui.when(f => f is optionsForm, f =>
                {
                    var form = (optionsForm)f;
                    form.gameTypeCombo.SelectedItem = "Frantic";
                    // Frantic disables the game time list, and the first game type enables it
                    // again.
                    Assert.False(form.gameTimeCombo.Enabled);
                    form.gameTypeCombo.SelectedIndex = 0;
                    Assert.True(form.gameTimeCombo.Enabled);
                    form.scoringCombo.SelectedItem = "Letters";
                    form.soundsOption.Checked = false;
                    // a list to pick from, not a box to type in
                    form.gameTimeCombo.Text = "abc";
                    f.Close();
                });
                Program.toolbar(Program.tool.options);
                // Closing the form applies the scoring and sound choices.
                Assert.Equal(options.scoringTypes.letters, options.scoring);
                Assert.False(options.playSounds);

                Ui.when(f => f is optionsForm, f =>
                {
                    var form = (optionsForm)f;
                    // Default resets the form to Standard7 and Words scoring, but Cancel discards
                    // that, so scoring stays Letters.
                    Ui.tap(Ui.get(typeof(options), "defaultButton"));
                    Assert.Equal("Standard7", form.dictionaryCombo.SelectedItem);
                    Assert.Equal("Words", form.scoringCombo.SelectedItem);
                    Ui.tap(Ui.get(typeof(options), "cancelButton"));
                });
                Program.toolbar(Program.tool.options);
                Assert.Equal(options.scoringTypes.letters, options.scoring);
            });
            // A new start with no reset in between still scores by Letters, so closing the form
            // also stored the choice.
            Program.run(window => Assert.Equal(options.scoringTypes.letters, options.scoring));
        }

        [Fact]
        public void theTrialEndsAfterTwoGames()
        {
            Program.run(window =>
            {
                Assert.True(registration.trialVersion);
                // The count is zeroed so the shared helper begins with no trial games played.
                registration.trialVersionGameCount = 0;
                Game.twoGamesThenARefusedOneRecordsNothingMore();
            });
            Assert.Contains(Ui.messages, m => m.StartsWith("The trial version of Hangman is limited to only 2 games."));
        }

        [Fact]
        public void helpShowsTheHangmanPageShippedBesideTheGame()
        {
            string log = Path.GetTempFileName(), viewer = log + ".sh";
            // A shell script that writes its arguments to a temp log is made executable and set as
            // MONO_HELP_VIEWER; the old value is restored in finally.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            string saved = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                Program.run(window =>
                {
                    Program.toolbar(Program.tool.help);
                    // Polls up to 100 times at 50 ms, about 5 s in all, until the viewer has
                    // written to the log.
                    for (int i = 0; i < 100 && File.ReadAllText(log) == ""; i++) Program.wait(50);
                });
                // The viewer is passed only the page's file name, and that page in the game folder
                // mentions Hangman.
                Assert.Equal("DalbeTroHangman.htm", File.ReadAllText(log).Trim());
                Assert.Contains("Hangman", File.ReadAllText(Path.Combine(common.gameFolder, "DalbeTroHangman.htm")));
            }
            finally { Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", saved); }
        }

        [Fact]
        public void soundsPlayOnlyWhenSoundsAreOn()
        {
            string log = Path.GetTempFileName();
            // This variable names a log file for played sounds, and it is cleared in finally.
            Environment.SetEnvironmentVariable("DALBETRO_SOUND_LOG", log);
            try
            {
                Program.run(window =>
                {
                    options.playSounds = false;
                    Program.toolbar(Program.tool.start);
                    // With sounds off, starting logs nothing; with them on, one guess logs an
                    // entry ending in letterClick.wav.
                    Assert.Equal("", File.ReadAllText(log));
                    options.playSounds = true;
                    guess(window, word[0]);
                });
                Assert.EndsWith("letterClick.wav", File.ReadAllText(log).Trim());
            }
            finally { Environment.SetEnvironmentVariable("DALBETRO_SOUND_LOG", null); }
        }

        [Fact]
        public void playIsLoggedToTheAutosaveFile()
        {
            Program.run(window =>
            {
                Program.toolbar(Program.tool.start);
                guess(window, word[0]);
                string sav = Path.Combine(common.gameFolder, "Hangman.sav");
                string text;
                // FileShare.ReadWrite lets this read open succeed even while another handle has
                // the file open for writing.
                using (var reader = new StreamReader(new FileStream(sav, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    text = reader.ReadToEnd();
                Assert.Contains(word, text);
                // After one start and one guess, the log must hold the word and more than two
                // lines.
                Assert.True(text.Split('\n').Length > 2);
            });
        }

        [Fact]
        public void theDictionaryEditorStatusSaysWhatWasDone()
        {
            Program.run(window =>
            {
                Ui.when(f => f is dictionaryEditor, f =>
                {
                    var editor = (dictionaryEditor)f;
                    editor.newWord.Text = "quick";
                    Ui.tap(dictionary.removeButton);
                    // Removing "quick" shows the word in quotes and the action taken.
                    Assert.Equal("'quick'", editor.statusWord.Text);
                    Assert.Equal("removed", editor.statusAction.Text);
                    // typed text is taken as the words are stored: lower case, two letters or more
                    editor.newWord.Text = "1a";
                    editor.newWord.Text = "Flash";
                    // "Flash" in mixed case still finds its stored word, while the single letter
                    // "k" reports not removed.
                    Ui.tap(dictionary.removeButton);
                    Assert.Equal("removed", editor.statusAction.Text);
                    editor.newWord.Text = "k";
                    Ui.tap(dictionary.removeButton);
                    Assert.Equal("not removed", editor.statusAction.Text);
                    // Clear answered No clears nothing and says nothing was cleared
                    Ui.answer("Clear the dictionary?", DialogResult.No);
                    // menuClear_Click is called directly, so its prompt is answered beforehand.
                    dictionary.menuClear_Click();
                    Assert.Equal("", editor.statusAction.Text);
                    f.Close();
                });
                Program.toolbar(Program.tool.dictionary);
            });
        }
    }

    /// <summary>Settings kept from an earlier start, and the editor's dictionaries.</summary>
    public class HangmanSettingsTests
    {
        public HangmanSettingsTests()
        {
            Game.fresh();
        }

        [Fact]
        public void aStoredGameModeTheOptionsDoNotListIsNotTaken()
        {
            // A game mode of "2" is stored before start; the game falls back to single player, and
            // the options form still opens.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\DalbeTro\Hangman").SetValue("GameMode", "2");
            Program.run(window =>
            {
                Assert.Equal(options.gameModes.singlePlayer, options.gameMode);
                bool shown = false;
                Ui.when(f => f is optionsForm, f => { shown = true; Ui.tap(Ui.get(typeof(options), "cancelButton")); });
                Program.toolbar(Program.tool.options);
                Assert.True(shown);
            });
        }

        [Fact]
        public void aWordAddedAfterSwitchingDictionariesGoesIntoItsBlock()
        {
            Program.run(window =>
            {
                Ui.when(f => f is dictionaryEditor, f =>
                {
                    var editor = (dictionaryEditor)f;
                    // The dictionary is cleared with Yes and "cat" added. Standard7 is then picked
                    // from the Use Dictionary menu and "catzz" added, after which the new word,
                    // "cat" and a Standard7 word are all found.
                    Ui.answer("Clear the dictionary?", DialogResult.Yes);
                    dictionary.menuClear_Click();
                    editor.newWord.Text = "cat";
                    Ui.tap(dictionary.addButton);
                    editor.menuUseDictionary.MenuItems.Cast<MenuItem>().First(m => m.Text == "Standard7").PerformClick();
                    editor.newWord.Text = "catzz";
                    Ui.tap(dictionary.addButton);
                    bool startsWords;
                    foreach (string word in new[] { "catzz", "cat", "cell" })
                        Assert.True(Game.check(word, out startsWords), word);
                    f.Close();
                });
                Program.toolbar(Program.tool.dictionary);
            });
        }
    }

    /// <summary>Colours, in a class of their own: their dialog opens inside the options dialog.</summary>
    public class HangmanColoursTests
    {
        public HangmanColoursTests()
        {
            Game.fresh();
        }

        [Fact]
        public void customColoursFromOptionsAreAppliedAndKeptForTheNextStart()
        {
            Program.run(window =>
            {
                int controls = window.Controls.Count;
                Ui.when(f => f is optionsForm, f =>
                {
                    // The colours dialog is opened from within the options handler by colors.ask.
                    // Its own handler picks the Custom theme, red button backs and blue die text.
                    Ui.when(g => g is colorsPrompt, g =>
                    {
                        var prompt = (colorsPrompt)g;
                        prompt.themeCombo.SelectedItem = "Custom";
                        prompt.buttonBackCombo.SelectedItem = "Red";
                        prompt.dieForeCombo.SelectedItem = "Blue";
                        g.Close();
                    });
                    colors.ask(f);
                    // The options form is then cancelled, yet the colour choices stay applied.
                    options.cancelClick(f);
                });
                Program.toolbar(Program.tool.options);
                Assert.Equal(System.Drawing.Color.Red, colors.buttonBack);
                // the redrawn board replaces its pictures, it does not add to them
                Assert.Equal(controls, window.Controls.Count);
            });
            Program.run(window =>
            {
                // The next start reads back the colour names that were chosen.
                Assert.Equal("Red", colors.buttonBackName);
                Assert.Equal("Blue", colors.dieForeName);
            });
        }
    }
}
