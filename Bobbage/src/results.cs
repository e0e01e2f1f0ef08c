using System;
using System.Drawing;
using System.Windows.Forms;
namespace DalbeTro
{
    /// <summary>
    /// Afterwards results Windows Form
    /// </summary>
    internal struct results
    {
        /// <summary>
        /// Current board number
        /// </summary>
        static int currentBoard;
        /// <summary>
        /// Current board size
        /// </summary>
        static int currentBoardSize;
        /// <summary>
        /// Current player number
        /// </summary>
        static int currentPlayer;
        /// <summary>
        /// Button to view the high scores list
        /// </summary>
        static ttButton highScoresButton;
        /// <summary>
        /// Buttons showing the letters of the board
        /// </summary>
        public static Button[,] letters;
        /// <summary>
        /// Results form
        /// </summary>
        static resultsForm myResultsForm;
        /// <summary>
        /// Button to start a new game
        /// </summary>
        static ttButton newGameButton;
        /// <summary>
        /// Button to dismiss form
        /// </summary>
        static ttButton okButton;
        /// <summary>
        /// Button to play last game again
        /// </summary>
        static ttButton replayButton;
        /// <summary>
        /// Did user click New Game button
        /// </summary>
        static bool startNewGame;
        /// <summary>
        /// Statistics data
        /// </summary>
        public static statistics stats;
        /// <summary>
        /// Label for winning player
        /// </summary>
        static Label winningPlayer;
        /// <summary>
        /// Do any processing for this form when it receives focus
        /// </summary>
        public static void activated()
        {
            common.gameMainWindow.Visible = false;
        }
        /// <summary>
        /// User changed the board scroll bar
        /// </summary>
        public static void boardScrollBarChanged()
        {
            currentBoard = myResultsForm.boardScrollBar.Value;
            displayBoard();
        }
        /// <summary>
        /// Calculate the overall best, worst and average results for a particular top-10 list
        /// </summary>
        /// <param name="listNum">Index of list to examine</param>
        /// <param name="bestScore">Best socre on list</param>
        /// <param name="averageScore">Average score on list</param>
        /// <param name="worstScore">Worst score on list</param>
        static void calculateOverallStats(int listNum, out int bestScore, out int averageScore, out int worstScore)
        {
            int i;
            int numElements = 0;
            int scoreNum;
            // Starts above any real score and best starts below zero, so the first counted score
            // sets both.
            int worst = 999999999;
            int best = -1;
            int sum = 0;
            for (i = 0; i <= stats.lastScores.GetUpperBound(0); i++)
            {
                scoreNum = stats.lastScores[i, listNum];
                // Negative entries mark empty slots and are left out of every figure.
                if (scoreNum >= 0)
                {
                    numElements++;
                    worst = Math.Min(worst, scoreNum);
                    best = Math.Max(best, scoreNum);
                    sum = sum + scoreNum;
                }
            }
            // With no recorded scores all three figures are zero, which also avoids dividing by
            // zero.
            if (numElements == 0)
            {
                bestScore = 0;
                averageScore = 0;
                worstScore = 0;
                return;
            }
            bestScore = best;
            // Integer division drops the fraction, so 10, 11 and 11 average to 10.
            averageScore = sum / numElements;
            worstScore = worst;
            return;
        }
        /// <summary>
        /// Display one of the boards
        /// </summary>
        static void displayBoard()
        {
            drawGameBoard(game.player[currentPlayer].boards[currentBoard].boardSize, game.player[currentPlayer].boards[currentBoard].diceRow, game.player[currentPlayer].boards[currentBoard].gameBoard, game.player[currentPlayer].boards[currentBoard].wildCardLetters);
            // The shown score never drops below zero, so a score of 12 with a penalty of 20 reads
            // "Score = 0 (12-20)".
            myResultsForm.boardScore.Text = "Board " + (currentBoard + 1) + " Score = " + Math.Max(0, game.player[currentPlayer].boards[currentBoard].boardScore - game.player[currentPlayer].boards[currentBoard].boardPenalty) + " (" + game.player[currentPlayer].boards[currentBoard].boardScore + "-" + game.player[currentPlayer].boards[currentBoard].boardPenalty + ")";
            myResultsForm.boardScrollBar.Top = myResultsForm.gameBoard.Top;
            // Spans from the top of the first row to the bottom of the last row, so the bar stays
            // as tall as the letter grid for the current board size.
            myResultsForm.boardScrollBar.Height = letters[0, currentBoardSize - 1].Top + letters[currentBoardSize - 1, 0].Height - 1 - letters[0, 0].Top;
            // Places the bar just right of the last column. It relies on setLetters having already
            // run for this board, which drawGameBoard does first.
            myResultsForm.boardScrollBar.Left = letters[currentBoardSize - 1, 0].Left + letters[0, currentBoardSize - 1].Width;
            myResultsForm.letterScore.Text = "";
            myResultsForm.wordScore.Text = "";
        }
        /// <summary>
        /// Display one of the players boards
        /// </summary>
        static void displayForPlayer()
        {
            displayBoard();
            myResultsForm.score.Text = "Game Score = " + game.player[currentPlayer].score;
            // With a single board the scroll bar is hidden and its range is left as it was.
            if (game.player[currentPlayer].numBoards == 1)
            {
                myResultsForm.boardScrollBar.Visible = false;
                return;
            }
            myResultsForm.boardScrollBar.Minimum = 0;
            myResultsForm.boardScrollBar.Maximum = game.player[currentPlayer].numBoards - 1;
            // The range is set before the value, so the value stays within the new bounds.
            myResultsForm.boardScrollBar.Value = currentBoard;
            myResultsForm.boardScrollBar.Visible = true;
        }
        /// <summary>
        /// Maintain the high scores list and give user the option of viewing it
        /// </summary>
        static void doStatistics()
        {
            int[] values;
            // When stats were already recorded for this game, the list is only loaded, so a second
            // showing never adds the same score twice. Only Normal mode games are recorded; other
            // modes also only load the list, so the high scores button has one to show.
            if (game.noStats || options.gameMode != options.gameModes.singlePlayer)
            {
                values = new int[1] { 0 };
                stats = new statistics(options.version, options.values(), 50, values.GetUpperBound(0) + 1, 5);
                highScoresButton.text = "High Scores";
                highScoresButton.visible = true;
                return;
            }
            values = new int[1] { 0 };
            stats = new statistics(options.version, options.values(), 50, values.GetUpperBound(0) + 1, 5);
            // Get the date (month/day/year)
            int date = DateTime.Now.Month * 1000000 + DateTime.Now.Day * 10000 + DateTime.Now.Year;
            values[0] = game.player[0].score;
            // List 0 is high scores
            var foundNewRecord = stats.addHighScore(0, date, values[0]);
            // Record in the last scores
            stats.addLastScore(values);
            // Adding the scores first and then calling update keeps the new high score and the
            // last score in the same saved state.
            stats.update();
            if (foundNewRecord)
            {
                highScoresButton.text = "New record";
                common.playSound(common.sounds.milestone);
                highScoresButton.flashing = true;
            }
            else
            {
                highScoresButton.text = "High Scores";
            }
            highScoresButton.visible = true;
            // Set after recording, so a later show() for the same game only reloads the list.
            game.noStats = true;
            return;
        }
        /// <summary>
        /// Draw a game board on the results form
        /// </summary>
        /// <param name="boardSize">Number of dice in board</param>
        /// <param name="diceRow">Row where unused dice start</param>
        /// <param name="gameBoard">Characters for game board</param>
        /// <param name="wildCardLetters">Wildcard Letters</param>
        static void drawGameBoard(int boardSize, int diceRow, char[,] gameBoard, string wildCardLetters)
        {
            setLetters(boardSize);
            for (int xLoc = 0; xLoc < boardSize; xLoc++)
            {
                for (int yLoc = 0; yLoc < boardSize; yLoc++)
                {
                    if (gameBoard[xLoc, yLoc] != ' ')
                    {
                        // Rows from diceRow - 1 down hold unused dice, so a wildcard there keeps
                        // its marker and unused colour instead of its chosen letter.
                        if (gameBoard[xLoc, yLoc] == '?' && yLoc < diceRow - 1)
                        {
                            letters[xLoc, yLoc].BackColor = game.colorAccent;
                            letters[xLoc, yLoc].Text = wildCardLetters[0].ToString();
                        }
                        else if (gameBoard[xLoc, yLoc] == '#' && yLoc < diceRow - 1)
                        {
                            letters[xLoc, yLoc].BackColor = game.colorAccent;
                            letters[xLoc, yLoc].Text = wildCardLetters[1].ToString();
                        }
                        else
                        {
                            // Rows below diceRow - 1 use the unused colours, which mark dice that
                            // count as penalty, not score.
                            letters[xLoc, yLoc].BackColor = yLoc < diceRow - 1 ? game.colorNormal : game.colorUnused;
                            // An unused '#' wildcard is shown as "?", so both wildcard kinds look
                            // the same among the unused dice.
                            letters[xLoc, yLoc].Text = gameBoard[xLoc, yLoc] == '#' ? "?" : gameBoard[xLoc, yLoc].ToString();
                        }
                    }
                    else
                    {
                        // Empty position
                        letters[xLoc, yLoc].BackColor = yLoc < diceRow - 1 ? game.colorEmpty : game.colorUnusedEmpty;
                        letters[xLoc, yLoc].Text = " ";
                    }
                }
            }
        }
        /// <summary>
        /// Get the letter at a particular location
        /// </summary>
        /// <param name="x">Horizontal grid loc</param>
        /// <param name="y">Vertical grid loc</param>
        /// <param name="letterScore">Score for this letter</param>
        /// <returns>Character at location</returns>
        static char getLetter(int x, int y, out int letterScore)
        {
            char tempChar = game.player[currentPlayer].boards[currentBoard].gameBoard[x, y];
            if (tempChar == ' ')
            {
                // No character at this position.
                letterScore = 0;
                return ' ';
            }
            else if (tempChar == '?')
            {
                // Wild card position starting in top left.
                letterScore = 0;
                tempChar = game.player[currentPlayer].boards[currentBoard].wildCardLetters[0];
            }
            else if (tempChar == '#')
            {
                // Wild card position starting in bottom right.
                letterScore = 0;
                tempChar = game.player[currentPlayer].boards[currentBoard].wildCardLetters[1];
            }
            else
            {
                // Score is looked up from the stored character, which here is never a wildcard
                // marker.
                letterScore = dice.letterScore(tempChar);
            }
            return tempChar;
        }
        /// <summary>
        /// User clicked the High Scores Button
        /// </summary>
        /// <param name="sender">Button that called the function</param>
        public static void highScoresClick(object sender)
        {
            int listNum;
            int date;
            highScoresList highScores;
            int bestScore;
            int averageScore;
            int worstScore;
            // Get score date
            date = DateTime.Now.Month * 1000000 + DateTime.Now.Day * 10000 + DateTime.Now.Year;
            highScores = new highScoresList(stats.lists.GetUpperBound(0) + 1);
            highScores.title[0] = "Score";
            for (listNum = 0; listNum <= stats.lists.GetUpperBound(1); listNum++)
            {
                // A date of zero marks an empty slot, which is shown without a date or score.
                if (stats.lists[0, listNum].date != 0)
                {
                    highScores.date[0, listNum] = stats.lists[0, listNum].dateString();
                    highScores.score[0, listNum] = stats.lists[0, listNum].value.ToString();
                    // An entry is highlighted only when both its score and its date match the
                    // current player's score today. An equal score from an earlier day stays
                    // plain.
                    highScores.highlight[0, listNum] = stats.lists[0, listNum].value == game.player[currentPlayer].score && date == stats.lists[0, listNum].date;
                }
                else
                {
                    highScores.highlight[0, listNum] = false;
                }
            }
            calculateOverallStats(0, out bestScore, out averageScore, out worstScore);
            highScores.bestScore[0] = bestScore.ToString();
            highScores.averageScore[0] = averageScore.ToString();
            highScores.worstScore[0] = worstScore.ToString();
            DalbeTro.highScores.show(highScores, myResultsForm);
        }
        /// <summary>
        /// Get the horizontal word at the indicated position
        /// </summary>
        /// <param name="x">Horizontal grid loc</param>
        /// <param name="y">Vertical grid loc</param>
        /// <param name="hScore">Score for horizontal word</param>
        /// <returns>Horizontal word</returns>
        static string horizontalWord(int x, int y, out int hScore)
        {
            int xLoc;
            string hWord;
            int letterScore;
            char tempChar = getLetter(x, y, out letterScore);
            hWord = tempChar.ToString();
            hScore = letterScore;
            // The scan stops at the first blank or at the edge, so the word is the unbroken run of
            // letters through (x, y).
            for (xLoc = x - 1; xLoc >= 0; xLoc--)
            {
                if (game.player[currentPlayer].boards[currentBoard].gameBoard[xLoc, y] == ' ')
                    break;
                tempChar = getLetter(xLoc, y, out letterScore);
                hWord = tempChar.ToString() + hWord;
                hScore = hScore + letterScore;
            }
            // The scan runs to the board edge. Words only form above diceRow - 1, since
            // lettersClick calls this only for those rows.
            for (xLoc = x + 1; xLoc < game.player[currentPlayer].boards[currentBoard].boardSize; xLoc++)
            {
                if (game.player[currentPlayer].boards[currentBoard].gameBoard[xLoc, y] == ' ')
                    break;
                hWord = hWord + getLetter(xLoc, y, out letterScore).ToString();
                hScore = hScore + letterScore;
            }
            return hWord;
        }
        /// <summary>
        /// User clicked on one of the letters
        /// </summary>
        /// <param name="sender">Button that calls the function</param>
        /// <param name="e">Click event</param>
        static void lettersClick(object sender, System.EventArgs e)
        {
            // Figure out which one they clicked on
            int xLoc;
            int yLoc = 0;
            bool found = false;
            for (xLoc = 0; xLoc <= letters.GetUpperBound(0); xLoc++)
            {
                for (yLoc = 0; yLoc <= letters.GetUpperBound(1); yLoc++)
                {
                    if (sender == letters[xLoc, yLoc])
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }
            if (!found)
            {
                return;
            }
            myResultsForm.letterScore.Text = "";
            myResultsForm.wordScore.Text = "";
            char chosenChar = game.player[currentPlayer].boards[currentBoard].gameBoard[xLoc, yLoc];
            if (chosenChar == ' ')
            {
                return;
            }
            int score = dice.letterScore(chosenChar);
            // Letters at or below diceRow - 1 are unused dice, so their value is reported as a
            // penalty and no word is built for them.
            if (yLoc >= game.player[currentPlayer].boards[currentBoard].diceRow - 1)
            {
                // A score of zero means a wildcard, so the letter is shown as "?" rather than its
                // marker character.
                myResultsForm.letterScore.Text = "Letter penalty = " + (score == 0 ? "?" : chosenChar.ToString()) + ":" + score;
            }
            else
            {
                myResultsForm.letterScore.Text = "Letter score = " + (score == 0 ? "?" : chosenChar.ToString()) + ":" + score;
            }
            // Calculate word scores (if any)
            if (yLoc < game.player[currentPlayer].boards[currentBoard].diceRow - 1)
            {
                // Unused dice don't have a word value.
                string horizWord;
                string vertWord;
                int horizScore;
                int vertScore;
                horizWord = horizontalWord(xLoc, yLoc, out horizScore);
                vertWord = verticalWord(xLoc, yLoc, out vertScore);
                // A one-letter result means no word runs in that direction. If neither direction
                // has a word, the vertical line is still shown with the single letter.
                if (horizWord.Length > 1 && vertWord.Length > 1)
                {
                    myResultsForm.wordScore.Text = "Word scores = " + horizWord + ":" + horizScore + "," + vertWord + ":" + vertScore;
                }
                else
                {
                    if (horizWord.Length > 1)
                    {
                        myResultsForm.wordScore.Text = "Word score = " + horizWord + ":" + horizScore;
                    }
                    else
                    {
                        myResultsForm.wordScore.Text = "Word score = " + vertWord + ":" + vertScore;
                    }
                }
            }
        }
        /// <summary>
        /// New game button clicked
        /// </summary>
        /// <param name="sender">Button that called the function</param>
        public static void newGameClick(object sender)
        {
            startNewGame = true;
            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            myResultsForm.Close();
        }
        /// <summary>
        /// User clicked the Ok button
        /// </summary>
        /// <param name="sender">Button that called the function</param>
        public static void okClick(object sender)
        {
            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            myResultsForm.Close();
        }
        /// <summary>
        /// User has changed the chosen player
        /// </summary>
        public static void playerComboChanged()
        {
            // The combo is disabled while show() refills it, so the selection changes made then
            // don't redraw a half-set-up form.
            if (!myResultsForm.playerCombo.Enabled)
            {
                return;
            }
            currentPlayer = myResultsForm.playerCombo.SelectedIndex;
            // Boards reset to the first one, because the new player may have fewer boards than the
            // one shown before.
            currentBoard = 0;
            displayForPlayer();
        }
        /// <summary>
        /// Replay last game clicked
        /// </summary>
        /// <param name="sender">Button that called the function</param>
        public static void replayClick(object sender)
        {
            game.replayLastGame = true;
            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            myResultsForm.Close();
        }
        /// <summary>
        /// Form was resized
        /// </summary>
        public static void resized()
        {
            // A resize can come before show() builds the form, so nothing is done until it exists.
            if (myResultsForm == null)
                return;
            // okButton exists only on PC, and the other buttons may not exist yet, so each is
            // checked.
            if (highScoresButton != null)
            {
                highScoresButton.resize(myResultsForm.highScoresButton);
            }
            if (newGameButton != null)
            {
                newGameButton.resize(myResultsForm.newGameButton);
            }
            if (okButton != null)
            {
                okButton.resize(myResultsForm.okButton);
            }
            if (replayButton != null)
            {
                replayButton.resize(myResultsForm.replayButton);
            }
            displayBoard();
        }
        /// <summary>
        /// Create the buttons for the letters
        /// </summary>
        /// <param name="boardSize">Number of rows/columns</param>
        static void setLetters(int boardSize)
        {
            myResultsForm.gameBoard.Visible = true;
            myResultsForm.gameBoard.BringToFront();
            if (letters == null)
            {
                // Sized for the largest board and reused across boards. Cells outside the current
                // size are hidden, not freed.
                letters = new Button[game.gameBoardSizeMax, game.gameBoardSizeMax];
            }
            int xLoc, yLoc;
            int gameBoardWidth = myResultsForm.gameBoard.Width / boardSize;
            int gameBoardHeight = myResultsForm.gameBoard.Height / boardSize;
            int gameBoardLeft = myResultsForm.gameBoard.Left;
            int gameBoardTop = myResultsForm.gameBoard.Top;
            for (xLoc = 0; xLoc < game.gameBoardSizeMax; xLoc++)
            {
                for (yLoc = 0; yLoc < game.gameBoardSizeMax; yLoc++)
                {
                    if (letters[xLoc, yLoc] == null)
                    {
                        letters[xLoc, yLoc] = new Button();
                        letters[xLoc, yLoc].ForeColor = Color.Black;
                        letters[xLoc, yLoc].Font = myResultsForm.Font;
                        // The handler is attached only when a button is created, so reusing
                        // buttons never adds a second click handler.
                        letters[xLoc, yLoc].Click += lettersClick;
                    }
                    bool inUse = xLoc < boardSize && yLoc < boardSize;
                    // Cells are moved only when their size or place changes, so redrawing a board
                    // of the same size keeps the layout.
                    Rectangle cell = new Rectangle(gameBoardLeft + gameBoardWidth * xLoc, gameBoardTop + gameBoardHeight * yLoc, gameBoardWidth, gameBoardHeight);
                    if (inUse && letters[xLoc, yLoc].Bounds != cell)
                    {
                        letters[xLoc, yLoc].Bounds = cell;
                    }
                    letters[xLoc, yLoc].Parent = myResultsForm;
                    if (inUse)
                    {
                        letters[xLoc, yLoc].Show();
                    }
                    else
                    {
                        letters[xLoc, yLoc].Hide();
                    }
                }
            }
            currentBoardSize = boardSize;
            // The placeholder panel only gives the grid its bounds and is hidden once the buttons
            // cover it.
            myResultsForm.gameBoard.Visible = false;
        }
        /// <summary>
        /// Show the form
        /// </summary>
        public static void show()
        {
            // Both flags are cleared first, so only a button clicked on this showing can start a
            // game after the dialog closes.
            startNewGame = false;
            game.replayLastGame = false;
            if (myResultsForm == null)
            {
                myResultsForm = new resultsForm();
                // The form's Lookup Def has no part in Bobbage's results; the board score takes its place.
                myResultsForm.defineButton.Visible = false;
                myResultsForm.boardScore.Visible = true;
                myResultsForm.BackColor = common.gameMainWindow.BackColor;
                colors.setFormForeColor(myResultsForm, common.gameMainWindow.ForeColor);
                newGameButton = new ttButton(myResultsForm.newGameButton);
                newGameButton.click += newGameClick;
                replayButton = new ttButton(myResultsForm.replayButton);
                replayButton.click += replayClick;
                highScoresButton = new ttButton(myResultsForm.highScoresButton);
                highScoresButton.click += highScoresClick;
                winningPlayer = new Label();
                winningPlayer.Parent = myResultsForm;
                winningPlayer.Top = highScoresButton.top;
                winningPlayer.Left = highScoresButton.left;
                winningPlayer.Width = highScoresButton.width;
                winningPlayer.Height = highScoresButton.height;
                winningPlayer.Font = highScoresButton.font;
                winningPlayer.TextAlign = ContentAlignment.TopCenter;
                winningPlayer.BackColor = colors.back;
                winningPlayer.ForeColor = colors.fore;
                // The Ok button is wired up only on PC. Elsewhere okButton stays null, which
                // resized() allows for.
                if (common.platform.PC)
                {
                    okButton = new ttButton(myResultsForm.okButton);
                    okButton.click += okClick;
                }
            }
            else
            {
                // Stops the "New record" flashing left over from an earlier showing before the
                // stats are worked out again.
                highScoresButton.flashing = false;
                myResultsForm.Refresh();
            }
            myResultsForm.gameBoard.Visible = false;
            currentBoard = 0;
            currentPlayer = 0;
            if (game.numPlayers == 1)
            {
                myResultsForm.playerCombo.Visible = false;
            }
            else
            {
                // The combo is disabled while it is refilled, so setting SelectedIndex doesn't
                // start playerComboChanged.
                myResultsForm.playerCombo.Enabled = false;
                myResultsForm.playerCombo.Items.Clear();
                for (int i = 1; i <= game.numPlayers; i++)
                {
                    myResultsForm.playerCombo.Items.Add("Player " + i);
                }
                myResultsForm.playerCombo.SelectedIndex = 0;
                myResultsForm.playerCombo.Enabled = true;
                myResultsForm.playerCombo.Visible = true;
            }
            // Must run after currentPlayer is reset and before the winner check, since that check
            // decides whether the high scores button stays visible.
            doStatistics();
            if (game.numPlayers == 1)
            {
                highScoresButton.visible = true;
                winningPlayer.Visible = false;
            }
            else
            {
                highScoresButton.visible = false;
                winningPlayer.Visible = true;
                // Only players 1 and 2 are compared to pick the winner.
                if (game.player[0].score > game.player[1].score)
                {
                    winningPlayer.Text = "Player 1 wins";
                }
                else if (game.player[0].score < game.player[1].score)
                {
                    winningPlayer.Text = "Player 2 wins";
                }
                else
                {
                    winningPlayer.Text = "Tie Game!";
                }
            }
            displayForPlayer();
            // Blocks until one of the buttons closes the form. The flags they set are read only
            // after that.
            myResultsForm.ShowDialog();
            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            common.gameMainWindow.Refresh();
            // A new game starts only once the dialog has closed and the main window is shown
            // again.
            if (startNewGame || game.replayLastGame)
            {
                game.startGameClick();
            }
        }
        /// <summary>
        /// Get the vertical word at the indicated position
        /// </summary>
        /// <param name="x">Horizontal grid loc</param>
        /// <param name="y">Vertical grid loc</param>
        /// <param name="vScore">Score for vertical word</param>
        /// <returns>Vertical word</returns>
        static string verticalWord(int x, int y, out int vScore)
        {
            int yLoc;
            string vWord;
            int letterScore;
            char tempChar = getLetter(x, y, out letterScore);
            vWord = tempChar.ToString();
            vScore = letterScore;
            for (yLoc = y - 1; yLoc >= 0; yLoc--)
            {
                if (game.player[currentPlayer].boards[currentBoard].gameBoard[x, yLoc] == ' ')
                    break;
                tempChar = getLetter(x, yLoc, out letterScore);
                vWord = tempChar.ToString() + vWord;
                vScore = vScore + letterScore;
            }
            // The downward scan stops before diceRow - 1, so letters in the unused dice rows never
            // join a vertical word. The horizontal scan has no such limit.
            for (yLoc = y + 1; yLoc < game.player[currentPlayer].boards[currentBoard].diceRow - 1; yLoc++)
            {
                if (game.player[currentPlayer].boards[currentBoard].gameBoard[x, yLoc] == ' ')
                    break;
                vWord = vWord + getLetter(x, yLoc, out letterScore).ToString();
                vScore = vScore + letterScore;
            }
            return vWord;
        }
    }
}
