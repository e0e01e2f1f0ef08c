/*
 * Runs a word dice game on a Windows Forms window. Letters rolled into the top row of a board of
 * seven columns and three rows are moved by tap or drag into the two lower rows to form words, and
 * the top row can be re-rolled twice per round. After each move checkLetters checks every run of
 * letters in the lower rows against the dictionary, colors the dice and posts score offers on
 * twelve category buttons. scoreRound records the chosen category, updates the totals and passes
 * to the next player or round until twelve rounds are done. All state lives in static fields, with
 * p standing for the current player's record. Letter clicks, rolls and scoring are appended to an
 * autosave log while one is open for writing, and an interrupted game is rebuilt by feeding that
 * log back through the same handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro
{
    /// <summary>
    /// All members are static, so there is a single game state for the whole process, and the
    /// methods below share it through these fields rather than passing it around.
    /// </summary>
    public struct game
    {
        /// <summary>
        /// Set by autoSaveCheck when the player agrees to resume a logged game. startGameClick
        /// reads and clears it, then restores the logged dictionary and lets startGame replay the
        /// log.
        /// </summary>
        private static bool autoSaveGame = false;

        /// <summary>
        /// colorGood and colorBad are the backgrounds both of dice in words that pass or fail the
        /// dictionary check and of the score offers shown by displayButton, where nonzero offers
        /// get colorGood and zero offers get colorBad. colorEmpty backs the empty die bitmap.
        /// </summary>
        public static Color colorGood = Color.LimeGreen;
        public static Color colorEmpty = Color.LightGray;
        public static Color colorBad = Color.LightCoral;

        /// <summary>
        /// currentPlayer indexes player[]. currentRoll counts the rolls in a round, from 0 for the
        /// roll made by startRound up to numberOfRolls - 1. currentRound counts finished rounds,
        /// and the game ends when it reaches numberOfRounds.
        /// </summary>
        private static int currentPlayer = 0;
        private static int currentRoll = 0;
        private static int currentRound = 0;

        /// <summary>
        /// Chooses which pre-rendered die background displayLetter draws. Each board cell stores
        /// its choice so that displayLetters(true) can repaint it after a color change or a resize.
        /// </summary>
        public enum letterBitmaps
        {
            normal,
            good,
            bad,
            empty
        }

        /// <summary>
        /// mouseDown is true between a press on the board and its release. mouseDrag becomes true
        /// once the pressed, selected letter has left its own cell and is being carried by the
        /// animation box.
        /// </summary>
        private static bool mouseDown = false;
        private static bool mouseDrag = false;

        public static string name = "Bobzee";
        /// <summary>
        /// Set for games with more than one player, for resumed games and by abort.
        /// </summary>
        public static bool noStats = false;
        /// <summary>
        /// Stays 0 until startGameClick sets it, which is how endGameClick tells that no game has
        /// been started yet.
        /// </summary>
        public static int numberOfPlayers = 0;
        /// <summary>
        /// True only while the results.show() call in pauseGame runs.
        /// </summary>
        public static bool paused = false;
        /// <summary>
        /// Board cell of the selected letter. A row of -1 means nothing is selected, and the column
        /// is read only while the row is not -1.
        /// </summary>
        private static int selectedLettersCol = -1;
        private static int selectedLettersRow = -1;

        // logEvent values

        private enum logEventTypes
        {
            /// <summary>
            /// The numeric value of each member is logged as a two-digit prefix, for example "01"
            /// for rollDiceClick, and autoSaveProcessEvents casts it back, so the member order is
            /// part of the log format.
            /// </summary>
            lettersClick,
            rollDiceClick,
            scoreRound
        }

        // scoreRound values

        private enum scoreTypes
        {
            /// <summary>
            /// scoreRound logs these as two-digit numbers, with letters2 as "00" and chance as
            /// "11", so the member order is part of the log format. The twelve members match
            /// numberOfRounds, with one category scored per round.
            /// </summary>
            letters2,
            letters3,
            letters4,
            letters5,
            letters6,
            word1,
            words2,
            words3,
            consonants,
            vowels,
            bobzee,
            chance
        }

        /// <summary>
        /// calculateScore gives bonusScore2 when the letters2 to letters6 subtotal reaches
        /// bonusThreshold2, otherwise bonusScore1 when the subtotal reaches 30, and otherwise
        /// nothing.
        /// </summary>
        private const int bonusScore1 = 30;
        private const int bonusThreshold1 = 30;
        private const int bonusScore2 = 50;
        private const int bonusThreshold2 = 50;
        public const int maxPlayers = 4;
        /// <summary>
        /// The board is numberOfLetters columns by numberOfLetterRows rows.
        /// initializeLettersDisplay sizes each square cell from these, and lettersPositionCol and
        /// lettersPositionRow clamp to them.
        /// </summary>
        public const int numberOfLetters = 7;
        public const int numberOfLetterRows = 3;
        /// <summary>
        /// Rolls per round, counting the first roll made by startRound, so the roll button gives
        /// numberOfRolls - 1 re-rolls.
        /// </summary>
        public const int numberOfRolls = 3;
        /// <summary>
        /// Rounds per game. Each player scores once per round.
        /// </summary>
        public const int numberOfRounds = 12;
        /// <summary>
        /// The top row, where rolled letters arrive and which checkLetters skips when it looks for
        /// words. Many methods write the literal 0 for this row, so this value can't be changed on
        /// its own.
        /// </summary>
        public const int unusedRow = 0;

        /// <summary>
        /// A picture box one cell in size that floats over the board and carries a letter during
        /// slide animations and drags. Its bitmap and graphics are rebuilt with it in
        /// initializeLettersDisplay.
        /// </summary>
        private static PictureBox animation;
        private static Bitmap animBitmap;
        private static Graphics animGraphics;

        /// <summary>
        /// Copied from colors.dieBack each time the letter display is rebuilt.
        /// </summary>
        public static Color colorNormal;
        private static Font gameFont;
        private static Font gameFontItalic;
        /// <summary>
        /// Edge of one square board cell in pixels. Every pixel-to-cell conversion and every
        /// drawing offset is based on it, and letterSizeHalf centers the drag box on the pointer.
        /// </summary>
        public static int letterSize;
        private static int letterSizeHalf;

        /// <summary>
        /// Pre-rendered die backgrounds, one per letterBitmaps value, each kept with the Graphics
        /// it was drawn through. initializeLettersDisplay rebuilds all four.
        /// </summary>
        private static Bitmap letterBitmapNormal;
        private static Graphics letterGraphicsNormal;
        private static Bitmap letterBitmapGood;
        private static Graphics letterGraphicsGood;
        private static Bitmap letterBitmapBad;
        private static Graphics letterGraphicsBad;
        private static Bitmap letterBitmapEmpty;
        private static Graphics letterGraphicsEmpty;

        /// <summary>
        /// The whole board image, assigned as the Image of the letters picture box. displayLetter
        /// draws cells into it through lettersGraphics.
        /// </summary>
        private static Bitmap lettersBitmap;
        private static Graphics lettersGraphics;

        /// <summary>
        /// Font for the small letter score drawn in the lower right corner of each die.
        /// </summary>
        private static Font letterScoreFont;

        /// <summary>
        /// One record per player, created by startGameClick, or a single placeholder record created
        /// by displayInitialize.
        /// </summary>
        public static players[] player;
        /// <summary>
        /// The current player's record, reassigned from player[currentPlayer] by displayInitialize,
        /// startGameClick and scoreRound. The board, the category scores and the used flags are all
        /// read and written through it.
        /// </summary>
        public static players p;

        // ttButton's

        private static ttButton ttRollDiceButton;

        /// <summary>
        /// Score offer buttons laid over the score labels of the same name. Only the offers for
        /// unused categories are shown, and clicking one calls scoreRound.
        /// </summary>
        private static ttButton ttLetters2;
        private static ttButton ttLetters3;
        private static ttButton ttLetters4;
        private static ttButton ttLetters5;
        private static ttButton ttLetters6;

        private static ttButton ttWord1;
        private static ttButton ttWords2;
        private static ttButton ttWords3;

        private static ttButton ttConsonants;
        private static ttButton ttVowels;
        private static ttButton ttBobzee;
        private static ttButton ttChance;

        // ---------------------------------

        /// <summary>
        /// Ends the game when the options change under it, as a finished game ends (gameOver), but
        /// without recording it.
        /// </summary>
        public static void abort()
        {
            noStats = true;
            gameOver();
        }

        /// <summary>
        /// Moves a letter's image from one cell to another after the letters array has already been
        /// updated, which is why it draws p.letters[toRow, toCol] at the end. With animation on and
        /// no drag in progress it slides the floating box across the board. Otherwise it blanks the
        /// source cell and draws the target cell.
        /// </summary>
        private static void animationDo(int fromRow, int fromCol, int toRow, int toCol, Char letter)
        {
            if (options.showAnimation && !mouseDrag)
            {
                // The board is disabled while the slide runs, so that taps can't arrive between
                // frames.
                common.gameMainWindow.letters.Enabled = false;
                animationStart(fromRow, fromCol, letter);   // move animation to from position
                int i;
                // n is the number of parts the distance is split into, and the loop makes n - 1
                // moves. For letterSize 40 and a move from column 2 to column 5, deltaX is 120 / 5
                // = 24 pixels. The box moves 4 times, to 96 pixels along, and is then hidden as
                // the letter is drawn in its target cell.
                int n = common.platform.PC ? 5 : 3;
                float animationLeft, animationTop;
                float deltaX = (float)((toCol - fromCol) * letterSize) / n;
                float deltaY = (float)((toRow - fromRow) * letterSize) / n;

                animationLeft = animation.Left;
                animationTop = animation.Top;

                animation.Refresh(); // make sure everything is sync'd up
                for (i = 1; i < n; i++)
                {
                    System.Threading.Thread.Sleep(10);  // a little delay for the animation effect
                    animationLeft = animationLeft + deltaX;
                    animationTop = animationTop + deltaY;
                    animation.Visible = false;
                    animation.Left = (int)animationLeft;
                    animation.Top = (int)animationTop;
                    animation.Visible = true;
                    animation.Refresh();
                }
                displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[toRow, toCol], p.letters[toRow, toCol].value, false, false, game.letterBitmaps.normal);
                animation.Visible = false;
                common.gameMainWindow.letters.Refresh();
                common.gameMainWindow.letters.Enabled = true;     
            }
            else
            {
                // During a drag the pointer has already moved the box and lettersMouseUp has
                // hidden it, so only the two cells need repainting.
                displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[fromRow, fromCol], ' ', false, false, game.letterBitmaps.empty);
                displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[toRow,toCol], p.letters[toRow, toCol].value, false, false, game.letterBitmaps.normal);
            }       
        }

        /// <summary>
        /// Places the floating box over the source cell with the letter drawn in it, then blanks
        /// the source cell on the board, so that animationDo or a drag can move the box.
        /// </summary>
        private static void animationStart(int fromRow, int fromCol, Char letter)
        {
            // A throwaway cell at 0,0, so the letter lands at the top left of the box's own bitmap
            // without touching the board state.
            letterStruct nextLetter = new letterStruct();
 
            // move animation to From position
            animation.Left = common.gameMainWindow.letters.Left + fromCol * letterSize;
            animation.Top = common.gameMainWindow.letters.Top + fromRow * letterSize;

            nextLetter.x = 0;
            nextLetter.y = 0;
            nextLetter.dieIndex = 0;
            nextLetter.value = ' ';
            animGraphics.Clear(colors.back);
            // Drawn with selected set to true, so the carried letter shows in the light selected
            // text color.
            displayLetter(animation, animGraphics, ref nextLetter, letter, false, true, game.letterBitmaps.normal);
            animation.Enabled = false;
            animation.Visible = true;
            animation.BringToFront();
            displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[fromRow, fromCol], ' ', false, false, game.letterBitmaps.empty);
        }

        /// <summary>
        /// Called before a game starts. It returns true and leaves the autosave file open for
        /// reading only when the file opens, its first line matches options.version and the player
        /// doesn't answer No. In every other case it closes the file, clears the resume flag and
        /// returns false.
        /// </summary>
        public static bool autoSaveCheck()
        {
            string versionFromFile;
            DialogResult yesOrNo;

            if (!autoSave.openRead())
            {
                // no autosave file, proceed as normal
                return false;
            }
            // read the version number out of it, and compare to current version number
            if ((autoSave.read(out versionFromFile)) && (versionFromFile == options.version.ToString()))
            {
                // ok, versions are the same
                // ask player if they want to resume that game
                yesOrNo = system.messageBoxShow(common.gameMainWindow, "Do you want to resume the previous game?", "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Any result other than No is taken as agreement to resume.
                if (yesOrNo != DialogResult.No)
                {
                    common.gameMainWindow.BringToFront();
                    autoSaveGame = true;
                    // Leave file open and keep reading from it
                    return true;
                }
            }
            // Close file. Game will delete it if user starts a new game.
            autoSave.closeRead();
            autoSaveGame = false;
            return false;
        }

        /// <summary>
        /// Reads one logged top-row line into row 0 of the board, blanking the row first. It
        /// returns false when no log is open for reading or no line is left, and getLetters takes
        /// that as the end of the replay.
        /// </summary>
        private static bool autoSaveGetLetters()
        {
            string result;
            int i;
            int row;

            if (!autoSave.inputOpen)
            {
                return false;
            }
            if (!autoSave.read(out result))
            {
                return false;
            }
            // clear the top row of letters[,]
            for (i = 0; i <= p.letters.GetUpperBound(1); i++)
            {
                p.letters[0, i].value = ' ';
            }

            // read the letters from the autoSave file (1 character for the letter and
            // 2 for the dieIndex, up to 7 in total)
            row = 0;
            // Each letter takes three characters: the letter, then its two-digit dieIndex. For
            // "A03K11", column 0 gets A with dieIndex 3 and column 1 gets K with dieIndex 11.
            // Letters fill the row from column 0 in order, the counter named row advances the
            // column, and any later cells stay blank.
            for (i = 0; i < result.Length; i += 3)
            {
                p.letters[0, row].value = result[i];
                p.letters[0, row].dieIndex = Convert.ToInt32(result.Substring(i + 1, 2));
                row++;
            }
            return true;
        }

        /// <summary>
        /// Writes only while a log is open for writing. Each line is the event's two-digit number
        /// followed by its data, so "0205" records scoreRound for word1.
        /// </summary>
        private static void autoSaveLogEvent(logEventTypes logEvent, string line)
        {
            if (autoSave.outputOpen)
            {
                autoSave.write(Convert.ToInt32(logEvent).ToString("D2") + line);
            }
        }

        /// <summary>
        /// Replays each remaining event line by calling the same handler that the original action
        /// called, so the game state follows the logged actions. Handlers that reach getLetters
        /// read the next top-row line themselves: a re-roll does, and so does a new round after
        /// scoring, because those lines were logged between the event lines. When the lines run
        /// out, the log is closed and reopened for appending so that play goes on logging to the
        /// same file.
        /// </summary>
        private static void autoSaveProcessEvents()
        {
            // read and process autoSave logged event lines
            string line;
            int x, y;
            logEventTypes logEvent;
            scoreTypes scoreType;

            while (autoSave.read(out line))
            {
                // convert line to logEventTypes
                logEvent = (logEventTypes)Convert.ToInt32(line.Substring(0, 2));
                // strip off logEvent from line
                line = line.Substring(2);

                switch (logEvent)
                {
                    case logEventTypes.lettersClick:
                        // After the prefix is removed, "01300045" gives x = 130 and y = 45. These
                        // are pixel positions, which lettersClick maps to cells using the current
                        // letterSize.
                        x = Convert.ToInt32(line.Substring(0, 4));
                        y = Convert.ToInt32(line.Substring(4, 4));
                        lettersClick(x, y);
                        break;
                    case logEventTypes.rollDiceClick:
                        rollDiceClick(ttRollDiceButton);
                        break;
                    case logEventTypes.scoreRound:
                        scoreType = (scoreTypes)Convert.ToInt32(line.Substring(0, 2));
                        scoreRound(scoreType);
                        break;
                }
                // Repainting after every event shows the replay step by step.
                common.gameMainWindow.Refresh();
            }
            autoSave.closeRead();
            autoSave.openAppend();
        }

        /// <summary>
        /// Reads the dictionary name logged after the version line and reloads that dictionary, so
        /// the replayed words are checked against the same word list.
        /// </summary>
        private static void autoSaveRestoreGame()
        {
            // Recreate game up until any point we may have logged events
            common.gameMainWindow.Refresh();

            // read dictionary name to recreate game
            string result;
            if (autoSave.read(out result))
            {
                options.dictionaryName = result;
                dictionary.readBinaryDictionary(options.dictionaryName, out dictionary.dictionaryFileName);
            }
            else
            {
                autoSave.closeRead();
            }
        }

        /// <summary>
        /// Deletes any old log, then starts a new log with the version and the dictionary name as
        /// its first two lines, and returns true. It returns false without touching the file while
        /// a resumed log is still open for reading. In host or client mode it deletes the old log
        /// but opens no new one.
        /// </summary>
        private static bool autoSaveStartGame() {
            //setup the autoSaveOutputStream for logging events, or read already running autoSave

            if (autoSave.inputOpen) {
                // input already open
                // if so, then we have an interrupted game and we don't need to do anything else
                return false;
            }
            // Otherwise start logging the new game (deletes any already existing file)
            autoSave.delete();
            if (options.gameMode == options.gameModes.host || options.gameMode == options.gameModes.client) {
                return false;
            }
            autoSave.openWrite();
            autoSave.writeNoFlush(options.version.ToString());
            // Write the dictionary name after the version, so the game can be recreated
            // with the same dictionary
            autoSave.write(options.dictionaryName);
            return true;
        }

        public static void help() {
            common.help("Bobzee");
        }

        /// <summary>
        /// Logs the current top row as one line, in the format autoSaveGetLetters reads. Blank
        /// cells are skipped, so an empty top row gives an empty string.
        /// </summary>
        private static void autoSaveWriteLetters() {
            string result;
            int i;

            result = "";
            // Write only the non-empty letters of the top row, each with its dieIndex
            if (autoSave.outputOpen) {
                for (i = 0; i <= p.letters.GetUpperBound(1); i++) {
                    if (p.letters[0, i].value != ' ') {
                        result = result + p.letters[0, i].value.ToString() + p.letters[0, i].dieIndex.ToString("D2");
                    }
                }
                autoSave.write(result);
            }
        }

        /// <summary>
        /// Recomputes the current player's totals from the stored category scores and shows them.
        /// If letters2 to letters6 hold 6, 9, 12, 15 and 10, the subtotal is 52, so the bonus is 50
        /// and leftTotal is 102. A subtotal of 42 would give a bonus of 30, and 29 would give none.
        /// </summary>
        private static void calculateScore() {
            int result = 0;

            p.subtotal = p.letters2 + p.letters3 + p.letters4 + p.letters5 + p.letters6;
            if (p.subtotal >= bonusThreshold2) {
                result = bonusScore2;
            } else if (p.subtotal >= bonusScore1) {
                result = bonusScore1;
            }
            // The milestone sound plays only when the bonus changes, such as the first time the
            // subtotal reaches 30.
            if (p.bonus != result) {
                common.playSound(common.sounds.milestone);
                p.bonus = result;
            }
            p.leftTotal = p.subtotal + p.bonus;
            p.rightTotal = p.word1 + p.words2 + p.words3 + p.consonants + p.vowels + p.bobzee + p.chance;
            p.grandTotal = p.leftTotal + p.rightTotal;

            // updateScore highlights only the labels whose text changes. The bonus label is left
            // untouched while the bonus is 0, and the grand total is set without a highlight.
            updateScore(common.gameMainWindow.subtotal, p.subtotal);
            if (p.bonus > 0) { updateScore(common.gameMainWindow.bonus, p.bonus); }
            updateScore(common.gameMainWindow.leftTotal, p.leftTotal);
            updateScore(common.gameMainWindow.rightTotal, p.rightTotal);
            common.gameMainWindow.grandTotal.Text = p.grandTotal.ToString();
            common.gameMainWindow.Refresh();
        }

        /// <summary>
        /// Adds dice.letterScore for each character of the word as passed, wildcards included, so
        /// the score doesn't depend on which letters a wildcard was matched to.
        /// </summary>
        private static int calculateWordScore(string word) {
            int result = 0;

            for (int i = 0; i < word.Length; i++) {
                result = result + dice.letterScore(word[i]);
            }
            return result;
        }

        /// <summary>
        /// Repaints the score column for the player now held in p. Each category label shows its
        /// stored score if that category is used and is hidden if not, leaving its place to the
        /// offer button. The totals follow, and with several players the grand total caption names
        /// the player, counting from 1.
        /// </summary>
        private static void changePlayer()
        {
            if (p.usedLetters2)
            {
                common.gameMainWindow.letters2.Text = p.letters2.ToString();
                common.gameMainWindow.letters2.Visible = true;
            }
            else
            {
                common.gameMainWindow.letters2.Visible = false;
            }
            if (p.usedLetters3)
            {
                common.gameMainWindow.letters3.Text = p.letters3.ToString();
                common.gameMainWindow.letters3.Visible = true;
            }
            else
            {
                common.gameMainWindow.letters3.Visible = false;
            }
            if (p.usedLetters4)
            {
                common.gameMainWindow.letters4.Text = p.letters4.ToString();
                common.gameMainWindow.letters4.Visible = true;
            }
            else
            {
                common.gameMainWindow.letters4.Visible = false;
            }
            if (p.usedLetters5)
            {
                common.gameMainWindow.letters5.Text = p.letters5.ToString();
                common.gameMainWindow.letters5.Visible = true;
            }
            else
            {
                common.gameMainWindow.letters5.Visible = false;
            }
            if (p.usedLetters6)
            {
                common.gameMainWindow.letters6.Text = p.letters6.ToString();
                common.gameMainWindow.letters6.Visible = true;
            }
            else
            {
                common.gameMainWindow.letters6.Visible = false;
            }
            if (p.usedWord1)
            {
                common.gameMainWindow.word1.Text = p.word1.ToString();
                common.gameMainWindow.word1.Visible = true;
            }
            else
            {
                common.gameMainWindow.word1.Visible = false;
            }
            if (p.usedWords2)
            {
                common.gameMainWindow.words2.Text = p.words2.ToString();
                common.gameMainWindow.words2.Visible = true;
            }
            else
            {
                common.gameMainWindow.words2.Visible = false;
            }
            if (p.usedWords3)
            {
                common.gameMainWindow.words3.Text = p.words3.ToString();
                common.gameMainWindow.words3.Visible = true;
            }
            else
            {
                common.gameMainWindow.words3.Visible = false;
            }
            if (p.usedConsonants)
            {
                common.gameMainWindow.consonants.Text = p.consonants.ToString();
                common.gameMainWindow.consonants.Visible = true;
            }
            else
            {
                common.gameMainWindow.consonants.Visible = false;
            }
            if (p.usedVowels)
            {
                common.gameMainWindow.vowels.Text = p.vowels.ToString();
                common.gameMainWindow.vowels.Visible = true;
            }
            else
            {
                common.gameMainWindow.vowels.Visible = false;
            }
            if (p.usedBobzee)
            {
                common.gameMainWindow.bobzee.Text = p.bobzee.ToString();
                common.gameMainWindow.bobzee.Visible = true;
            }
            else
            {
                common.gameMainWindow.bobzee.Visible = false;
            }
            if (p.usedChance)
            {
                common.gameMainWindow.chance.Text = p.chance.ToString();
                common.gameMainWindow.chance.Visible = true;
            }
            else
            {
                common.gameMainWindow.chance.Visible = false;
            }

            common.gameMainWindow.subtotal.Text = p.subtotal.ToString();
            // clear the bonus label if bonus == 0
            if (p.bonus != 0)
            {
                common.gameMainWindow.bonus.Text = p.bonus.ToString();
            }
            else
            {
                common.gameMainWindow.bonus.Text = "";
            }
            common.gameMainWindow.leftTotal.Text = p.leftTotal.ToString();
            common.gameMainWindow.rightTotal.Text = p.rightTotal.ToString();
            if (numberOfPlayers > 1)
            {
                common.gameMainWindow.grandTotalLabel.Text = "Player " + (currentPlayer + 1).ToString() + " total:";
            }
            common.gameMainWindow.grandTotal.Text = p.grandTotal.ToString();
        }

        /// <summary>
        /// Evaluates the whole board after every change and sets the score offers. Each run of two
        /// or more adjacent letters in a lower row is checked against the dictionary and painted
        /// good or bad, and single letters are painted bad. The offers come from the words found:
        /// the best word of each length, the best single word, two words, three words, an
        /// all-consonant or all-vowel board, a seven-letter word, and the sum of all letters.
        /// Before the last roll, a category with nothing to score is hidden. On the last roll,
        /// every unused category is shown, with zero offers in colorBad.
        /// </summary>
        private static void checkLetters()
        {
            int nextWord = 0;
            int[] wordScore = new int[3];
            bool[] good = new bool[8];
            // keep track of highest scores of good words of 2,3,4,5,6,7 letters
            int[] topGoodWords = new int[8];

            string possibleWord;
            bool flagNearMiss;
            int dictionaryIndex;
            int wordBeginningAt;
            bool found;
            // True on the last roll of the round. currentRoll is 2 at that point when
            // numberOfRolls is 3.
            bool validRoll = currentRoll == numberOfRolls - 1;
            string actualWord;
            int i, r, c, col;
            int score;
            bool flagAllConsonants;
            bool flagAllVowels;

            // Only indices 2 to 7 are used, one per word length, and indices 0 and 1 keep their
            // defaults.
            for (i = 2; i <= 7; i++)
            {
                good[i] = false;
                topGoodWords[i] = 0;
            }
            for (r = 0; r <= p.letters.GetUpperBound(0); r++)
            {
                if (r != unusedRow)
                {
                    possibleWord = "";
                    // Letters are collected into possibleWord until a blank cell or the last
                    // column ends the run. For a row holding a blank, then C, A, T, a blank, G, O,
                    // the runs CAT and GO are checked.
                    for (c = 0; c <= p.letters.GetUpperBound(1); c++)
                    {
                        if (p.letters[r, c].value != ' ')
                        {
                            possibleWord += p.letters[r, c].value.ToString();
                        }
                        // treat the end of the row as a space
                        if (possibleWord.Length > 0)
                        {
                            if ((p.letters[r, c].value == ' ') || (c == p.letters.GetUpperBound(1)))
                            {
                                // only check words longer than 1 character
                                // this avoids checking all single letter answers in the binary search
                                if (possibleWord.Length > 1)
                                {
                                    dictionaryIndex = 0;
                                    // Runs that contain a '?' or a '#' go to
                                    // checkWildCardSpelling. All other runs are looked up in lower
                                    // case.
                                    if ((possibleWord.IndexOf('?') < 0) && (possibleWord.IndexOf('#') < 0))
                                    {
                                        found = dictionary.check(new myString(possibleWord.ToLower()), out flagNearMiss, ref dictionaryIndex);
                                        actualWord = possibleWord;
                                    }
                                    else
                                    {
                                        // actualWord then holds the spelling that matched, with
                                        // each '?' replaced, or the run unchanged when nothing
                                        // matched.
                                        found = checkWildCardSpelling(possibleWord, out actualWord);
                                    }
                                    if (found)
                                    {
                                        wordScore[nextWord] = calculateWordScore(possibleWord);
                                        // good[] and topGoodWords[] are indexed by word length, so
                                        // a five-letter word updates index 5. nextWord counts the
                                        // words found and indexes wordScore.
                                        good[possibleWord.Length] = true;
                                        topGoodWords[possibleWord.Length] = System.Math.Max(wordScore[nextWord], topGoodWords[possibleWord.Length]);
                                        nextWord++;
                                    }
                                    // The run ends at c when a letter filled the last column, or
                                    // at c - 1 when a blank cell ended it. For CAT in columns 1 to
                                    // 3, c is 4 (blank), so the run ends at 3 and wordBeginningAt
                                    // is 3 - 2 = 1.
                                    wordBeginningAt = ((p.letters[r, c].value != ' ') ? c : c - 1) - (possibleWord.Length - 1);
                                    for (col = 0; col < possibleWord.Length; col++)
                                    {
                                        // Ordinary cells keep their own letter. A wildcard with no
                                        // match keeps its '?' and isn't drawn in italics.
                                        if (p.letters[r, col + wordBeginningAt].value != '?')
                                        {
                                            displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[r, col + wordBeginningAt], p.letters[r, col + wordBeginningAt].value, false, false, ((found) ? game.letterBitmaps.good : game.letterBitmaps.bad));
                                        }
                                        else
                                        {
                                            // show the letter the wild card stands for in italics
                                            displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[r, col + wordBeginningAt], actualWord[col], (actualWord[col] != '?'), false, ((found) ? game.letterBitmaps.good : game.letterBitmaps.bad));
                                        }
                                    }
                                }
                                else
                                {
                                    // this is an invalid word (only checking words >1 letters)
                                    col = ((p.letters[r, c].value != ' ') ? c : c - 1);
                                    // The lone letter sits at the run's end cell, which is found
                                    // the same way as for wordBeginningAt.
                                    displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[r, col], p.letters[r, col].value, false, false, game.letterBitmaps.bad);
                                }
                                possibleWord = "";
                            }
                        }
                    }
                }
            }
            // While unused, each letters category offers the best word of exactly its length.
            // Before the last roll it is hidden if no such word exists, and on the last roll it
            // offers 0.
            if (!p.usedLetters2)
            {
                if (good[2] || validRoll)
                {
                    displayButton(ttLetters2, topGoodWords[2]);
                }
                else
                {
                    ttLetters2.visible = false;
                }
            }
            if (!p.usedLetters3)
            {
                if (good[3] || validRoll)
                {
                    displayButton(ttLetters3, topGoodWords[3]);
                }
                else
                {
                    ttLetters3.visible = false;
                }
            }
            if (!p.usedLetters4)
            {
                if (good[4] || validRoll)
                {
                    displayButton(ttLetters4, topGoodWords[4]);
                }
                else
                {
                    ttLetters4.visible = false;
                }
            }
            if (!p.usedLetters5)
            {
                if (good[5] || validRoll)
                {
                    displayButton(ttLetters5, topGoodWords[5]);
                }
                else
                {
                    ttLetters5.visible = false;
                }
            }
            if (!p.usedLetters6)
            {
                if (good[6] || validRoll)
                {
                    displayButton(ttLetters6, topGoodWords[6]);
                }
                else
                {
                    ttLetters6.visible = false;
                }
            }
            // Word1 offers the highest score of any single word found.
            if (!p.usedWord1)
            {
                if (nextWord >= 1)
                {
                    int max = 0;
                    for (i = 0; i < nextWord; i++)
                    {
                        max = System.Math.Max(max, wordScore[i]);
                    }
                    displayButton(ttWord1, max);
                }
                else if (validRoll)
                {
                    displayButton(ttWord1, 0);
                }
                else
                {
                    ttWord1.visible = false;
                }
            }
            // Words2 adds up the words found and drops the lowest when there are three, which
            // keeps the best two: scores of 8, 5 and 3 give 16 - 3 = 13.
            if (!p.usedWords2)
            {
                if (nextWord >= 2)
                {
                    int min = 999999;
                    int max = 0;
                    for (i = 0; i < nextWord; i++)
                    {
                        min = System.Math.Min(min, wordScore[i]);
                        max = max + wordScore[i];
                    }
                    if (nextWord == 3)
                    {
                        max = max - min;
                    }
                    displayButton(ttWords2, max);
                }
                else
                {
                    if (validRoll)
                    {
                        displayButton(ttWords2, 0);
                    }
                    else
                    {
                        ttWords2.visible = false;
                    }
                }
            }
            // Words3 offers the sum of the words found, but only when exactly three were found.
            if (!p.usedWords3)
            {
                if (nextWord == 3)
                {
                    int max = 0;
                    for (i = 0; i < nextWord; i++)
                    {
                        max = max + wordScore[i];
                    }
                    displayButton(ttWords3, max);
                }
                else
                {
                    if (validRoll)
                    {
                        displayButton(ttWords3, 0);
                    }
                    else
                    {
                        ttWords3.visible = false;
                    }
                }
            }
            // For the fixed 25 points, every non-blank cell on the whole board, top row included,
            // must be in the consonant list.
            if (!p.usedConsonants)
            {
                flagAllConsonants = true;
                for (r = 0; r <= p.letters.GetUpperBound(0); r++)
                {
                    for (c = 0; c <= p.letters.GetUpperBound(1); c++)
                    {
                        // Y and the '?' wildcard appear both in this list and in the vowel list,
                        // so neither of them spoils either category.
                        if ((p.letters[r, c].value != ' ') && ("BCDFGHJKLMNPQRSTVWXYZ?".IndexOf(p.letters[r, c].value) < 0))
                        {
                            flagAllConsonants = false;
                        }
                    }
                }
                if (flagAllConsonants)
                {
                    // The offer flashes and the milestone sound plays on every check while the
                    // board qualifies, not only on the first one.
                    displayButton(ttConsonants, 25);
                    common.playSound(common.sounds.milestone);
                    ttConsonants.flashing = true;
                }
                else
                {
                    if (validRoll)
                    {
                        displayButton(ttConsonants, 0);
                    }
                    else
                    {
                        ttConsonants.visible = false;
                    }
                }
            }
            // The same rule as for consonants, applied to the vowel list and also worth 25.
            if (!p.usedVowels)
            {
                flagAllVowels = true;
                for (r = 0; r <= p.letters.GetUpperBound(0); r++)
                {
                    for (c = 0; c <= p.letters.GetUpperBound(1); c++)
                    {
                        if ((p.letters[r, c].value != ' ') && ("AEIOUY?".IndexOf(p.letters[r, c].value) < 0))
                        {
                            flagAllVowels = false;
                        }
                    }
                }
                if (flagAllVowels)
                {
                    displayButton(ttVowels, 25);
                    common.playSound(common.sounds.milestone);
                    ttVowels.flashing = true;
                }
                else
                {
                    if (validRoll)
                    {
                        displayButton(ttVowels, 0);
                    }
                    else
                    {
                        ttVowels.visible = false;
                    }
                }
            }
            // Any word of seven letters, which fills a whole lower row, earns the fixed 50. The
            // word's own letter scores play no part.
            if (!p.usedBobzee)
            {
                if (good[7])
                {
                    displayButton(ttBobzee, 50);
                    common.playSound(common.sounds.milestone);
                    ttBobzee.flashing = true;
                }
                else
                {
                    if (validRoll)
                    {
                        displayButton(ttBobzee, 0);
                    }
                    else
                    {
                        ttBobzee.visible = false;
                    }
                }
            }
            // While unused, chance is always offered, even at 0. It sums the letter scores of
            // every non-blank cell, top row included, whether or not those letters form words.
            if (!p.usedChance)
            {
                score = 0;
                for (r = 0; r <= p.letters.GetUpperBound(0); r++)
                {
                    for (c = 0; c <= p.letters.GetUpperBound(1); c++)
                    {
                        if (p.letters[r, c].value != ' ')
                        {
                            score = score + dice.letterScore(p.letters[r, c].value);
                        }
                    }
                }
                displayButton(ttChance, score);
            }
            common.gameMainWindow.Refresh();
        }

        /// <summary>
        /// Tries every letter from a to z in each '?' of the word, in lower case, until the
        /// dictionary accepts a spelling. It returns true with that spelling in upper case, or
        /// false with the word in upper case and its '?' kept. Other characters pass through
        /// unchanged. With k wildcards, up to 26 to the power k spellings are checked, which is 676
        /// for two.
        /// </summary>
        private static bool checkWildCardSpelling(string word, out string actualWord)
        {
            int j, dictionaryIndex = 0;
            bool startsWords;
            char[] wildCard = new char[word.Length];
            int[] wildCardIndex = new int[word.Length];
            int nextWildCard = 0;
            myString letters = new myString(word.ToLower());
            bool gotAll = false;

            for (j = 0; j < word.Length; j++)
            {
                if (word[j] == '?')
                {
                    wildCard[nextWildCard] = 'a';
                    wildCardIndex[nextWildCard] = j;
                    nextWildCard++;
                }
            }
            // The wildcards count like an odometer, with the first one turning fastest, so for two
            // wildcards the order is aa, ba, up to za, then ab, bb and so on. Every combination,
            // all 'z' included, is checked before gotAll ends the loop. A word with no '?' is
            // checked once.
            while (!gotAll)
            {
                for (j = 0; j < nextWildCard; j++)
                {
                    letters[wildCardIndex[j]] = wildCard[j];
                }
                // dictionary.check takes dictionaryIndex by ref, so it is reset to 0 before each
                // lookup.
                dictionaryIndex = 0;
                if (dictionary.check(letters, out startsWords, ref dictionaryIndex))
                {
                    actualWord = letters.toString().ToUpper();
                    return true;
                }
                gotAll = true;
                for (j = 0; j < nextWildCard; j++)
                {
                    if (wildCard[j] != 'z')
                    {
                        wildCard[j]++;
                        gotAll = false;
                        break;
                    }
                    wildCard[j] = 'a';
                }
            }
            actualWord = word.ToUpper();
            return false;
        }

        private static void clearButtons()
        {
            common.gameMainWindow.letters2.Visible = true;
            ttLetters2.visible = false;
            common.gameMainWindow.letters3.Visible = true;
            ttLetters3.visible = false;
            common.gameMainWindow.letters4.Visible = true;
            ttLetters4.visible = false;
            common.gameMainWindow.letters5.Visible = true;
            ttLetters5.visible = false;
            common.gameMainWindow.letters6.Visible = true;
            ttLetters6.visible = false;
            common.gameMainWindow.word1.Visible = true;
            ttWord1.visible = false;
            common.gameMainWindow.words2.Visible = true;
            ttWords2.visible = false;
            common.gameMainWindow.words3.Visible = true;
            ttWords3.visible = false;
            common.gameMainWindow.consonants.Visible = true;
            ttConsonants.visible = false;
            common.gameMainWindow.vowels.Visible = true;
            ttVowels.visible = false;
            common.gameMainWindow.bobzee.Visible = true;
            ttBobzee.visible = false;
            common.gameMainWindow.chance.Visible = true;
            ttChance.visible = false;
        }

        /// <summary>
        /// Resets the score area for a new game. It hides every category label and offer, zeros the
        /// totals, blanks the bonus and hides the roll button.
        /// </summary>
        private static void clearDisplay()
        {
            common.gameMainWindow.letters2.Visible = false;
            ttLetters2.visible = false;
            common.gameMainWindow.letters3.Visible = false;
            ttLetters3.visible = false;
            common.gameMainWindow.letters4.Visible = false;
            ttLetters4.visible = false;
            common.gameMainWindow.letters5.Visible = false;
            ttLetters5.visible = false;
            common.gameMainWindow.letters6.Visible = false;
            ttLetters6.visible = false;
            common.gameMainWindow.subtotal.Text = "0";
            common.gameMainWindow.bonus.Text = "";
            common.gameMainWindow.leftTotal.Text = "0";
            common.gameMainWindow.word1.Visible = false;
            ttWord1.visible = false;
            common.gameMainWindow.words2.Visible = false;
            ttWords2.visible = false;
            common.gameMainWindow.words3.Visible = false;
            ttWords3.visible = false;
            common.gameMainWindow.consonants.Visible = false;
            ttConsonants.visible = false;
            common.gameMainWindow.vowels.Visible = false;
            ttVowels.visible = false;
            common.gameMainWindow.bobzee.Visible = false;
            ttBobzee.visible = false;
            common.gameMainWindow.chance.Visible = false;
            ttChance.visible = false;
            common.gameMainWindow.rightTotal.Text = "0";
            common.gameMainWindow.grandTotal.Text = "0";
            ttRollDiceButton.visible = false;
        }

        /// <summary>
        /// Blanks every cell and clears its italic, selected and bitmap state. The die index, the
        /// position and displayValue are left as they are.
        /// </summary>
        public static void clearLetters(letterStruct[,] letters)
        {
            int row, col;

            for (row = 0; row <= letters.GetUpperBound(0); row++)
            {
                for (col = 0; col <= letters.GetUpperBound(1); col++)
                {
                    letters[row, col].value = ' ';
                    letters[row, col].italic = false;
                    letters[row, col].selected = false;
                    letters[row, col].letterBitmap = letterBitmaps.empty;
                }
            }
        }

        /// <summary>
        /// Hides the twelve score offers but leaves the roll button alone.
        /// </summary>
        private static void clearttButtons()
        {
            ttLetters2.visible = false;
            ttLetters3.visible = false;
            ttLetters4.visible = false;
            ttLetters5.visible = false;
            ttLetters6.visible = false;

            ttWord1.visible = false;
            ttWords2.visible = false;
            ttWords3.visible = false;

            ttConsonants.visible = false;
            ttVowels.visible = false;
            ttBobzee.visible = false;
            ttChance.visible = false;
        }

        /// <summary>
        /// Applies a new color scheme. The window is hidden while its colors, the die bitmaps and
        /// the fonts are rebuilt and the board is repainted from each cell's stored display state,
        /// and then its earlier visibility is restored.
        /// </summary>
        public static void colorsChanged() {
            bool originalVisible;

            originalVisible = common.gameMainWindow.Visible;
            common.gameMainWindow.Visible = false;
            colors.setFormBackColor(common.gameMainWindow, colors.back);
            colors.setFormForeColor(common.gameMainWindow, colors.fore);
            ttRollDiceButton.setColors(colors.buttonOutline, colors.buttonBack, colors.buttonFore);
            initializeLettersDisplay();
            displayLetters(true);
            common.gameMainWindow.Visible = originalVisible;
            common.gameMainWindow.Refresh();
        }

        public static void dictionaryEditorExit(string word) {
        }

        /// <summary>
        /// Shows a score offer with its value. Nonzero offers get colorGood and zero offers get
        /// colorBad.
        /// </summary>
        private static void displayButton(ttButton btn, int scoreValue)
        {
            btn.text = scoreValue.ToString();
            btn.backColor = ((scoreValue != 0) ? colorGood : colorBad);
            btn.foreColor = Color.Black;
            btn.visible = true;
        }

        /// <summary>
        /// Builds the window's game controls. It wraps each score label in a ttButton wired to its
        /// scoring handler, sets up the roll button, builds the die bitmaps and the board image,
        /// and draws the board of a placeholder player so that the window has something to show
        /// before any game starts.
        /// </summary>
        public static void displayInitialize()
        {
            common.gameMainWindow.BackColor = colors.back;
            colors.setFormForeColor(common.gameMainWindow, colors.fore);
            ttLetters2 = new ttButton(common.gameMainWindow.letters2);
            ttLetters2.type = ttButton.types.rectangle;
            ttLetters2.click += new ttButton.clickEventHandler(ttLetters2Click);
            ttLetters3 = new ttButton(common.gameMainWindow.letters3);
            ttLetters3.type = ttButton.types.rectangle;
            ttLetters3.click += new ttButton.clickEventHandler(ttLetters3Click);
            ttLetters4 = new ttButton(common.gameMainWindow.letters4);
            ttLetters4.type = ttButton.types.rectangle;
            ttLetters4.click += new ttButton.clickEventHandler(ttLetters4Click);
            ttLetters5 = new ttButton(common.gameMainWindow.letters5);
            ttLetters5.type = ttButton.types.rectangle;
            ttLetters5.click += new ttButton.clickEventHandler(ttLetters5Click);
            ttLetters6 = new ttButton(common.gameMainWindow.letters6);
            ttLetters6.type = ttButton.types.rectangle;
            ttLetters6.click += new ttButton.clickEventHandler(ttLetters6Click);
            ttWord1 = new ttButton(common.gameMainWindow.word1);
            ttWord1.type = ttButton.types.rectangle;
            ttWord1.click += new ttButton.clickEventHandler(ttWord1Click);
            ttWords2 = new ttButton(common.gameMainWindow.words2);
            ttWords2.type = ttButton.types.rectangle;
            ttWords2.click += new ttButton.clickEventHandler(ttWords2Click);
            ttWords3 = new ttButton(common.gameMainWindow.words3);
            ttWords3.type = ttButton.types.rectangle;
            ttWords3.click += new ttButton.clickEventHandler(ttWords3Click);
            ttConsonants = new ttButton(common.gameMainWindow.consonants);
            ttConsonants.type = ttButton.types.rectangle;
            ttConsonants.click += new ttButton.clickEventHandler(ttConsonantsClick);
            ttVowels = new ttButton(common.gameMainWindow.vowels);
            ttVowels.type = ttButton.types.rectangle;
            ttVowels.click += new ttButton.clickEventHandler(ttVowelsClick);
            ttBobzee = new ttButton(common.gameMainWindow.bobzee);
            ttBobzee.type = ttButton.types.rectangle;
            ttBobzee.click += new ttButton.clickEventHandler(ttBobzeeClick);
            ttChance = new ttButton(common.gameMainWindow.chance);
            ttChance.type = ttButton.types.rectangle;
            ttChance.click += new ttButton.clickEventHandler(ttChanceClick);

            ttRollDiceButton = new ttButton(common.gameMainWindow.rollDiceButton);
            // Pressing the roll button blanks the top row's letters through rollDiceDown, and
            // releasing it redraws them through rollDiceUp. The click itself does the re-roll.
            ttRollDiceButton.click += new ttButton.clickEventHandler(rollDiceClick);
            ttRollDiceButton.down += new ttButton.downEventHandler(rollDiceDown);
            ttRollDiceButton.up += new ttButton.upEventHandler(rollDiceUp);
            ttRollDiceButton.hoverHelp = "Re-roll dice in top row";

            // This must run before the board bitmap is made, because it fixes letterSize and
            // resizes the letters box, and the bitmap takes that box's size.
            initializeLettersDisplay();

            lettersBitmap = new Bitmap(common.gameMainWindow.letters.ClientRectangle.Width, common.gameMainWindow.letters.ClientRectangle.Height);
            lettersGraphics = Graphics.FromImage(lettersBitmap);
            common.gameMainWindow.letters.Image = lettersBitmap;
            clearDisplay();
            common.gameMainWindow.status.Visible = false;
            // The status label is centered over the two lower rows. With letterSize 40 and a
            // status height of 20, its top is letters.Top + 40 + (80 - 20) / 2, which is
            // letters.Top + 70.
            common.gameMainWindow.status.Top = (common.gameMainWindow.letters.Top + letterSize) + ((((2 * letterSize) - common.gameMainWindow.status.Height)) / 2);
            common.gameMainWindow.status.Left = common.gameMainWindow.letters.Left + ((common.gameMainWindow.letters.Width - common.gameMainWindow.status.Width)) / 2;
            common.gameMainWindow.letters.Visible = true;
            player = new players[1];
            player[0] = new players();
            player[0].reset();
            p = player[0];
            displayLetters(false);
            common.toolBar.Buttons[6].Visible = false;
            common.toolBar.Buttons[7].Visible = false;
        }

        /// <summary>
        /// Draws one cell into g and records in the cell what was drawn (displayValue, italic,
        /// selected and bitmap) so that displayLetters(true) can repeat it. A blank letterValue
        /// always draws the empty bitmap and records empty, whatever bitmap was asked for.
        /// Otherwise it draws the chosen die background, the letter's score in the lower right and
        /// the letter near the middle. It only paints and invalidates pb, and it never changes the
        /// cell's value.
        /// </summary>
        private static void displayLetter(PictureBox pb, Graphics g, ref letterStruct letter, char letterValue, bool italic, bool selected, letterBitmaps letterBitmap) {
            SizeF stringSize;
            // Letter text is LightGray when selected, colors.dieFore on the normal background and
            // black on the good, bad and empty backgrounds.
            Brush fill = new System.Drawing.SolidBrush(((selected) ? Color.LightGray : ((letterBitmap == game.letterBitmaps.normal) ? colors.dieFore : Color.Black)));
            // the scoreValue needs to be the neutral color, regardless of scheme
            Brush scoreFill = new System.Drawing.SolidBrush(((letterBitmap == game.letterBitmaps.normal) ? colors.dieFore : Color.Black));
            Font theFont = ((italic) ? gameFontItalic : gameFont);
            int letterValueNumber;

            letter.italic = italic;
            letter.selected = selected;
            // Save the displayValue in the letter structure, so we can call this
            // again with redisplay == true and do the right thing.
            letter.displayValue = letterValue;
            if (letterValue != ' ') {
                letter.letterBitmap = letterBitmap;
                // The die bitmap is letterSize - 2 pixels square, so drawing it at x + 1, y + 1
                // leaves a one-pixel border around the cell.
                g.DrawImage(getLetterBitmap(letterBitmap), (letter.x + 1), (letter.y + 1));
                // Italic letters, which are wildcards shown as their matched letter, display a
                // score of 0.
                letterValueNumber = ((italic) ? 0 : dice.letterScore(letterValue));
                stringSize = g.MeasureString(letterValueNumber.ToString(), letterScoreFont);
                // The score text is placed letterSize / 8 in from the cell's lower right corner,
                // which is 5 pixels for letterSize 40.
                g.DrawString(letterValueNumber.ToString(), letterScoreFont, scoreFill, letter.x + (letterSize - (stringSize.Width + (letterSize / 8))), letter.y + (letterSize - (stringSize.Height + (letterSize / 8))));
                {
                    // The letter is centered and then shifted up and left by fontSizeFactor: 5% of
                    // letterSize on a PC and 15% otherwise, which is 2 and 6 pixels for letterSize
                    // 40.
                    int fontSizeFactor = ((common.platform.PC) ? (5 * letterSize) / 100 : (15 * letterSize) / 100);
                    stringSize = g.MeasureString(letterValue.ToString(), theFont);
                    g.DrawString(letterValue.ToString(), theFont, fill, (letter.x + ((letterSize - stringSize.Width) / 2)) - fontSizeFactor, (letter.y + (((letterSize - 1) - stringSize.Height) / 2)) - fontSizeFactor);
                }
            } else {
                // this was a space so erase this letter. I simply draw the "emptyLetterBitmap"
                letter.letterBitmap = letterBitmaps.empty;
                g.DrawImage(letterBitmapEmpty, (letter.x + 1), (letter.y + 1));
            }
            // The brushes are created on each call, so they are disposed here. Invalidating pb
            // makes the change appear at its next paint.
            fill.Dispose();
            scoreFill.Dispose();
            pb.Invalidate();
        }

        /// <summary>
        /// Repaints the whole board. It clears it, outlines the top row and the lower area, and
        /// draws each cell. With redisplay true, each cell is drawn from its stored display state,
        /// which keeps its good, bad, italic and selected looks. With redisplay false, every cell
        /// shows its plain value on the normal background.
        /// </summary>
        private static void displayLetters(bool redisplay) {
            int row, col;
            Pen lineColor = new System.Drawing.Pen(colors.fore);

            lettersGraphics.Clear(colors.back);
            lettersGraphics.DrawRectangle(lineColor, 0, 0, common.gameMainWindow.letters.Width - 1, letterSize);
            lettersGraphics.DrawRectangle(lineColor, 0, letterSize, common.gameMainWindow.letters.Width - 1, common.gameMainWindow.letters.Height - (letterSize + 1));
            for (row = 0; row <= p.letters.GetUpperBound(0); row++) {
                for (col = 0; col <= p.letters.GetUpperBound(1); col++) {
                    if (redisplay) {
                        displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[row, col], p.letters[row, col].displayValue, p.letters[row, col].italic, p.letters[row, col].selected, p.letters[row, col].letterBitmap);
                    } else {
                        displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[row, col], p.letters[row, col].value, false, false, game.letterBitmaps.normal);
                    }
                }
            }
            common.gameMainWindow.letters.Refresh();
        }

        /// <summary>
        /// While a game is running, it is ended and the results are shown. Otherwise the results
        /// are shown only if a game has been started at some point.
        /// </summary>
        public static void endGameClick() {
            if (common.gameRunning) {
                gameOver();
                results.show();
            } else {
                if (numberOfPlayers > 0)
                    results.show();
            }
        }

        /// <summary>
        /// Ends play. It clears the running flag, hides the board and shows Game Over, then closes
        /// and deletes the autosave log so that a finished game isn't offered for resume.
        /// </summary>
        private static void gameOver() {
            common.gameRunning = false;
            // No score is left on offer on a finished board.
            clearttButtons();
            common.gameMainWindow.letters.Visible = false;
            common.gameMainWindow.status.Text = "Game Over";
            common.gameMainWindow.status.Visible = true;
            common.gameMainWindow.status.BringToFront();
            autoSave.closeWrite();
            autoSave.delete();
        }

        /// <summary>
        /// Maps a letterBitmaps value to its pre-rendered die. Any other value gets the empty die.
        /// </summary>
        private static Bitmap getLetterBitmap(game.letterBitmaps letterBitmap) {
            switch (letterBitmap) {
                case letterBitmaps.bad:
                    return letterBitmapBad;
                case letterBitmaps.empty:
                    return letterBitmapEmpty;
                case letterBitmaps.good:
                    return letterBitmapGood;
                case letterBitmaps.normal:
                    return letterBitmapNormal;
                default:
                    return letterBitmapEmpty;
            }
        }

        /// <summary>
        /// Supplies the top row for a new roll. While a log is being replayed, the row comes from
        /// the next logged line and nothing is rolled. When the log has no lines left the replay is
        /// over, so dice.roll() is called (except in client mode) and the log switches from reading
        /// to appending. With no log being read, dice.roll() is called, and the top row is then
        /// written to the log if one is open for writing.
        /// </summary>
        private static void getLetters()
        {
            bool success;

            success = false;
            // Here success means that the logged lines ran out, not that the read worked.
            if (autoSave.inputOpen)
            {
                if (!autoSaveGetLetters())
                {
                    success = true;
                }
            }
            if (success || !autoSave.inputOpen)
            {
                // In client mode no roll is made here.
                if (options.gameMode != options.gameModes.client) {
                    dice.roll();
                }
            }
            if (success)
            {
                // no more logged letters to read
                // now go from input to append output
                autoSave.closeRead();
                autoSave.openAppend();
            }
            else
            {
                // write this
                autoSaveWriteLetters();
            }
        }

        public static void initialize()
        {
        }

        /// <summary>
        /// Fits the board to the letters box and rebuilds everything sized from letterSize: the
        /// four die bitmaps, the fonts and the floating animation box.
        /// </summary>
        private static void initializeLettersDisplay() {
            // The dies need to be square for the graphics to work
            letterSize = System.Math.Min((common.gameMainWindow.letters.Width / numberOfLetters), (common.gameMainWindow.letters.Height / numberOfLetterRows));
            letterSizeHalf = letterSize / 2;
            // letterSize is the largest cell that fits both ways, and the box is then shrunk to an
            // exact grid and centered across the window. A box of 300 by 130 gives min(42, 43) =
            // 42 and becomes 294 by 126.
            common.gameMainWindow.letters.Width = (numberOfLetters * letterSize);
            common.gameMainWindow.letters.Height = (numberOfLetterRows * letterSize);
            common.gameMainWindow.letters.Left = ((common.gameMainWindow.Width - common.gameMainWindow.letters.Width)) / 2;
            colorNormal = colors.dieBack;
            letterGraphicsInitialize(ref letterGraphicsNormal, ref letterBitmapNormal, colorNormal, colors.back);
            letterGraphicsInitialize(ref letterGraphicsGood, ref letterBitmapGood, colorGood, colors.back);
            letterGraphicsInitialize(ref letterGraphicsBad, ref letterBitmapBad, colorBad, colors.back);
            letterGraphicsInitialize(ref letterGraphicsEmpty, ref letterBitmapEmpty, colorEmpty, colors.back);
            // The empty die is drawn like the others, and clearing it leaves an empty cell as
            // plain background.
            letterGraphicsEmpty.Clear(colors.back);
            // The letter font is scaled to 80% of letterSize on both platforms. The score font is
            // scaled to 30% on a PC and to 40% otherwise, and is then made bold.
            gameFont = common.scaledFont(letterGraphicsNormal, "X", ((common.platform.PC) ? ((80 * letterSize) / 100) : ((80 * letterSize) / 100)), ((common.platform.PC) ? ((80 * letterSize) / 100) : ((80 * letterSize) / 100)));
            gameFontItalic = new Font(gameFont.Name, gameFont.Size, System.Drawing.FontStyle.Italic);
            letterScoreFont = common.scaledFont(letterGraphicsNormal, "X", ((common.platform.PC) ? ((30 * letterSize) / 100) : ((40 * letterSize) / 100)), ((common.platform.PC) ? ((30 * letterSize) / 100) : (40 * letterSize) / 100));
            letterScoreFont = new Font(letterScoreFont.Name, letterScoreFont.Size, FontStyle.Bold);
            // The picture box of an earlier layout leaves the window.
            if (animation != null) animation.Dispose();
            // The box is a child of the main window, not of the letters box. That is why positions
            // add letters.Left and letters.Top, and why it can be brought in front of the board.
            animation = new PictureBox();
            animation.Width = letterSize;
            animation.Height = letterSize;
            animation.Visible = false;
            animation.Parent = common.gameMainWindow;
            animBitmap = new System.Drawing.Bitmap(animation.Width, animation.Height);
            animGraphics = Graphics.FromImage(animBitmap);
            animation.Image = animBitmap;
        }

        /// <summary>
        /// Handles a tap at a pixel position on the board; col and row hold pixels, not cells. A
        /// tap on a letter selects it, and a later tap on a blank cell moves the selected letter
        /// there. A tap on the selected letter itself sends a lower-row letter back to the top row,
        /// or just deselects a top-row letter. A tap on another letter moves the selection to it,
        /// unless the tap ends a drag, which cancels the move. Every change that moves a letter
        /// rechecks the board.
        /// </summary>
        private static void lettersClick(int col, int row) {
            int newCol, newRow;
            int freeCol;

            // Logged first, with the raw pixel values, so that a replay calls this method with the
            // same arguments.
            autoSaveLogEvent(logEventTypes.lettersClick, col.ToString("D4") + row.ToString("D4"));
            newCol = lettersPositionCol(col);
            newRow = lettersPositionRow(row);
            if ((newCol == selectedLettersCol) && (newRow == selectedLettersRow)) {
                // tapping on the selected letter, put it back
                if (newRow != unusedRow)
                {
                    // tapping on a placed letter, move it back to the first
                    // free position in the top row
                    for (freeCol = 0; freeCol <= p.letters.GetUpperBound(1); freeCol++) {
                        // The letter goes to the first blank top-row cell from the left. If no
                        // cell is blank nothing moves, but the selection is still cleared below.
                        if (p.letters[unusedRow, freeCol].value == ' ') {
                            p.letters[unusedRow, freeCol].value = p.letters[newRow, newCol].value;
                            p.letters[unusedRow, freeCol].dieIndex = p.letters[newRow, newCol].dieIndex;
                            p.letters[newRow, newCol].value = ' ';
                            // The letter always returns to the top row, row 0; the word it left is
                            // checked again.
                            animationDo(newRow, newCol, 0, freeCol, p.letters[0, freeCol].value);
                            checkLetters();
                            break;
                        }
                    }
                }
                else
                {
                    // tapping on the selected letter in the top row, just deselect it
                    displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[newRow, newCol], p.letters[newRow, newCol].value, false, false, game.letterBitmaps.normal);
                }
                selectedLettersRow = -1;
            } else {
                if (selectedLettersRow != -1) {
                    // letter already selected
                    if (p.letters[newRow, newCol].value == ' ') {
                        // if we're over an empty space, move the letter there
                        p.letters[newRow, newCol].value = p.letters[selectedLettersRow, selectedLettersCol].value;
                        p.letters[newRow, newCol].dieIndex = p.letters[selectedLettersRow, selectedLettersCol].dieIndex;
                        p.letters[selectedLettersRow, selectedLettersCol].value = ' ';
                        animationDo(selectedLettersRow, selectedLettersCol, newRow, newCol, p.letters[newRow, newCol].value);
                        selectedLettersRow = -1;
                        checkLetters();
                    } else {
                        // A drag dropped on an occupied cell puts the letter back where it was.
                        // The source cell was shown blank when the drag began, so it is redrawn
                        // here.
                        if (mouseDrag) {
                            // if we're over another letter, and just dragging, ignore input
                            displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[selectedLettersRow, selectedLettersCol], p.letters[selectedLettersRow, selectedLettersCol].value, false, false, game.letterBitmaps.normal);
                            selectedLettersRow = -1;
                            checkLetters();
                        } else {
                            // another letter is tapped, so deselect the last tapped letter
                            displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[selectedLettersRow, selectedLettersCol], p.letters[selectedLettersRow, selectedLettersCol].value, false, false, game.letterBitmaps.normal);
                            // The board check repaints the lower-row cells with their good or bad
                            // backgrounds, including the cell just deselected. It runs before the
                            // new selection is drawn, so it can't paint over that highlight.
                            checkLetters();
                            // and select this new one
                            displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[newRow, newCol], p.letters[newRow, newCol].value, false, true, game.letterBitmaps.normal);
                            selectedLettersRow = newRow;
                            selectedLettersCol = newCol;
                        }
                    }
                } else {
                    // if the letter we FIRST clicked is not an empty space, then select it
                    if (p.letters[newRow, newCol].value != ' ') {
                        displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[newRow, newCol], p.letters[newRow, newCol].value, false, true, game.letterBitmaps.normal);
                        selectedLettersRow = newRow;
                        selectedLettersCol = newCol;
                    }
                }
            }
        }

        /// <summary>
        /// Renders one die background, letterSize - 2 pixels square, into a new bitmap b and hands
        /// it back with its graphics g. The die is a rounded square in dieColor, built from four
        /// corner ellipses and two crossing bars, with a DimGray shadow ellipse and edge lines at
        /// the lower right. A random tint is then added to each pixel, so the die looks textured.
        /// </summary>
        private static void letterGraphicsInitialize(ref System.Drawing.Graphics g, ref System.Drawing.Bitmap b, System.Drawing.Color dieColor, System.Drawing.Color backColor) {
            Pen lineColor = new Pen(Color.DimGray);
            SolidBrush dieFill = new SolidBrush(dieColor);
            SolidBrush shadowFill = new SolidBrush(Color.DimGray);
            int newRed, newGreen;
            int newBlue;
            int c, r, w, h;
            System.Random randomNumbers = new Random();

            b = new Bitmap(letterSize - 2, letterSize - 2);
            g = Graphics.FromImage(b);
            g.Clear(backColor);

            // w and h are the size of the corner ellipses. For letterSize 40 they are 19, and the
            // right and bottom corners start at 40 - 4 - 19 = 17.
            w = ((letterSize / 2) - 1);
            h = ((letterSize / 2) - 1);
            // The shadow is drawn first, so the die shapes cover all of it except the part that
            // shows at the lower right.
            g.FillEllipse(shadowFill, (((letterSize - 2) - w)), (((letterSize - 2) - h)), w, h);
            g.FillEllipse(dieFill, 0, 0, w, h);
            g.FillEllipse(dieFill, ((letterSize - 4) - w), 0, w, h);
            g.FillEllipse(dieFill, 0, ((letterSize - 4) - h), w, h);
            g.FillEllipse(dieFill, ((letterSize - 4) - w), ((letterSize - 4) - h), w, h);
            g.FillRectangle(dieFill, (w / 2), 0, (w + 2), letterSize);
            g.FillRectangle(dieFill, 0, (h / 2), letterSize, (h + 2));
            g.DrawLine(lineColor, ((w / 2) - 2), (letterSize - 4), (letterSize - (w / 2)), (letterSize - 4));
            g.DrawLine(lineColor, (w / 2), ((letterSize - 4) + 1), (letterSize - (w / 2)), ((letterSize - 4) + 1));
            g.DrawLine(lineColor, (letterSize - 4), ((h / 2) - 2), (letterSize - 4), (letterSize - (h / 2)));
            g.DrawLine(lineColor, ((letterSize - 4) + 1), (h / 2), ((letterSize - 4) + 1), (letterSize - (h / 2)));

            // Each pixel that differs from the window's background color has each channel moved by
            // a random amount from -10 to +9, clamped to the range 0 to 255, so a red of 250 moved
            // by +9 becomes 255. Background pixels are kept, which depends on backColor matching
            // the window's BackColor.
            for (c = 0; c < b.Width; c++) {
                for (r = 0; r < b.Height; r++) {
                    Color thisPixel;
                    thisPixel = b.GetPixel(c, r);
                    if (thisPixel.ToArgb() != common.gameMainWindow.BackColor.ToArgb()) {
                        newRed = System.Math.Max(0, System.Math.Min(255, thisPixel.R + (randomNumbers.Next(20) - 10)));
                        newGreen = System.Math.Max(0, System.Math.Min(255, thisPixel.G + (randomNumbers.Next(20) - 10)));
                        newBlue = System.Math.Max(0, System.Math.Min(255, thisPixel.B + (randomNumbers.Next(20) - 10)));
                        b.SetPixel(c, r, Color.FromArgb(newRed, newGreen, newBlue));

                    }
                }
            }
        }

        /// <summary>
        /// A press on the board acts as a tap at once, so pressing a letter selects it before any
        /// drag starts. The press also hides the status message.
        /// </summary>
        public static void lettersMouseDown(int col, int row) {
            if (!common.gameRunning) { return; }

            if (common.gameMainWindow.status.Visible) {
                common.gameMainWindow.status.Visible = false;
            }
            mouseDown = true;
            mouseDrag = false;
            lettersClick(col, row);
        }

        /// <summary>
        /// Starts and moves drags. Once a drag is under way, the floating box follows the pointer,
        /// clamped so that it stays over the board: with letterSize 40 and a board 280 pixels wide,
        /// x is held between 20 and 260. Before that, a press that selected a letter becomes a drag
        /// as soon as the pointer leaves that letter's cell. A press that left nothing selected
        /// stops tracking the mouse until the next press.
        /// </summary>
        public static void lettersMouseMove(int col, int row) {
            int tempCol, tempRow;

            if (!common.gameRunning) { return; }

            if (mouseDown) {
                if (mouseDrag) {
                    int newCol = System.Math.Min(System.Math.Max(col, letterSizeHalf), common.gameMainWindow.letters.Width - letterSizeHalf);
                    int newRow = System.Math.Min(System.Math.Max(row, letterSizeHalf), common.gameMainWindow.letters.Height - letterSizeHalf);
                    animation.Left = common.gameMainWindow.letters.Left + newCol - letterSizeHalf;
                    animation.Top = common.gameMainWindow.letters.Top + newRow - letterSizeHalf;

                } else {
                    if (selectedLettersRow != -1) {
                        tempCol = lettersPositionCol(col);
                        tempRow = lettersPositionRow(row);
                        //  no need to drag if we're over the same part this letter
                        if ((tempCol == selectedLettersCol) && (tempRow == selectedLettersRow)) {
                            return;
                        }
                        mouseDrag = true;
                        // The box takes over the letter and the source cell is shown blank while
                        // the letter is carried. The letters array doesn't change until the drop.
                        animationStart(selectedLettersRow, selectedLettersCol, p.letters[selectedLettersRow, selectedLettersCol].value);
                        displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[selectedLettersRow, selectedLettersCol], ' ', false, false, game.letterBitmaps.normal);
                        animation.Left = common.gameMainWindow.letters.Left + col - letterSizeHalf;
                        animation.Top = common.gameMainWindow.letters.Top + row - letterSizeHalf;
                    } else {
                        mouseDown = false;
                    }
                }
            }
        }

        /// <summary>
        /// Ends a press, and drops a drag by treating the clamped release point as a tap. mouseDrag
        /// is cleared only after lettersClick, so that lettersClick and animationDo still see the
        /// drag: an occupied target then cancels the move, and the slide animation is skipped.
        /// </summary>
        public static void lettersMouseUp(int col, int row) {
            int newCol, newRow;

            // Outside a game, only the drag flag is reset.
            if (!common.gameRunning) {
                mouseDrag = false;
                return;
            }

            if (common.gameMainWindow.status.Visible) {
                common.gameMainWindow.status.Visible = false;
            }

            mouseDown = false;
            if (mouseDrag) {
                newCol = System.Math.Min(System.Math.Max(col, letterSizeHalf), common.gameMainWindow.letters.Width - letterSizeHalf);
                newRow = System.Math.Min(System.Math.Max(row, letterSizeHalf), common.gameMainWindow.letters.Height - letterSizeHalf);
                animation.Visible = false;
                lettersClick(newCol, newRow);
                mouseDrag = false;
            }
        }

        /// <summary>
        /// Converts a pixel to a column. With letterSize 40, pixel 130 gives column 3, and pixel
        /// 285 gives 7, which is clamped to 6.
        /// </summary>
        private static int lettersPositionCol(int pixel) {
            return System.Math.Min((numberOfLetters - 1), pixel / letterSize);
        }

        /// <summary>
        /// Converts a pixel to a row, clamped the same way to the last row.
        /// </summary>
        private static int lettersPositionRow(int pixel) {
            return System.Math.Min((numberOfLetterRows - 1), pixel / letterSize);
        }

        /// <summary>
        /// Marks the game as paused only for the length of the results.show() call, and only while
        /// a game is running.
        /// </summary>
        public static void pauseGame() {
            if (common.gameRunning) {
                paused = true;

                results.show();

                paused = false;
            }
        }

        /// <summary>
        /// Refits the offer buttons to their labels, rebuilds the letter display for the new size
        /// and repaints the board from each cell's stored display state.
        /// </summary>
        public static void mainWindowResized() {
            if (common.gameMainWindow == null) return;

            ttRollDiceButton.resize(common.gameMainWindow.rollDiceButton);
            ttLetters2.resize(common.gameMainWindow.letters2);
            ttLetters3.resize(common.gameMainWindow.letters3);
            ttLetters4.resize(common.gameMainWindow.letters4);
            ttLetters5.resize(common.gameMainWindow.letters5);
            ttLetters6.resize(common.gameMainWindow.letters6);

            ttWord1.resize(common.gameMainWindow.word1);
            ttWords2.resize(common.gameMainWindow.words2);
            ttWords3.resize(common.gameMainWindow.words3);

            ttConsonants.resize(common.gameMainWindow.consonants);
            ttVowels.resize(common.gameMainWindow.vowels);
            ttBobzee.resize(common.gameMainWindow.bobzee);
            ttChance.resize(common.gameMainWindow.chance);

            initializeLettersDisplay();
            displayLetters(true);
        }

        /// <summary>
        /// Undoes the highlight set by updateScore or scoreRound, returning a label to the normal
        /// colors.
        /// </summary>
        private static void resetScore(Label scoreLabel)
        {
            if (scoreLabel.BackColor != colors.back)
            {
                scoreLabel.BackColor = colors.back;
                scoreLabel.ForeColor = colors.fore;
            }
        }

        /// <summary>
        /// Re-rolls the top row, and letters already placed in the lower rows stay. startRound
        /// makes the round's first roll with currentRoll at 0. With numberOfRolls 3, clicks take
        /// currentRoll to 1 and then 2, and at 2 the button is hidden. A click that arrives when
        /// currentRoll is already 2 raises it to 3 and returns without rolling.
        /// </summary>
        private static void rollDiceClick(object sender) {
            int i;

            if (!common.gameRunning) { return; }

            if (common.gameMainWindow.status.Visible) {
                common.gameMainWindow.status.Visible = false;
            }
            // Logged before the roll guard, so that a replayed click takes the same path, guard
            // included.
            autoSaveLogEvent(logEventTypes.rollDiceClick, "");

            // Any selection is dropped, because the top row it may point into is about to be
            // replaced.
            selectedLettersRow = -1;
            currentRoll++;
            if (currentRoll >= numberOfRolls) {
                return;
            }

            // clear the top row of letters[,]
            for (i = 0; i <= p.letters.GetUpperBound(1); i++) {
                p.letters[0, i].value = ' ';
            }
            // The top row is filled by a roll or from the log, and the board is then repainted
            // plainly and rechecked.
            getLetters();
            displayLetters(false);
            checkLetters();
            if (currentRoll == numberOfRolls - 1) {
                ttRollDiceButton.visible = false;
            }
        }

        /// <summary>
        /// While the roll button is held, the top row's letters are drawn blank, and rollDiceUp
        /// draws them back on release. The letters array doesn't change.
        /// </summary>
        private static void rollDiceDown(Object sender) {
            int i;
            for (i = 0; i <= p.letters.GetUpperBound(1); i++) {
                if (p.letters[0, i].value != ' ') {
                    displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[0, i], ' ', false, false, game.letterBitmaps.empty);
                }
            }
        }

        private static void rollDiceUp(object sender) {
            int i;
            for (i = 0; i <= p.letters.GetUpperBound(1); i++) {
                if (p.letters[0, i].value != ' ') {
                    displayLetter(common.gameMainWindow.letters, lettersGraphics, ref p.letters[0, i], p.letters[0, i].value, false, false, game.letterBitmaps.normal);
                }
            }
        }

        /// <summary>
        /// Scores the current round in one category. The value is taken from that category's offer
        /// text and stored in the current player's record with its used flag, and the totals are
        /// updated. The scored label and the changed totals are shown highlighted for half a
        /// second, a pause that is skipped while a log is being read. Play then passes to the next
        /// player or round, or the game ends after numberOfRounds rounds.
        /// </summary>
        private static void scoreRound(game.scoreTypes scoreType) {
            ttButton button = null;
            Label label = null;
            autoSaveLogEvent(logEventTypes.scoreRound, Convert.ToInt32(scoreType).ToString("D2"));
            int score;
            // Each category has an offer button and a score label with the same name, and this
            // switch pairs them. The second switch stores the value in the matching field of p.
            switch (scoreType) {
                case game.scoreTypes.letters2:
                    button = ttLetters2;
                    label = common.gameMainWindow.letters2;
                    break;
                case game.scoreTypes.letters3:
                    button = ttLetters3;
                    label = common.gameMainWindow.letters3;
                    break;
                case game.scoreTypes.letters4:
                    button = ttLetters4;
                    label = common.gameMainWindow.letters4;
                    break;
                case game.scoreTypes.letters5:
                    button = ttLetters5;
                    label = common.gameMainWindow.letters5;
                    break;
                case game.scoreTypes.letters6:
                    button = ttLetters6;
                    label = common.gameMainWindow.letters6;
                    break;
                case game.scoreTypes.word1:
                    button = ttWord1;
                    label = common.gameMainWindow.word1;
                    break;
                case game.scoreTypes.words2:
                    button = ttWords2;
                    label = common.gameMainWindow.words2;
                    break;
                case game.scoreTypes.words3:
                    button = ttWords3;
                    label = common.gameMainWindow.words3;
                    break;
                case game.scoreTypes.consonants:
                    button = ttConsonants;
                    label = common.gameMainWindow.consonants;
                    break;
                case game.scoreTypes.vowels:
                    button = ttVowels;
                    label = common.gameMainWindow.vowels;
                    break;
                case game.scoreTypes.bobzee:
                    button = ttBobzee;
                    label = common.gameMainWindow.bobzee;
                    break;
                case game.scoreTypes.chance:
                    button = ttChance;
                    label = common.gameMainWindow.chance;
                    break;
            }
            // A zero offer plays the bad sound, bobzee plays the large sound, and anything else
            // plays the normal one.
            if (button.text == "0") {
                common.playSound(common.sounds.badResult);
            } else {
                common.playSound((scoreType == game.scoreTypes.bobzee) ? common.sounds.largeResult : common.sounds.usedButton);
            }
            // The score is whatever the button shows, as set by the last displayButton call in
            // checkLetters.
            score = Convert.ToInt32(button.text);
            label.Text = button.text;
            label.BackColor = colors.fore;
            label.ForeColor = colors.back;
            label.Visible = true;
            button.visible = false;
            label.Refresh();

            switch (scoreType) {
                case game.scoreTypes.letters2:
                    p.letters2 = score;
                    p.usedLetters2 = true;
                    break;
                case game.scoreTypes.letters3:
                    p.letters3 = score;
                    p.usedLetters3 = true;
                    break;
                case game.scoreTypes.letters4:
                    p.letters4 = score;
                    p.usedLetters4 = true;
                    break;
                case game.scoreTypes.letters5:
                    p.letters5 = score;
                    p.usedLetters5 = true;
                    break;
                case game.scoreTypes.letters6:
                    p.letters6 = score;
                    p.usedLetters6 = true;
                    break;
                case game.scoreTypes.word1:
                    p.word1 = score;
                    p.usedWord1 = true;
                    break;
                case game.scoreTypes.words2:
                    p.words2 = score;
                    p.usedWords2 = true;
                    break;
                case game.scoreTypes.words3:
                    p.words3 = score;
                    p.usedWords3 = true;
                    break;
                case game.scoreTypes.consonants:
                    p.consonants = score;
                    p.usedConsonants = true;
                    break;
                case game.scoreTypes.vowels:
                    p.vowels = score;
                    p.usedVowels = true;
                    break;
                case game.scoreTypes.bobzee:
                    p.bobzee = score;
                    p.usedBobzee = true;
                    break;
                case game.scoreTypes.chance:
                    p.chance = score;
                    p.usedChance = true;
                    break;
            }
            calculateScore();
            if ( ! autoSave.inputOpen) {
                System.Threading.Thread.Sleep(500);
            }
            resetScore(label);
            resetScore(common.gameMainWindow.subtotal);
            resetScore(common.gameMainWindow.bonus);
            resetScore(common.gameMainWindow.leftTotal);
            resetScore(common.gameMainWindow.rightTotal);
            clearttButtons();
            // With several players the turn passes on, and the round counter goes up when the turn
            // wraps round. With 3 players, scoring by player index 2 sets currentPlayer to 0 and
            // moves currentRound to the next round. changePlayer then shows the new player's
            // scores.
            if (numberOfPlayers != 1) {
                currentPlayer++;
                if (currentPlayer >= numberOfPlayers) {
                    currentRound++;
                    currentPlayer = 0;
                }
                p = player[currentPlayer];
                changePlayer();
            } else {
                // single player
                currentRound++;
            }
            // After the last round the game ends and the results are shown. Otherwise the next
            // turn starts with a fresh board.
            if (currentRound >= numberOfRounds) {
                // end of game
                ttRollDiceButton.visible = false;
                gameOver();
                results.show();
            } else {
                startRound();
            }
        }

        /// <summary>
        /// Shows a clean score column for the first player, starts the first round and, when a game
        /// is being resumed, replays the log.
        /// </summary>
        private static void startGame()
        {
            common.gameRunning = true;
            paused = false;
            clearDisplay();
            common.gameMainWindow.letters.Visible = true;
            common.gameMainWindow.grandTotalLabel.Text = "grand total:";

            changePlayer();
            // startRound runs before the replay so that the first logged top row is read, which
            // gives the first logged event the same board it was made on.
            startRound();

            // replay the logged events of an interrupted game
            if (autoSave.inputOpen) {
                autoSaveProcessEvents();
            }
        }

        /// <summary>
        /// Starts a new game on the user's command, but not in host or client mode. Once play is
        /// past the first player's first round the player must confirm, and a failed trial check
        /// stops the start. Players are created fresh and the autosave log is started. When
        /// autoSaveCheck chose to resume, the logged dictionary is restored instead and the game is
        /// marked noStats.
        /// </summary>
        public static void startGameClick() {
            if ((options.gameMode == options.gameModes.host) || (options.gameMode == options.gameModes.client)) {
                return;
            }

            if (common.gameRunning) {
                if ((currentPlayer != 0) || (currentRound != 0)) {
                    if (DialogResult.Yes != MessageBox.Show("Are you sure you want to abort the current game, and start a new one?", "Bobzee",
                                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) {
                        return;
                    }
                }
            }

            // Each trial game is counted; past two the game does not start and the last game
            // stays as it was.
            if (!registration.checkTrialVersion()) {
                // if trial version, quit if need to register
                return;
            }

            common.gameRunning = false;
            // The player count is the numeric value of options.gameMode plus one, so a mode with
            // value 0 means one player.
            numberOfPlayers = Convert.ToInt32(options.gameMode) + 1;
            noStats = numberOfPlayers > 1;
            player = new players[numberOfPlayers];

            for (int i = 0; i < numberOfPlayers; i++) {
                player[i] = new players();
                player[i].reset();
            }

            currentPlayer = 0;
            p = player[currentPlayer];
            currentRound = 0;
            autoSaveStartGame();
            if (autoSaveGame) {
                autoSaveGame = false;
                autoSaveRestoreGame();
                noStats = true;
            }

            startGame();
        }

        private static void startRound()
        {
            // Each round starts with a cleared board, nothing selected and a fresh first roll.
            currentRoll = 0;
            selectedLettersRow = -1;
            // All three rows are cleared for the current player, so letters placed in the last
            // round don't carry over.
            clearLetters(p.letters);
            getLetters();
            displayLetters(false);
            checkLetters();
            ttRollDiceButton.visible = true;
            // In a single-player game the status message is hidden only on the first round. With
            // several players it shows whose turn it is.
            if (numberOfPlayers == 1) {
                if (currentRound == 0) {
                    common.gameMainWindow.status.Visible = false;
                }
            } else {
                common.gameMainWindow.status.Text = "Player " + (currentPlayer + 1).ToString();
                common.gameMainWindow.status.Visible = true;
                common.gameMainWindow.status.BringToFront();
            }
        }

        /// <summary>
        /// Each offer button's handler is wired in displayInitialize and scores its own category.
        /// </summary>
        private static void ttLetters2Click(object sender)
        {
            scoreRound(scoreTypes.letters2);
        }

        private static void ttLetters3Click(object sender)
        {
            scoreRound(scoreTypes.letters3);
        }

        private static void ttLetters4Click(object sender)
        {
            scoreRound(scoreTypes.letters4);
        }

        private static void ttLetters5Click(object sender)
        {
            scoreRound(scoreTypes.letters5);
        }

        private static void ttLetters6Click(object sender)
        {
            scoreRound(scoreTypes.letters6);
        }

        private static void ttWord1Click(object sender)
        {
            scoreRound(scoreTypes.word1);
        }

        private static void ttWords2Click(object sender)
        {
            scoreRound(scoreTypes.words2);
        }

        private static void ttWords3Click(object sender)
        {
            scoreRound(scoreTypes.words3);
        }

        private static void ttConsonantsClick(object sender)
        {
            scoreRound(scoreTypes.consonants);
        }

        private static void ttVowelsClick(object sender)
        {
            scoreRound(scoreTypes.vowels);
        }

        private static void ttBobzeeClick(object sender)
        {
            scoreRound(scoreTypes.bobzee);
        }

        private static void ttChanceClick(object sender)
        {
            scoreRound(scoreTypes.chance);
        }

        /// <summary>
        /// Updates a label only when the value differs, and highlights it by swapping the fore and
        /// back colors. resetScore undoes the highlight.
        /// </summary>
        private static void updateScore(Label scoreLabel, int scoreValue)
        {
            if (scoreLabel.Text != scoreValue.ToString())
            {
                scoreLabel.Text = scoreValue.ToString();
                scoreLabel.BackColor = colors.fore;
                scoreLabel.ForeColor = colors.back;
            }
        }
    }
}
