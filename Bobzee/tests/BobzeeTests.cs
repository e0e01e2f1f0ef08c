/*
 * Drives the dice word game end to end and checks what it shows. Each test resets state, runs the
 * program as a trial, and plays through toolbar commands and taps on die cells. Private game
 * fields are read by name through Ui.get. On the board, row 0 is the rolled top row, lower rows
 * take placed dice, and a space marks an empty cell. Dialog handlers and prompt answers are set up
 * before the call that raises them, and messages are checked after the run.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DalbeTro.Tests
{
    public class BobzeeTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this reset runs before each one and no
        /// test inherits another's game.
        /// </summary>
        public BobzeeTests()
        {
            Game.fresh();
        }

        /// <summary>Taps the die cell at row, col of the board.</summary>
        static void tap(mainWindow window, int row, int col)
        {
            // Taps the centre of the square cell: with a letterSize of 40, row 1 and column 2 give
            // x = 2*40+20 = 100 and y = 1*40+20 = 60.
            Ui.tap(window.letters, col * game.letterSize + game.letterSize / 2, row * game.letterSize + game.letterSize / 2);
        }

        static char at(int row, int col) { return game.p.letters[row, col].value; }

        [Fact]
        public void startUpRegistersOrGoesOnAsATrial()
        {
            // The first callback checks trial status once the window is up. The second answers the
            // registration form by entering a code that fails to validate, then choosing the
            // trial.
            Program.run(window => Assert.True(registration.trialVersion), () => Ui.when(f => f is registrationForm, f =>
            {
                var form = (registrationForm)f;
                form.regCode.Text = "999";
                form.registerButton.click();
                form.trialButton.click();
            }));
            // Both messages are looked for among all those shown during the run, so their order is
            // not checked.
            Assert.Contains("Registration code did not validate.  Please re-enter the code.", Ui.messages);
            Assert.Contains(Ui.messages, m => m.StartsWith("Trial mode activated."));
        }

        [Fact]
        public void aNewGameRollsTheTopRowAndDiceMoveIntoTheWordRows()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                Assert.True(common.gameRunning);
                // A new game fills all seven top-row cells, columns 0 to 6.
                Assert.All(Enumerable.Range(0, 7), col => Assert.NotEqual(' ', at(0, col)));
                char die = at(0, 0);
                // Tapping a top-row die and then a row 1 cell moves the die: row 0 of that column
                // empties and the die lands below.
                tap(window, 0, 0);
                tap(window, 1, 0);
                Assert.Equal(die, at(1, 0));
                Assert.Equal(' ', at(0, 0));
                // tapped twice, a placed die goes back to the top row
                tap(window, 1, 0);
                tap(window, 1, 0);
                Assert.Equal(' ', at(1, 0));
                Assert.Equal(die, at(0, 0));
            });
        }

        [Fact]
        public void rollDiceRerollsTheTopRowTwiceARound()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                tap(window, 0, 0);
                tap(window, 2, 0);
                object roll = Ui.get(typeof(game), "ttRollDiceButton");
                for (int i = 1; i <= 3; i++)
                {
                    Ui.tap(roll);
                    // Math.Min(i, 3) equals i for every i from 1 to 3, so the roll counter is
                    // expected to read 1, 2, 3 after each tap.
                    Assert.Equal(Math.Min(i, 3), (int)Ui.get(typeof(game), "currentRoll"));
                }
                // The die placed in row 2 before rolling is left in place by the rerolls, and the
                // pending selection is cleared to -1.
                Assert.NotEqual(' ', at(2, 0));
                Assert.Equal(-1, (int)Ui.get(typeof(game), "selectedLettersRow"));
            });
        }

        [Fact]
        public void scoringChanceEndsTheRoundAndASelectionDoesNotCarryOver()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                tap(window, 0, 3);
                // Tapping a top-row die selects row 0. After scoring chance, the round moves to 1,
                // chance is marked used and shown, and the selection is reset so it does not reach
                // the next round.
                Assert.Equal(0, (int)Ui.get(typeof(game), "selectedLettersRow"));
                Ui.tap(Ui.get(typeof(game), "ttChance"));
                Assert.Equal(1, (int)Ui.get(typeof(game), "currentRound"));
                Assert.True(game.p.usedChance);
                Assert.Equal(game.p.chance.ToString(), window.chance.Text);
                Assert.Equal(-1, (int)Ui.get(typeof(game), "selectedLettersRow"));
            });
        }

        [Fact]
        public void optionsDefaultPicksStandard7AndSettingsAreKept()
        {
            Game.runAsTrial(window =>
            {
                // Inside the handler, the default button picks Standard7 and sounds are turned off
                // before the form closes.
                Ui.when(f => f is optionsForm, f =>
                {
                    Ui.tap(Ui.get(typeof(options), "defaultButton"));
                    Assert.Equal("Standard7", ((optionsForm)f).dictionaryCombo.SelectedItem);
                    ((optionsForm)f).soundsOption.Checked = false;
                    f.Close();
                });
                Program.toolbar(Program.tool.options);
                Assert.Equal("Standard7", options.dictionaryName);
                Assert.False(options.playSounds);
            });
            // A second start in the same test, with no reset between, still has sounds off, so the
            // setting outlives the run.
            Game.runAsTrial(window => Assert.False(options.playSounds));
        }

        [Fact]
        public void endingAGameLeavesNoScoreOnOffer()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                ttButton chance = (ttButton)Ui.get(typeof(game), "ttChance");
                Assert.True(chance.visible);
                Ui.when(f => f is resultsForm, f => f.Close());
                Program.toolbar(Program.tool.end);
                Assert.Equal("Game Over", window.status.Text);
                Assert.False(chance.visible);
            });
        }

        [Fact]
        public void changingTheGameModeDuringAGameEndsIt()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                Ui.when(f => f is optionsForm, f =>
                {
                    ((optionsForm)f).gameModeCombo.SelectedIndex = 1;
                    // Picking another game mode mid-game raises an abort prompt, answered Yes. The
                    // game then ends, the chance button hides and no save file is left.
                    Ui.answer("abort", DialogResult.Yes);
                    f.Close();
                });
                Program.toolbar(Program.tool.options);
                Assert.Equal("Game Over", window.status.Text);
                Assert.False(((ttButton)Ui.get(typeof(game), "ttChance")).visible);
                Assert.False(File.Exists(Path.Combine(common.gameFolder, "Bobzee.sav")));
            });
        }

        [Fact]
        public void aColourChangeRedrawsTheDiceInPlaceAndABonusFlashesAgain()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                // The count is taken first to show that the colour redraw adds no controls; the
                // vowels bonus button is then expected to flash again.
                int controls = window.Controls.Count;
                game.colorsChanged();
                Assert.Equal(controls, window.Controls.Count);
                Game.flashRunsOut((ttButton)Ui.get(typeof(game), "ttVowels"));
            });
        }

        [Fact]
        public void theTrialEndsAfterTwoGames()
        {
            Game.runAsTrial(window =>
            {
                letterStruct[,] last = null;
                // Each pass keeps the current board, then answers Yes and starts. Pass 1 keeps
                // game 1's board and starts game 2; pass 2 keeps game 2's board before the refused
                // third start.
                for (int i = 0; i < 3; i++)
                {
                    last = game.p.letters;
                    Ui.answer("abort", DialogResult.Yes);
                    Program.toolbar(Program.tool.start);
                }
                // the refused third game leaves the second one as it was, and it redraws
                Assert.True(common.gameRunning);
                // Same checks object identity, which rules out a new board that happens to hold
                // the same letters.
                Assert.Same(last, game.p.letters);
                game.colorsChanged();
            });
            Assert.Contains(Ui.messages, m => m.StartsWith("The trial version of Bobzee is limited to only 2 games."));
        }
    }
}
