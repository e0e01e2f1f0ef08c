/*
 * Builds, shows and tears down the end-of-game results dialog. show creates the form, wires the
 * button handlers, records statistics unless the game is paused, finds the top grand total in
 * multiplayer games, then has displayPlayer lay out one column of score cells per player before
 * showing the dialog modally. All state sits in static fields, so the click handlers act on the
 * form and buttons created by the latest show call. highScoresClick reads stats, which
 * doStatistics assigns, and after the dialog closes show restores the main window and starts a new
 * game if newGameClick set the flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DalbeTro
{
    public struct results
    {
        private static ttButton highScoresButton;
        private static resultsForm myResultsForm;
        private static ttButton newGameButton;
        static ttButton okButton;
        /// <summary>
        /// Cleared at the start of each show, set by newGameClick and read by show only after
        /// ShowDialog returns.
        /// </summary>
        static Boolean startNewGame;
        /// <summary>
        /// Assigned in doStatistics and read by highScoresClick and calculateOverallStats.
        /// </summary>
        public static statistics stats;


        /// <summary>
        /// Hides the main game window; okClick and show make it visible again.
        /// </summary>
        public static void activated()
        {
            common.gameMainWindow.Visible = false;
        }

        /// <summary>
        /// Scans column listNum of stats.lastScores and skips negative entries as empty slots. For
        /// a column holding 120, -1 and 80: numScores 2, best 120, worst 80, average 100. With no
        /// valid scores all three outputs are zero.
        /// </summary>
        static void calculateOverallStats(int listNum,
            out int bestScore, out int averageScore,
            out int worstScore)
        {
            int i;
            int numScores = 0;
            int score;
            // worst starts very high so the first real score replaces it through Math.Min, and
            // best starts at -1 so any non-negative score beats it.
            int worst = 999999999;
            int best = -1;
            int sum = 0;
            for (i = 0; i <= stats.lastScores.GetUpperBound(0); ++i)
            {
                score = stats.lastScores[i, listNum];
                if (score >= 0)
                {
                    numScores++;
                    worst = Math.Min(worst, score);
                    best = Math.Max(best, score);
                    sum += score;
                }
            }
            // Without this guard sum / numScores would divide by zero and the starting values
            // would be returned as results.
            if (numScores == 0)
            {
                bestScore = 0;
                averageScore = 0;
                worstScore = 0;
                return;
            }
            bestScore = best;
            // Integer division truncates, so scores summing to 250 over 3 entries average 83.
            averageScore = sum / numScores;
            worstScore = worst;
            return;
        }

        /// <summary>
        /// Stacks one ttButton per score row in the player's column, starting at the top of
        /// letters2Label and moving down one row height each time, so the order of blocks must
        /// match the row labels on the form. Calls for player numbers at or beyond
        /// game.numberOfPlayers return without drawing.
        /// </summary>
        static void displayPlayer(int playerNumber, players p, Label playerLabel, int highScore)
        {
            if (playerNumber >= game.numberOfPlayers) return;
            playerLabel.BackColor = colors.fore;
            playerLabel.ForeColor = colors.back;
            // Every row takes its top, height and font from letters2Label while left and width
            // come from the player's label, which lines the cells up with both the row captions
            // and the column header.
            int top = myResultsForm.letters2Label.Top;
            int left = playerLabel.Left;
            int wide = playerLabel.Width;
            int high = myResultsForm.letters2Label.Height;
            ttButton b;
            Font f = myResultsForm.letters2Label.Font;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.letters2.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.letters3.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.letters4.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.letters5.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.letters6.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.subtotal.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.bonus.ToString();
            top += high;
            
            // Left and right totals use light gray, matching the topTotalLabel and lowerTotalLabel
            // colors set in show.
            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, Color.LightGray, Color.Black, true);
            b.text = p.leftTotal.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.word1.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.words2.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.words3.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.consonants.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.vowels.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.bobzee.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, colors.back, colors.fore, true);
            b.text = p.chance.ToString();
            top += high;

            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.setColors(Color.Black, Color.LightGray, Color.Black, true);
            b.text = p.rightTotal.ToString();
            top += high;

            // The grand total cell and the player's header turn lime green when the total equals
            // highScore. With totals 210 and 185, highScore is 210 and only the first column turns
            // green; tied leaders both turn green.
            b = new ttButton(myResultsForm, top, left, wide, high, f);
            b.text = p.grandTotal.ToString();
            if (highScore == p.grandTotal)
            {
                playerLabel.BackColor = Color.LimeGreen;
                playerLabel.ForeColor = Color.Black;
                b.setColors(Color.Black, Color.LimeGreen, Color.Black, true);
            }
            else
            {
                b.setColors(Color.Black, Color.Black, Color.White, true);
            }
        }

        /// <summary>
        /// Reloads stats on every call, but adds a score only for single-player games not already
        /// recorded, then sets the high scores button text, flashing and visibility.
        /// </summary>
        static void doStatistics()
        {
            // A one-element array, so scores.GetUpperBound(0) + 1 passes 1 to the statistics
            // constructor.
            int[] scores = new int[1];
            // noStats set means this game's score was already stored. Stats are reloaded for the
            // high-score view, but nothing is added a second time. Only regular games are stored;
            // other modes also only reload the list, so the high scores button has one to show.
            if (game.noStats || options.gameMode != options.gameModes.singlePlayer)
            {
                stats = new statistics(options.version, options.values(), 50,
                    scores.GetUpperBound(0) + 1,
                    5);
                highScoresButton.text = "High Scores";
                highScoresButton.visible = true;
                return;
            }
            
            scores = new int[1];
            stats = new statistics(options.version, options.values(),
                50, scores.GetUpperBound(0) + 1, 5);
            // Packs the date as month * 1000000 + day * 10000 + year; month 12, day 31 gives
            // 12310000 plus the year. highScoresClick builds the same value to match stored dates.
            int n = DateTime.Now.Month * 1000000 + DateTime.Now.Day * 10000 + DateTime.Now.Year;

            // score 0 is overall scores
            scores[0] = game.player[0].grandTotal;
            // The result of addHighScore decides whether the button announces and flashes a new
            // high score; the last-scores list is appended and update is called after it.
            bool newHighScore = stats.addHighScore(0, n, scores[0]);
            stats.addLastScore(scores);
            stats.update();
            if (newHighScore)
            {
                highScoresButton.text = "New high score!";
                common.playSound(common.sounds.milestone);
                highScoresButton.flashing = true;
            }
            else
            {
                highScoresButton.text = "High Scores";
            }
            highScoresButton.visible = true;
            // Marks this game as stored, so showing the results again for the same game reloads
            // stats without adding the score twice.
            game.noStats = true;
        }

        /// <summary>
        /// Builds a highScoresList sized to the number of rows in stats.lists but fills only row 0.
        /// Entries whose date is 0 are empty slots and are left unhighlighted. Best, average and
        /// worst come from column 0 of the last scores, and the list is shown with the results form
        /// as owner.
        /// </summary>
        public static void highScoresClick(object sender)
        {
            int i, n;
            highScoresList list;

            int scoreBest;
            int scoreAve;
            int scoreWorst;

            n = DateTime.Now.Month * 1000000 + DateTime.Now.Day * 10000 + DateTime.Now.Year;
            list = new highScoresList(stats.lists.GetUpperBound(0) + 1);
            list.title[0] = "Score";
            for (i = 0; i <= stats.lists.GetUpperBound(1); ++i)
            {
                if (stats.lists[0,i].date != 0)
                {
                    list.date[0,i] = stats.lists[0,i].dateString();
                    list.score[0,i] = stats.lists[0,i].value.ToString();
                    // Both conditions are needed: an equal score from another day stays plain,
                    // though any equal score stored on the same day is also highlighted.
                    list.highlight[0, i] = (stats.lists[0,i].value == game.player[0].grandTotal) && (n == stats.lists[0,i].date);
                }
                else
                {
                    list.highlight[0,i] = false;
                }
            }
            calculateOverallStats(0, out scoreBest, out scoreAve, out scoreWorst);
            list.bestScore[0] = scoreBest.ToString();
            list.averageScore[0] = scoreAve.ToString();
            list.worstScore[0] = scoreWorst.ToString();
            highScores.show(list, myResultsForm);
        }

        /// <summary>
        /// Only sets the flag and closes; show starts the game after ShowDialog returns and the
        /// form has been disposed.
        /// </summary>
        public static void newGameClick(object sender)
        {
            startNewGame = true;
            myResultsForm.Close();
        }

        /// <summary>
        /// Restores the main window before closing; show repeats the same steps once the dialog
        /// returns.
        /// </summary>
        public static void okClick(object sender)
        {
            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            myResultsForm.Close();
        }

        public static void show()
        {
            int i;
            myResultsForm = new resultsForm();
            int highestScore = 0;
            startNewGame = false;
            myResultsForm.BackColor = common.gameMainWindow.BackColor;
            colors.setFormForeColor(myResultsForm, common.gameMainWindow.ForeColor);
            newGameButton = new ttButton(myResultsForm.newGameButton);
            newGameButton.click += new ttButton.clickEventHandler(newGameClick);
            highScoresButton = new ttButton(myResultsForm.highScoresButton);
            highScoresButton.click += new ttButton.clickEventHandler(highScoresClick);
            // The OK button is wired only when common.platform.PC is set; otherwise it is hidden.
            if (!common.platform.PC)
            {
                myResultsForm.okButton.Visible = false;
            }
            else
            {
                okButton = new ttButton(myResultsForm.okButton);
                okButton.click += new ttButton.clickEventHandler(okClick);
            }
            // A paused game records no statistics and hides both the high scores and new game
            // buttons.
            if (!game.paused)
            {
                doStatistics();
                // Overrides the visibility set in doStatistics so only single-player games offer
                // the high scores button.
                highScoresButton.visible = (game.numberOfPlayers == 1);
            }
            else
            {
                highScoresButton.visible = false;
                newGameButton.visible = false;
            }

            // first handle color of totals
            myResultsForm.topTotalLabel.BackColor = Color.LightGray;
            myResultsForm.topTotalLabel.ForeColor = Color.Black;
            myResultsForm.lowerTotalLabel.BackColor = Color.LightGray;
            myResultsForm.lowerTotalLabel.ForeColor = Color.Black;
            myResultsForm.grandTotalLabel.BackColor = colors.fore;
            myResultsForm.grandTotalLabel.ForeColor = colors.back;

            // highestScore is computed only for multiplayer games; with one player it stays 0, so
            // displayPlayer's winner highlight applies only to a grand total of 0.
            if (game.numberOfPlayers > 1)
            {
                for (i = 0; i < game.numberOfPlayers; ++i)
                {
                    highestScore = Math.Max(highestScore, game.player[i].grandTotal);
                    
                }
            }

            // The form has four player columns; columns for absent players are hidden and any
            // players past the fourth are not shown.
            displayPlayer(0, game.player[0], myResultsForm.player1, highestScore);
            if (game.numberOfPlayers >= 2)
            {
                displayPlayer(1, game.player[1], myResultsForm.player2, highestScore);
            }
            else
            {
                myResultsForm.player2.Visible = false;
            }

            if (game.numberOfPlayers >= 3)
            {
                displayPlayer(2, game.player[2], myResultsForm.player3, highestScore);
            }
            else
            {
                myResultsForm.player3.Visible = false;
            }

            if (game.numberOfPlayers >= 4)
            {
                displayPlayer(3, game.player[3], myResultsForm.player4, highestScore);
            }
            else
            {
                myResultsForm.player4.Visible = false;
            }
            // ShowDialog blocks until a handler closes the form, after which it is disposed before
            // the main window is restored.
            myResultsForm.ShowDialog();
            myResultsForm.Dispose();
            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            common.gameMainWindow.Refresh();
            // Checked last so the new game starts with the main window already visible and the
            // results form gone.
            if (startNewGame)
            {
                game.startGameClick();
            }
        }

    }
}
