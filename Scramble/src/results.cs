    /*
     * Shows the end-of-game results screen, reusing one form and its button wrappers across games
     * through static fields. show builds the form on first use, records statistics, marks the
     * winner, lays out the display and blocks in ShowDialog; when the form closes it restores the
     * main window and may start a new game. currentPlayer and currentRound select which round's
     * words are drawn: displayRound fills the labels, displayWords computes the tile layout and
     * stores each word's position, and displayLetter paints each tile. The mouse handlers,
     * highlightWord and wordAreaPositionWord rely on those stored positions, so initializeDisplay,
     * which creates the bitmap, must run before any drawing or hit testing.
     */
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    namespace DalbeTro
        {
        /// <summary>
        /// Has only static members, so every field below lives for the whole process and carries
        /// over from one showing of the results form to the next.
        /// </summary>
        public struct results
            {
            /// <summary>
            /// Set only when a press lands on a selectable word. It is cleared on release and on
            /// every redraw, so a release counts only after a matching press.
            /// </summary>
            private static bool mouseDown = false;
            /// <summary>
            /// Together with currentRound, indexes game.player[..].round[..]; every drawing and
            /// hit-testing method reads these two fields rather than taking parameters.
            /// </summary>
            private static int currentPlayer;
            private static int currentRound;
            private static ttButton defineButton;
            private static ttButton highScoresButton;
            /// <summary>
            /// Set by displayWords. letterWidth is always made equal to letterHeight, so tiles are
            /// square.
            /// </summary>
            private static int letterHeight;
            private static int letterHeightHalf;
            private static int letterWidth;
            private static int letterWidthHalf;
            /// <summary>
            /// Index of the highlighted word in the current round, or -1 when none; displayWords
            /// resets it because a redraw erases the highlight.
            /// </summary>
            private static int mouseWordIndex;
            private static ttButton newGameButton;
            private static ttButton okButton;
            private static ttButton player1Button;
            private static ttButton player2Button;
            private static resultsForm myResultsForm;
            /// <summary>
            /// Set by newGameClick and read by show after ShowDialog returns; show clears it each
            /// time it opens the form.
            /// </summary>
            private static bool startNewGame;
            /// <summary>
            /// Replaced on every doStatistics call; highScoresClick reads whatever the last call
            /// loaded.
            /// </summary>
            public static statistics stats;
            /// <summary>
            /// Placed over the high-scores button's area and shown in its place in two-player
            /// games.
            /// </summary>
            private static Label winningPlayer;
            /// <summary>
            /// Serves as the word area's Image; drawing goes through wordAreaGraphics and appears
            /// after wordArea.Refresh.
            /// </summary>
            private static Bitmap wordAreaBitmap;
            private static Graphics wordAreaGraphics;
            private static Font wordFont;
    
            /// <summary>
            /// Hides the main game window while the results form is active; okClick, newGameClick
            /// and show make it visible again.
            /// </summary>
            public static void activated()
                {
                common.gameMainWindow.Visible = false;
                }
    
            /// <summary>
            /// Scans column listNum of lastScores and counts only non-negative entries, so negative
            /// values mark empty slots. Example: 120, -1, 80 gives count 2, best 120, worst 80,
            /// average 100. If every slot is empty, all three outputs are 0 rather than the
            /// starting sentinels.
            /// </summary>
            private static void calculateOverallStats(int listNum, out int bestScore,out int averageScore,out int worstScore)
                {
                int i;
                int count;
                int scoreSum = 0;
                int score;
    
                // Starts above any plausible score so the first counted score replaces it;
                // bestScore starts at -1, below every counted score since only scores of 0 or more
                // pass.
                worstScore = 999999999;
                bestScore = -1;
                count = 0;
                for (i = 0;i <= stats.lastScores.GetUpperBound(0);++i)
                    {
                    score = stats.lastScores[i,listNum];
                    if (score >= 0)
                        {
                        ++count;
                        worstScore = Math.Min(worstScore,score);
                        bestScore = Math.Max(bestScore,score);
                        scoreSum += score;
                        }
                    }
                if (count == 0)
                    {
                    bestScore = 0;
                    averageScore = 0;
                    worstScore = 0;
                    return;
                    }
                // Integer division truncates: scores summing to 250 over 3 games average 83.
                averageScore = scoreSum / count;
                }
    
            /// <summary>
            /// Acts on the word selected for the player and round shown, and does nothing when no
            /// word is selected. The word is lowercased before it is passed to wordNet.
            /// </summary>
            private static void defineClick(object sender)
                {
                rounds currentRoundItem;
    
                currentRoundItem = game.player[currentPlayer].round[currentRound];
                if (mouseWordIndex >= 0)
                    {
                    if (dictionary.definitionsFilePresent)
                        {
                        wordNet.displayDefinition(currentRoundItem.word[mouseWordIndex].value.ToLower(),myResultsForm);
                        }
                    else
                        {
                        // wordAreaMouseUp calls this method only when the file is present, so this
                        // message is reached through the define button, which wordAreaMouseUp
                        // enables either way.
                        MessageBox.Show("Word definitions file is not present.  Download the definitions from www.wordgames.example/wordgames or the web site where you purchased the game.");
                        }
                    }
                }
    
            /// <summary>
            /// Paints tile i of word. Fill is black when selected, lime green when the letter is
            /// locked and white otherwise; a selected tile gets a white letter and circle. A
            /// special letter gets an ellipse inscribed in the tile. All brushes and pens are
            /// created per call and disposed at the end.
            /// </summary>
            private static void displayLetter(Graphics g,words word,int i,bool selected)
                {
                SizeF size;
                int x;
                int y;
                Brush lockedBrush = new SolidBrush(Color.LimeGreen);
                Brush brush = new SolidBrush(Color.White);
                Brush blackBrush = new SolidBrush(Color.Black);
                Pen blackPen = new Pen(Color.Black);
                Pen whitePen = new Pen(Color.White);
    
                // Tiles sit edge to edge from the word's left x, so tile i starts i tile widths
                // in.
                x = word.x + i * letterWidth;
                y = word.y;
                g.FillRectangle(selected ? blackBrush : (word.locked[i] ? lockedBrush : brush),x,y,letterWidth,letterHeight);
                g.DrawRectangle(blackPen,x,y,letterWidth,letterHeight);
                if (word.special[i])
                    {
                    g.DrawEllipse(selected ? whitePen : blackPen,x,y,letterWidth,letterHeight);
                    }
                size = g.MeasureString(word.value[i].ToString(),wordFont);
                // Centres the letter, plus one pixel. Example: tile 40 wide, text 22 wide gives x
                // + 1 + 9.
                g.DrawString(word.value[i].ToString(),wordFont,selected ? brush : blackBrush,x + 1 + (letterWidth - size.Width) / 2.0f,y + 1 + (letterHeight - size.Height) / 2.0f);
                lockedBrush.Dispose(); brush.Dispose(); blackBrush.Dispose(); blackPen.Dispose(); whitePen.Dispose();
                }
    
            /// <summary>
            /// Resets the player buttons, fills the per-round labels for each player who has this
            /// round, hides them for a player who has not, then redraws the words. The player whose
            /// words are drawn is player 1 when player 1 has the round, otherwise player 2.
            /// </summary>
            private static void displayRound()
                {
                rounds currentRoundItem = null;
    
                myResultsForm.round.Text = "Round " + (currentRound + 1).ToString();
                player1Button.enabled = false;
                player1Button.selected = false;
                player2Button.enabled = false;
                player2Button.selected = false;
                defineButton.enabled = false;
                // A player may have played fewer rounds than the scroll bar range, which is sized
                // for the player with the most rounds.
                if (currentRound <= game.player[0].round.GetUpperBound(0))
                    {
                    myResultsForm.player1WordsFinished.Visible = true;
                    myResultsForm.player1LetterMoves.Visible = true;
                    myResultsForm.player1BoughtLetters.Visible = true;
                    myResultsForm.player1RoundScore.Visible = true;
                    currentRoundItem = game.player[0].round[currentRound];
                    currentPlayer = 0;
                    myResultsForm.player1WordsFinished.Text = currentRoundItem.wordsFinished.ToString();
                    myResultsForm.player1LetterMoves.Text = currentRoundItem.letterMoves.ToString();
                    myResultsForm.player1BoughtLetters.Text = currentRoundItem.letterBuys.ToString();
                    myResultsForm.player1RoundScore.Text = currentRoundItem.score.ToString();
                    }
                else
                    {
                    myResultsForm.player1WordsFinished.Visible = false;
                    myResultsForm.player1LetterMoves.Visible = false;
                    myResultsForm.player1BoughtLetters.Visible = false;
                    myResultsForm.player1RoundScore.Visible = false;
                    }
                if (game.numberOfPlayers > 1)
                    {
                    // Player 1 has this round and is shown, so player 2's button is enabled to
                    // switch over.
                    if (currentRoundItem != null)
                        {
                        player1Button.selected = true;
                        player1Button.enabled = false;
                        player2Button.enabled = true;
                        }
                    if (currentRound <= game.player[1].round.GetUpperBound(0))
                        {
                        myResultsForm.player2WordsFinished.Visible = true;
                        myResultsForm.player2LetterMoves.Visible = true;
                        myResultsForm.player2BoughtLetters.Visible = true;
                        myResultsForm.player2RoundScore.Visible = true;
                        if (currentRoundItem == null)
                            {
                            currentPlayer = 1;
                            player2Button.selected = true;
                            }
                        else if (game.player[0].round[currentRound].wordsFinished == options.words + 1 && game.player[1].round[currentRound].wordsFinished == options.words + 1)
                            {
                            player1Button.enabled = false;
                            player1Button.selected = true;
                            player2Button.enabled = false;
                            player2Button.selected = true;
                            }
                        // Reused only to fill player 2's labels; currentPlayer is left alone, so
                        // the drawn words stay player 1's when player 1 has the round.
                        currentRoundItem = game.player[1].round[currentRound];
                        myResultsForm.player2WordsFinished.Text = currentRoundItem.wordsFinished.ToString();
                        myResultsForm.player2LetterMoves.Text = currentRoundItem.letterMoves.ToString();
                        myResultsForm.player2BoughtLetters.Text = currentRoundItem.letterBuys.ToString();
                        myResultsForm.player2RoundScore.Text = currentRoundItem.score.ToString();
                        }
                    else
                        {
                        player2Button.enabled = false;
                        myResultsForm.player2WordsFinished.Visible = false;
                        myResultsForm.player2LetterMoves.Visible = false;
                        myResultsForm.player2BoughtLetters.Visible = false;
                        myResultsForm.player2RoundScore.Visible = false;
                        }
                    }
                displayWords();
                }
    
            private static void displayWord(words word)
                {
                int i;
    
                for (i = 0;i < word.length;++i)
                    {
                    displayLetter(wordAreaGraphics,word,i,false);
                    }
                }
    
            /// <summary>
            /// Sizes square tiles so that the longest word fits the width and all words plus one
            /// extra gap fit the height, then centres each word horizontally. It stores x, y, width
            /// and height on each word object, which highlightWord and wordAreaPositionWord read
            /// later. Example with a 400×300 bitmap, 5 words, longest 8 letters: both limits are
            /// 49, ySpacing is (300-245)/6 = 9, and topMargin is (300-299)/2 = 0.
            /// </summary>
            private static void displayWords()
                {
                int maxHeight;
                int maxWidth;
                int maxLength;
                int i;
                int ySpacing;
                int topMargin;
                rounds currentRoundItem;
                int numWords;
    
                maxLength = 0;
                currentRoundItem = game.player[currentPlayer].round[currentRound];
                numWords = currentRoundItem.word.GetUpperBound(0) + 1;
                // Clearing the bitmap below removes any highlight, so the selection is dropped to
                // match.
                mouseDown = false;
                mouseWordIndex = -1;
                for (i = 0;i < numWords;++i)
                    {
                    maxLength = Math.Max(maxLength,currentRoundItem.word[i].length);
                    }
                // numWords + 1 slots give room for the spacing gaps between and around the words.
                maxHeight = (wordAreaBitmap.Height - 1) / (numWords + 1);
                maxWidth = (wordAreaBitmap.Width - 1) / maxLength;
                letterHeight = Math.Min(maxHeight,maxWidth);
                letterHeightHalf = letterHeight / 2;
                letterWidth = letterHeight;
                letterWidthHalf = letterWidth / 2;
                // Font comes from common.scaledFont for an "X" in a tile of this size, and is
                // recomputed on each redraw because the tile size can change.
                wordFont = common.scaledFont(wordAreaGraphics,"X",letterWidth,letterHeight);
                ySpacing = (wordAreaBitmap.Height - numWords * letterHeight) / (numWords + 1);
                // Centres the leftover pixels that integer division in ySpacing dropped.
                topMargin = (wordAreaBitmap.Height - ((numWords + 1) * ySpacing + numWords * letterHeight)) / 2;
                wordAreaGraphics.Clear(colors.back);
                for (i = 0;i <= currentRoundItem.word.GetUpperBound(0);++i)
                    {
                    currentRoundItem.word[i].width = currentRoundItem.word[i].length * letterWidth;
                    currentRoundItem.word[i].height = letterHeight;
                    currentRoundItem.word[i].x = (wordAreaBitmap.Width - currentRoundItem.word[i].width) / 2;
                    // Word i sits below i + 1 gaps and i tiles.
                    currentRoundItem.word[i].y = topMargin + (i + 1) * ySpacing + i * letterHeight;
                    displayWord(currentRoundItem.word[i]);
                    }
                myResultsForm.wordArea.Refresh();
                }
    
            /// <summary>
            /// Records the finished game's score once and sets up the high-scores button.
            /// game.noStats is set at the end, so a later call only reloads statistics without
            /// adding the score again. Outside the normal game mode nothing is recorded; the list is
            /// only reloaded, as for a game already recorded.
            /// </summary>
            private static void doStatistics()
                {
                int[] newScore;
                int today;
                bool newHighScore;
                DateTime now;
    
                if (game.noStats || options.gameMode != options.gameModes.singlePlayer)
                    {
                    newScore = new int[1];
                    // A one-element score array makes the statistics hold one score list; this
                    // branch only reloads what is already saved.
                    stats = new statistics(options.version,options.values(),50,newScore.GetUpperBound(0) + 1,5);
                    highScoresButton.text = "High Scores";
                    highScoresButton.visible = true;
                    }
                else
                    {
                    newScore = new int[1];
                    stats = new statistics(options.version,options.values(),50,newScore.GetUpperBound(0) + 1,5);
                    now = System.DateTime.Now;
                    // Packs the date into one integer: month times a million, plus day times ten
                    // thousand, plus the four-digit year. highScoresClick builds the same value to
                    // find today's entries.
                    today = now.Month * 1000000 + now.Day * 10000 + now.Year;
                    newScore[0] = game.player[0].score;
                    // The returned flag picks the button text, sound and flashing.
                    newHighScore = stats.addHighScore(0,today,newScore[0]);
                    stats.addLastScore(newScore);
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
                    game.noStats = true;
                    }
                }
    
            /// <summary>
            /// Draws two rectangles: one a pixel outside the word's tile row and one on its border.
            /// Highlighting makes both blue; un-highlighting paints the outer one in the back
            /// colour, erasing it, and the inner one black, restoring the border displayLetter
            /// drew. It depends on the geometry displayWords stored.
            /// </summary>
            private static void highlightWord(int wordIndex,bool highlight)
                {
                rounds currentRoundItem;
    
                currentRoundItem = game.player[currentPlayer].round[currentRound];
                using (Pen pen = new Pen(highlight ? Color.Blue : myResultsForm.wordArea.BackColor)) wordAreaGraphics.DrawRectangle(pen,currentRoundItem.word[wordIndex].x - 1,currentRoundItem.word[wordIndex].y - 1,currentRoundItem.word[wordIndex].width + 2,currentRoundItem.word[wordIndex].height + 2);
                using (Pen pen = new Pen(highlight ? Color.Blue : Color.Black)) wordAreaGraphics.DrawRectangle(pen,currentRoundItem.word[wordIndex].x,currentRoundItem.word[wordIndex].y,currentRoundItem.word[wordIndex].width,currentRoundItem.word[wordIndex].height);
                myResultsForm.wordArea.Refresh();
                }
    
            /// <summary>
            /// Builds a list with one column per statistics list but fills only column 0, then
            /// opens the high-scores dialog owned by the results form.
            /// </summary>
            public static void highScoresClick(object sender)
                {
                int today;
                highScoresList list;
                int i;
                int bestScore;
                int averageScore;
                int worstScore;
                DateTime now;
    
                now = System.DateTime.Now;
                today = now.Month * 1000000 + now.Day * 10000 + now.Year;
                list = new highScoresList(stats.lists.GetUpperBound(0) + 1);
                list.title[0] = "Score";
                // Copy high scores
                for (i = 0;i <= stats.lists.GetUpperBound(1);++i)
                    {
                    // A date of 0 marks an unused slot; it gets no text and no highlight.
                    if (stats.lists[0,i].date != 0)
                        {
                        list.date[0,i] = stats.lists[0,i].dateString();
                        list.score[0,i] = stats.lists[0,i].value.ToString();
                        // Marks entries equal to player 1's score and dated today, so another
                        // entry from today with the same score is marked as well.
                        list.highlight[0,i] = stats.lists[0,i].value == game.player[0].score && today == stats.lists[0,i].date;
                        }
                    else
                        {
                        list.highlight[0,i] = false;
                        }
                    }
                // Calculate and copy overal stats
                calculateOverallStats(0,out bestScore,out averageScore,out worstScore);
                list.bestScore[0] = bestScore.ToString();
                list.averageScore[0] = averageScore.ToString();
                list.worstScore[0] = worstScore.ToString();
                highScores.show(list,myResultsForm);
                }
    
            /// <summary>
            /// Recreates the bitmap at the word area's current client size, sets the player-2
            /// widgets for the number of players, sizes the scroll bar to one step per round, then
            /// returns to round 0 and redraws. Because resized calls this too, resizing always
            /// returns the view to the first round.
            /// </summary>
            private static void initializeDisplay()
                {
                int i;
                int maxRounds;
                Rectangle r;
    
                maxRounds = 0;
                myResultsForm.wordArea.BackColor = colors.back;
                r = myResultsForm.wordArea.ClientRectangle;
                // A fresh bitmap per call keeps it the same size as the word area after a resize;
                // the one before is freed.
                if (wordAreaBitmap != null) { wordAreaGraphics.Dispose(); wordAreaBitmap.Dispose(); }
                wordAreaBitmap = new Bitmap(r.Width,r.Height);
                wordAreaGraphics = Graphics.FromImage(wordAreaBitmap);
                myResultsForm.wordArea.Image = wordAreaBitmap;
                myResultsForm.player1TotalScore.Text = game.player[0].score.ToString();
                if (game.numberOfPlayers == 1)
                    {
                    player1Button.visible = false;
                    player2Button.visible = false;
                    myResultsForm.player2WordsFinished.Visible = false;
                    myResultsForm.player2RoundScore.Visible = false;
                    myResultsForm.player2LetterMoves.Visible = false;
                    myResultsForm.player2BoughtLetters.Visible = false;
                    myResultsForm.player2TotalScore.Visible = false;
                    }
                else
                    {
                    myResultsForm.player2TotalScore.Text = game.player[1].score.ToString();
                    player1Button.visible = true;
                    player2Button.visible = true;
                    myResultsForm.player2WordsFinished.Visible = true;
                    myResultsForm.player2RoundScore.Visible = true;
                    myResultsForm.player2LetterMoves.Visible = true;
                    myResultsForm.player2BoughtLetters.Visible = true;
                    myResultsForm.player2TotalScore.Visible = true;
                    }
                for (i = 0;i < game.numberOfPlayers;++i)
                    {
                    // Round arrays can differ in length between players, so the longest one sets
                    // the scroll range.
                    maxRounds = Math.Max(maxRounds,game.player[i].round.GetUpperBound(0) + 1);
                    }
                if (maxRounds == 1)
                    {
                    myResultsForm.wordAreaScrollBar.Visible = false;
                    myResultsForm.round.Visible = false;
                    }
                else
                    {
                    // Attaches the scroll bar to the word area's right edge with the same height.
                    myResultsForm.wordAreaScrollBar.Top = myResultsForm.wordArea.Top;
                    myResultsForm.wordAreaScrollBar.Height = myResultsForm.wordArea.Height;
                    myResultsForm.wordAreaScrollBar.Left = myResultsForm.wordArea.Left + myResultsForm.wordArea.Width;
                    myResultsForm.wordAreaScrollBar.Minimum = 0;
                    myResultsForm.wordAreaScrollBar.Maximum = maxRounds - 1;
                    myResultsForm.wordAreaScrollBar.Value = 0;
                    myResultsForm.wordAreaScrollBar.Visible = true;
                    myResultsForm.round.Visible = true;
                    // The round label uses the score labels' colours swapped so it stands out.
                    myResultsForm.round.ForeColor = myResultsForm.player1RoundScore.BackColor;
                    myResultsForm.round.BackColor = myResultsForm.player1RoundScore.ForeColor;
                    }
                currentRound = 0;
                displayRound();
                }
    
            /// <summary>
            /// Only sets the flag and closes; show starts the game after ShowDialog returns and the
            /// main window is back.
            /// </summary>
            public static void newGameClick(object sender)
                {
                startNewGame = true;
                common.gameMainWindow.Visible = true;
                common.gameMainWindow.BringToFront();
                myResultsForm.Close();
                }
    
            public static void okClick(object sender)
                {
                common.gameMainWindow.Visible = true;
                common.gameMainWindow.BringToFront();
                myResultsForm.Close();
                }
    
            /// <summary>
            /// The button of the player being viewed is disabled, so only the other one can be
            /// clicked; displayWords redraws and drops any selection.
            /// </summary>
            private static void player1Click(object sender)
                {
                currentPlayer = 0;
                player1Button.enabled = false;
                player1Button.selected = true;
                player2Button.selected = false;
                player2Button.enabled = true;
                displayWords();
                }
    
            private static void player2Click(object sender)
                {
                currentPlayer = 1;
                player2Button.enabled = false;
                player2Button.selected = true;
                player1Button.selected = false;
                player1Button.enabled = true;
                displayWords();
                }
    
            /// <summary>
            /// Does nothing until show has created the form. Each wrapper is checked because
            /// okButton is only created on the PC platform. It ends by rebuilding the bitmap at the
            /// new size.
            /// </summary>
            public static void resized()
                {
                if (myResultsForm == null)
                    {
                    return;
                    }
                if (defineButton != null)
                    {
                    defineButton.resize(myResultsForm.defineButton);
                    }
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
                if (player1Button != null)
                    {
                    player1Button.resize(myResultsForm.player1);
                    }
                if (player2Button != null)
                    {
                    player2Button.resize(myResultsForm.player2);
                    }
                initializeDisplay();
                }
    
            /// <summary>
            /// Runs the whole results cycle and blocks until the form closes. The form is built
            /// once; later calls reuse it and stop the previous game's flashing button. Statistics
            /// are handled before the layout so the high-scores button text is set when the form
            /// appears.
            /// </summary>
            public static void show()
                {
                startNewGame = false;
                if (myResultsForm == null)
                    {
                    myResultsForm = new resultsForm();
                    myResultsForm.BackColor = common.gameMainWindow.BackColor;
                    colors.setFormForeColor(myResultsForm,common.gameMainWindow.ForeColor);
                    newGameButton = new ttButton(myResultsForm.newGameButton);
                    newGameButton.click += new ttButton.clickEventHandler(newGameClick);
                    highScoresButton = new ttButton(myResultsForm.highScoresButton);
                    highScoresButton.click += new ttButton.clickEventHandler(highScoresClick);
                    defineButton = new ttButton(myResultsForm.defineButton);
                    defineButton.click += new ttButton.clickEventHandler(defineClick);
                    defineButton.hoverHelp = "Lookup word definition";
                    defineButton.enabled = false;
                    player1Button = new ttButton(myResultsForm.player1);
                    player1Button.enabled = false;
                    player1Button.click += new ttButton.clickEventHandler(player1Click);
                    player1Button.setColors(colors.buttonOutline,colors.back,colors.fore);
                    player2Button = new ttButton(myResultsForm.player2);
                    player2Button.enabled = false;
                    player2Button.click += new ttButton.clickEventHandler(player2Click);
                    player2Button.setColors(colors.buttonOutline,colors.back,colors.fore);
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
                    // On other platforms okButton stays null, which resized allows for.
                    if (common.platform.PC)
                        {
                        okButton = new ttButton(myResultsForm.okButton);
                        okButton.click += new ttButton.clickEventHandler(okClick);
                        }
                    }
                else
                    {
                    highScoresButton.flashing = false;
                    myResultsForm.Refresh();
                    }
                doStatistics();
                // doStatistics has just made the high-scores button visible; two-player games hide
                // it again and show the winner label in its place.
                if (game.numberOfPlayers == 1)
                    {
                    highScoresButton.visible = true;
                    winningPlayer.Visible = false;
                    }
                else
                    {
                    highScoresButton.visible = false;
                    winningPlayer.Visible = true;
                    // A winner's inverted colours from an earlier game on this form are undone.
                    myResultsForm.player1TotalScore.BackColor = myResultsForm.player2TotalScore.BackColor = myResultsForm.player1RoundScore.BackColor;
                    myResultsForm.player1TotalScore.ForeColor = myResultsForm.player2TotalScore.ForeColor = myResultsForm.player1RoundScore.ForeColor;
                    if (game.player[0].score > game.player[1].score)
                        {
                        winningPlayer.Text = "Player 1 wins";
                        // The winner's total score is shown with the round-score label's colours
                        // swapped; a tie inverts neither.
                        myResultsForm.player1TotalScore.BackColor = myResultsForm.player1RoundScore.ForeColor;
                        myResultsForm.player1TotalScore.ForeColor = myResultsForm.player1RoundScore.BackColor;
                        }
                    else if (game.player[0].score < game.player[1].score)
                        {
                        winningPlayer.Text = "Player 2 wins";
                        myResultsForm.player2TotalScore.BackColor = myResultsForm.player1RoundScore.ForeColor;
                        myResultsForm.player2TotalScore.ForeColor = myResultsForm.player1RoundScore.BackColor;
                        }
                    else
                        {
                        winningPlayer.Text = "Tie Game!";
                        }
                    }
                initializeDisplay();
                // Returns when okClick, newGameClick or the window's own close button closes the
                // form.
                myResultsForm.ShowDialog();
                common.gameMainWindow.Visible = true;
                common.gameMainWindow.BringToFront();
                common.gameMainWindow.Refresh();
                // Starts the new game only after the main window is shown again.
                if (startNewGame)
                    {
                    game.startGameClick();
                    }
                }
    
            /// <summary>
            /// Hit testing uses only y because each word fills its own row band. Any earlier
            /// selection is cleared first. A word is selectable when wordNet finds a definition for
            /// it, or when the definitions file is absent, so the define button can then show the
            /// missing-file message.
            /// </summary>
            public static void wordAreaMouseDown(int x,int y)
                {
                int index;
                rounds currentRoundItem;
                defClass[] def;
    
                index = wordAreaPositionWord(y);
                if (mouseWordIndex >= 0)
                    {
                    highlightWord(mouseWordIndex,false);            
                    mouseWordIndex = -1;
                    if (defineButton.enabled)
                        {
                        defineButton.enabled = false;
                        }
                    }
                if (index >= 0)
                    {
                    currentRoundItem = game.player[currentPlayer].round[currentRound];
                    if (wordNet.lookupDefinition(currentRoundItem.word[index].value.ToLower(),out def) || !dictionary.definitionsFilePresent)
                        {
                        mouseDown = true;
                        mouseWordIndex = index;
                        highlightWord(mouseWordIndex,true);
                        }
                    }
                }
    
            /// <summary>
            /// Acts only on a release that follows a selecting press. Releasing over the same word
            /// enables the define button and, when definitions are present, shows the definition at
            /// once; releasing elsewhere leaves the word highlighted but the button off.
            /// </summary>
            public static void wordAreaMouseUp(int x,int y)
                {
                int index;
    
                if (mouseDown)
                    {
                    mouseDown = false;
                    index = wordAreaPositionWord(y);
                    if (index >= 0)
                        {
                        if (index == mouseWordIndex)
                            {
                            defineButton.enabled = true;
                            if (dictionary.definitionsFilePresent)
                                {
                                defineClick(defineButton);
                                }
                            }
                        }
                    }
                }
    
            /// <summary>
            /// Returns the first word whose row covers the pixel, with y inclusive and y + height
            /// exclusive, or -1 for the gaps between rows. Example: y = 9, height = 49 covers
            /// pixels 9 to 57. It checks options.words + 1 words, as used elsewhere for a finished
            /// round.
            /// </summary>
            private static int wordAreaPositionWord(int pixel)
                {
                int i;
                rounds currentRoundItem;
    
                currentRoundItem = game.player[currentPlayer].round[currentRound];
                for (i = 0;i <= options.words;++i)
                    {
                    if (currentRoundItem.word[i].y <= pixel && currentRoundItem.word[i].y + currentRoundItem.word[i].height > pixel)
                        {
                        return i;
                        }
                    }
                return -1;
                }
    
            public static void wordAreaScrollBarChanged()
                {
                // The scroll range runs from 0 to the number of rounds minus 1, so its value is
                // the round index.
                currentRound = myResultsForm.wordAreaScrollBar.Value;
                displayRound();
                }
            }
    }
