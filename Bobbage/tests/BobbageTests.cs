/*
 * xUnit tests drive Bobbage through its real window. Most of them start a trial run, press toolbar
 * tools, tap board squares and click game buttons. Dialogs are answered by Ui.when handlers
 * registered before the step that opens them. Board state is read straight from game's fields
 * gameBoard, boardSize and diceRow. The tray is taken as the rows from diceRow - 1 to the last
 * row. Shown messages are checked through Ui.messages, some of them after the run has returned.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DalbeTro.Tests
{
    public class BobbageTests
    {
        public BobbageTests()
        {
            // xUnit builds a new instance for each test, so Game.fresh runs before every test and
            // no board or option set in one test reaches the next.
            Game.fresh();
        }

        /// <summary>
        /// The board is indexed [x, y], column first, and a space marks an empty square.
        /// </summary>
        static char[,] board { get { return (char[,])Ui.get(typeof(game), "gameBoard"); } }
        static int size { get { return (int)Ui.get(typeof(game), "boardSize"); } }
        static int diceRow { get { return (int)Ui.get(typeof(game), "diceRow"); } }

        /// <summary>Taps square x, y of the board.</summary>
        static void tap(mainWindow window, int x, int y)
        {
            // Taps the centre of a square so rounding cannot reach a neighbour; with a grid of 20,
            // square (4, 3) is tapped at pixel (90, 70).
            int grid = (int)Ui.get(typeof(game), "gridSpacing");
            Ui.tap(window.gameBoard, x * grid + grid / 2, y * grid + grid / 2);
        }

        static string tray()
        {
            string letters = "";
            // Letters are read row by row, left to right, so tests that compare trays across rolls
            // or players sort them first.
            for (int y = diceRow - 1; y < size; y++)
                for (int x = 0; x < size; x++)
                    if (board[x, y] != ' ') letters += board[x, y];
            return letters;
        }

        [Fact]
        public void startUpRegistersOrGoesOnAsATrial()
        {
            // The code "999" is refused first, leaving the form open for the trial button, and the
            // lambda checks trialVersion while the window runs.
            Program.run(window => Assert.True(registration.trialVersion), () => Ui.when(f => f is registrationForm, f =>
            {
                var form = (registrationForm)f;
                form.regCode.Text = "999";
                form.registerButton.click();
                form.trialButton.click();
            }));
            Assert.Contains("Registration code did not validate.  Please re-enter the code.", Ui.messages);
            Assert.Contains(Ui.messages, m => m.StartsWith("Trial mode activated."));
        }

        [Fact]
        public void aNewGameRollsLettersWithinTheLimitsOntoTheTrayAndTheClockCounts()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                Assert.True(common.gameRunning);
                string letters = tray();
                Assert.Equal(options.numberOfLetters, letters.Length);
                // The vowel limit counts both wildcards and Y as vowels; the value sum uses
                // dice.letterScore, where wildcards score 0.
                Assert.InRange(letters.Count(c => "?#AEIOUY".IndexOf(c) >= 0), options.minVowelsLimit, options.maxVowelsLimit);
                Assert.InRange(letters.Sum(c => dice.letterScore(c)), options.minLetterValuesLimit, options.maxLetterValuesLimit);
                Assert.True(letters.Count(c => c == '?') <= 1 && letters.Count(c => c == '#') <= 1);
                int before = game.secondsLeft;
                // With a one-second clock, 2300 ms allows one to three ticks depending on when the
                // first one falls, hence the range before - 3 to before - 1.
                Program.wait(2300);
                Assert.InRange(game.secondsLeft, before - 3, before - 1);
            });
        }

        [Fact]
        public void diceMoveFromTheTrayOntoTheBoardAndBack()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                int trayRow = diceRow - 1;
                int x = Enumerable.Range(0, size).First(i => board[i, trayRow] != ' ');
                char die = board[x, trayRow];
                // One tap picks the die and a second tap places it; tapping the placed die twice
                // sends it back, so the tray is full again.
                tap(window, x, trayRow);
                tap(window, 4, 3);
                Assert.Equal(die, board[4, 3]);
                Assert.Equal(' ', board[x, trayRow]);
                tap(window, 4, 3);
                tap(window, 4, 3);
                Assert.Equal(' ', board[4, 3]);
                Assert.Equal(options.numberOfLetters, tray().Length);
            });
        }

        [Fact]
        public void aSplitBoardPlaysOnWithTimeLeftAndAGroupIsPickedOnceTimeIsUp()
        {
            Game.runAsTrial(window =>
            {
                options.gameType = options.gameTypes.gameOver;
                Program.toolbar(Program.tool.start);
                int trayRow = diceRow - 1;
                // The first two dice go to (2, 2) and (6, 5), which do not touch, so Check must
                // reject the board while play continues.
                int[] dice = Enumerable.Range(0, size).Where(i => board[i, trayRow] != ' ').Take(3).ToArray();
                tap(window, dice[0], trayRow);
                tap(window, 2, 2);
                tap(window, dice[1], trayRow);
                tap(window, 6, 5);
                Ui.tap(Ui.get(typeof(game), "checkButton"));
                Assert.Contains("Your game board is invalid.  All letters must be connected.", Ui.messages);
                Assert.True(common.gameRunning);
                // with time left play goes on: a tray die still moves onto the board
                char die = board[dice[2], trayRow];
                tap(window, dice[2], trayRow);
                tap(window, 4, 0);
                Assert.Equal(die, board[4, 0]);
                // once time is up, tapping a group keeps it, and the one board of the game is scored
                game.secondsLeft = 0;
                Ui.tap(Ui.get(typeof(game), "doneButton"));
                Assert.Equal("Pick words", window.timeLeft.Text);
                bool results = false;
                // The results handler is registered before the tap because that tap opens the
                // results form.
                Ui.when(f => f is resultsForm, f => { results = true; f.Close(); });
                tap(window, 2, 2);
                Assert.True(results);
                Assert.False(common.gameRunning);
                Assert.Equal(1, game.player[0].numBoards);
                Assert.Equal(' ', board[6, 5]);
                Assert.Equal(' ', board[4, 0]);
            });
        }

        [Fact]
        public void lettersInTheLastRowAreNotJoinedThroughTheTrayBelow()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                int trayRow = diceRow - 1;
                // x is the start of three filled tray squares side by side; the two placed dice go
                // above x and x + 2, so only a path through the tray row could link them.
                int x = Enumerable.Range(0, size - 2).First(i => board[i, trayRow] != ' ' && board[i + 1, trayRow] != ' ' && board[i + 2, trayRow] != ' ');
                // The range walks squares in row-major order from the start of the tray row, with
                // i % size as x and i / size as y. It skips the three tray dice under the target
                // squares.
                var dice = Enumerable.Range(trayRow * size, (size - trayRow) * size).Select(i => new { x = i % size, y = i / size })
                    .Where(d => board[d.x, d.y] != ' ' && !(d.y == trayRow && d.x >= x && d.x <= x + 2)).Take(2).ToArray();
                tap(window, dice[0].x, dice[0].y);
                tap(window, x, trayRow - 1);
                tap(window, dice[1].x, dice[1].y);
                tap(window, x + 2, trayRow - 1);
                Ui.tap(Ui.get(typeof(game), "checkButton"));
                Assert.Contains("Your game board is invalid.  All letters must be connected.", Ui.messages);
            });
        }

        [Fact]
        public void startingAGameWhileOneRunsAsksFirst()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                string letters = tray();
                bool asked = false;
                // Answering No keeps the running game, and the unchanged tray shows that nothing
                // was rolled again.
                Ui.when(f => (Ui.message(f) ?? "").Contains("abort the current game"), f => { asked = true; Ui.close(f, DialogResult.No); });
                Program.toolbar(Program.tool.start);
                Assert.True(asked);
                Assert.True(common.gameRunning);
                Assert.Equal(letters, tray());
            });
        }

        [Fact]
        public void wordsLongerThanOneIntStartLongerWords()
        {
            Game.runAsTrial(window => Game.longStartsStartLongerWords());
        }

        [Fact]
        public void aButtonFlashesAgainAfterItsFlashesRunOut()
        {
            Game.runAsTrial(window =>
            {
                var button = (ttButton)Ui.get(typeof(game), "newBoardButton");
                Game.flashRunsOut(button);
                // After Game.flashRunsOut, setting flashing again must still take effect.
                button.flashing = true;
                Assert.True(button.flashing);
                // a square too small for any text still gets the smallest font
                using (var g = window.CreateGraphics())
                    Assert.Equal(1, common.scaledFont(g, "X", 1, 1).Size);
            });
        }

        [Fact]
        public void doneScoresTheBoardAndDealsTheNext()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                // Done with no words placed still records one board and deals a full tray.
                Ui.tap(Ui.get(typeof(game), "doneButton"));
                Assert.Equal(1, game.player[0].numBoards);
                Assert.True(common.gameRunning);
                Assert.Equal(options.numberOfLetters, tray().Length);
            });
        }

        [Fact]
        public void newBoardRecordsTheSkippedBoard()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                string first = tray();
                // New board counts the skipped board as played, with a board score of 0.
                Ui.tap(Ui.get(typeof(game), "newBoardButton"));
                Assert.Equal(1, game.player[0].numBoards);
                Assert.Equal(0, game.player[0].boards[0].boardScore);
                Assert.True(common.gameRunning);
            });
        }

        [Fact]
        public void optionsAreKeptForTheNextStartAndATypedBoardIsPlayed()
        {
            Game.runAsTrial(window =>
            {
                Ui.when(f => f is optionsForm, f =>
                {
                    var form = (optionsForm)f;
                    // The defaults are restored first, so the dictionary is Standard7 before 20
                    // letters and the typed-board option are chosen.
                    Ui.tap(Ui.get(typeof(options), "defaultButton"));
                    Assert.Equal("Standard7", form.dictionaryCombo.SelectedItem);
                    form.numberOfLettersCombo.SelectedItem = "20";
                    form.enterBoardOption.Checked = true;
                    f.Close();
                });
                Program.toolbar(Program.tool.options);
                Assert.Equal(20, options.numberOfLetters);
                // The typed text is trimmed and upper-cased, so "catdog?" becomes seven letters.
                // With more than 18 letters the board is 12 squares wide, so the tray holds up to
                // 24 letters.
                Ui.when(f => f is textPromptForm, f => { ((textPromptForm)f).textBox.Text = "catdog?"; f.Close(); });
                Program.toolbar(Program.tool.start);
                Assert.Equal(12, size);
                Assert.Equal("?ACDGOT", new string(tray().OrderBy(c => c).ToArray()));
                // The typed-board option is switched off once used, so the next board is rolled.
                Assert.False(options.enterBoard);
            });
            // A second run still has 20 letters, which shows that options persist between starts.
            Game.runAsTrial(window => Assert.Equal(20, options.numberOfLetters));
        }

        [Fact]
        public void changingOptionsDuringAGameAsksAndEndsIt()
        {
            Game.runAsTrial(window =>
            {
                Program.toolbar(Program.tool.start);
                Ui.when(f => f is optionsForm, f =>
                {
                    ((optionsForm)f).gameTypeCombo.SelectedIndex = (int)options.gameTypes.franticGame;
                    // Registered from inside the options handler, so the abort question raised by
                    // closing the form is answered Yes.
                    Ui.answer("abort the current game", DialogResult.Yes);
                    f.Close();
                });
                Program.toolbar(Program.tool.options);
                Assert.False(common.gameRunning);
                // The aborted game leaves the window showing "Game Over" with the new-board button
                // hidden.
                Assert.Equal("Game Over", window.timeLeft.Text);
                Assert.False(((ttButton)Ui.get(typeof(game), "newBoardButton")).visible);
                // End then has no results of the aborted game to show
                Program.toolbar(Program.tool.end);
                // End runs after the abort and must leave the game type chosen in the form in
                // place.
                Assert.Equal(options.gameTypes.franticGame, options.gameType);
            });
        }

        [Fact]
        public void aFranticGameStartsAtAMinuteAndPlayerTwoGetsPlayerOnesBoard()
        {
            Game.runAsTrial(window =>
            {
                options.gameType = options.gameTypes.franticGame;
                options.gameMode = options.gameModes.twoPlayer;
                Program.toolbar(Program.tool.start);
                // A frantic game starts with 60 seconds on the clock.
                Assert.Equal(60, game.secondsLeft);
                string first = new string(tray().OrderBy(c => c).ToArray());
                // In two-player mode, End passes the turn to player two, whose tray holds the same
                // letters in any order.
                Program.toolbar(Program.tool.end);
                Assert.True(common.gameRunning);
                Assert.Equal(first, new string(tray().OrderBy(c => c).ToArray()));
            });
            // Checked after the run, since the ready prompt is shown during it.
            Assert.Contains("Player 2 - Hit OK when ready to start game.", Ui.messages);
        }

        [Fact]
        public void theTrialEndsAfterTwoGames()
        {
            Game.runAsTrial(window => Game.twoGamesThenARefusedOneRecordsNothingMore());
            // The refusal message is checked once the run has returned.
            Assert.Contains(Ui.messages, m => m.StartsWith("The trial version of Bobbage is limited to only 2 games."));
        }
    }
}
