/*
 * Runs a timed hangman game on a Windows Forms window: it picks words, draws the letter tiles, the
 * missed-letter row, the word and the gallows into bitmaps shown by picture boxes, and turns a
 * press and release on the same letter tile into a guess. All state is static and shared: the
 * arrays letters, guessedWord and badLetters hold each tile's position and value, and a space as
 * the value marks an empty or used slot. A game starts with startGameClick, which runs
 * autoSaveStartGame, an optional option restore, setupNewGame (first word) and startGame.
 * lettersMouseUp then drives each word to its end, and gameOver closes the game or hands it to the
 * second player. In single-player mode the auto-save file records the options, each word and each
 * logged mouse event. On resume those records are read back and fed through the same handlers,
 * after which the file is reopened for appending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;

namespace DalbeTro
{
    /// <summary>
    /// Every member is static, so this struct is never instantiated here and acts only as a holder
    /// for shared game state and game routines.
    /// </summary>
    public struct game
    {
        /// <summary>
        /// Six slots for missed letters, filled in order by lettersMouseUp through numBadLetters; a
        /// word is lost when the sixth slot is filled, because numBadLetters then exceeds the upper
        /// bound of 5.
        /// </summary>
        private static letterStruct[] badLetters = new letterStruct[6];
        /// <summary>
        /// These three colors and colorNormal are used only for tiles narrower than letterSize,
        /// where drawLetter fills flat rectangles instead of drawing the die bitmaps.
        /// </summary>
        public static Color colorSelected = Color.LimeGreen;
        public static Color colorEmpty = Color.LightGray;
        public static Color colorBad = Color.LightCoral;
        /// <summary>
        /// A small picture box reused for every flying tile; initializeGraphics disposes and
        /// recreates it whenever the layout or colors are rebuilt.
        /// </summary>
        private static PictureBox animation;
        private static Bitmap animBitmap;
        private static Graphics animGraphics;
        private static bool animationActive = false;
        private static Bitmap badLettersBitmap;
        private static Graphics badLettersGraphics;
        /// <summary>
        /// Set from colors.dieBack each time initializeGraphics runs, so it follows the current
        /// color scheme.
        /// </summary>
        public static Color colorNormal;
        public static int currentPlayer;
        /// <summary>
        /// Set by autoSaveCheck when the player agrees to resume, and consumed once by
        /// startGameClick, which then restores the saved options.
        /// </summary>
        private static bool autoSaveGame = false;
        /// <summary>
        /// Set when a word finishes outside replay; the next clock tick clears it and does nothing
        /// else, and mouse events are ignored until that happens.
        /// </summary>
        private static bool flushEvents = false;
        private static Font gameFont;
        /// <summary>
        /// One slot per character of word, holding a space until that position is guessed, so the
        /// array doubles as the record of which positions were found.
        /// </summary>
        private static letterStruct[] guessedWord;
        private static Bitmap hangmanBitmap;
        private static Graphics hangmanGraphics;
        private static Bitmap letterBitmapNormal;
        private static Graphics letterGraphicsNormal;
        private static Bitmap letterBitmapSelected;
        private static Graphics letterGraphicsSelected;
        private static Bitmap letterBitmapBad;
        private static Graphics letterGraphicsBad;
        private static Bitmap letterBitmapEmpty;
        private static Graphics letterGraphicsEmpty;
        private static Bitmap lettersBitmap;
        private static Graphics lettersGraphics;
        /// <summary>
        /// Side length in pixels of a full tile, derived from the letters box in
        /// initializeGraphics; tiles laid out narrower than this are drawn as flat rectangles.
        /// </summary>
        private static int letterSize;
        /// <summary>
        /// Indexed by letter minus 'A'; a space value means the letter was removed by difficulty or
        /// already guessed, but its position stays set and is still hit-tested.
        /// </summary>
        private static letterStruct[] letters = new letterStruct[26];
        private static int numBadLetters;
        public static string name = "Hangman";
        public static bool noStats = false;
        public static int numPlayers = 0;
        private static bool paused;
        public static players[] player;
        private static Pen penFore;
        public static bool replayLastGame = false;
        /// <summary>
        /// Words of the current game in the order they were used, so a later game with
        /// replayLastGame set can serve the same words again.
        /// </summary>
        private static string[] replayWords = new string[100];
        private static int replayWordsCount = 0;
        private static int replayWordsIndex = 0;
        /// <summary>
        /// Total of finished words; while a word is in progress with letter scoring, the shown
        /// score adds the current word's provisional calculateScore on top.
        /// </summary>
        private static int score;
        /// <summary>
        /// Index into letters of the tile pressed by lettersMouseDown, or -1 when none;
        /// lettersMouseUp only makes a guess when it is set.
        /// </summary>
        private static int selectedLetter = -1;
        /// <summary>
        /// Also written into every logged event, so a resumed game restores the clock to its value
        /// at that event.
        /// </summary>
        public static int secondsLeft = 0;
        private static string word;
        private static Bitmap wordBitmap;
        private static Graphics wordGraphics;

        /// <summary>
        /// Only resets the time label and shows the board; it leaves gameRunning and the clock as
        /// they are.
        /// </summary>
        public static void abort()
        {
            common.gameMainWindow.time.ForeColor = colors.fore;
            common.gameMainWindow.time.Text = "Game Over";
            setDisplayVisibility(true);
        }

        /// <summary>
        /// Draws the source letter in selected style into the small bitmap, then moves the picture
        /// box from the source tile to the target tile in equal steps with a 10 ms sleep between
        /// them. It uses 5 steps on PC and 3 otherwise. Positions are window coordinates: box
        /// origin plus tile offset. For example, going from x 100 to 150 in 5 steps moves by 10 to
        /// 110, 120 and so on up to 150. Refresh paints each step immediately because the loop
        /// blocks the UI thread.
        /// </summary>
        private static void animationDo(letterStruct from, letterStruct to)
        {
            // A copy placed at 0,0 and sized to the animation bitmap, so drawLetter fills that
            // whole bitmap; its width equals letterSize, so the die bitmap path is taken.
            letterStruct letter = new letterStruct();
            letter.x = 0;
            letter.y = 0;
            letter.value = from.value;
            letter.width = animBitmap.Width;
            letter.height = animBitmap.Height;
            letter.pictureBox = from.pictureBox;
            drawLetter(animation, animGraphics, letter, letterBitmapSelected);
            
            int x = from.pictureBox.Left + from.x;
            int y = from.pictureBox.Top + from.y;
            int dx = to.pictureBox.Left + to.x;
            int dy = to.pictureBox.Top + to.y;
            // Step count is fixed, so a longer distance gives larger jumps rather than a longer
            // animation.
            int steps = common.platform.PC ? 5 : 3;
            float xStep = (dx - x) / (float)steps;
            float yStep = (dy - y) / (float)steps;
            float xFloat = x;
            float yFloat = y;
            animation.Left = x;
            animation.Top = y;
            animation.Visible = true;
            animation.BringToFront();
            animation.Refresh();
            for (int step = 0; step < steps; step++)
            {
                Thread.Sleep(10);
                xFloat += xStep;
                yFloat += yStep;
                animation.Visible = false;
                animation.Left = (int)xFloat;
                animation.Top = (int)yFloat;
                animation.Visible = true;
                animation.Refresh();
            }
            // Hidden after the last step; the caller then draws the letter into its target tile.
            animation.Visible = false;
        }

        /// <summary>
        /// Returns true only when the save opens, its first line equals the current options.version
        /// and the player does not answer No. In that case the file stays open for reading just
        /// past the version line, so autoSaveRestoreGame continues from the next line. Any other
        /// outcome closes the file.
        /// </summary>
        public static bool autoSaveCheck()
        {
            if (!autoSave.openRead())
                return false;

            string verString;
            if (autoSave.read(out verString) && verString == options.version.ToString() && DialogResult.No != 
                system.messageBoxShow(common.gameMainWindow, 
                "Do you want to resume the previous game?", "", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                common.gameMainWindow.BringToFront();
                autoSaveGame = true;
                return true;
            }

            autoSave.closeRead();
            autoSaveGame = false;
            return false;
        }

        /// <summary>
        /// The numeric values are what is stored in the log, so reordering these members would
        /// change how older saves are read.
        /// </summary>
        enum logEventTypes
        {
            lettersMouseDown,
            lettersMouseUp
        }

        /// <summary>
        /// Record layout is a 2-digit event type, 5-digit seconds left, then the payload. For
        /// example, a mouse down at (37, 120) with 85 seconds left writes "00", "00085", "0037" and
        /// "0120" joined together. The reader splits at fixed offsets, so every field must fit its
        /// width.
        /// </summary>
        private static void autoSaveLogEvent(logEventTypes logEvent, string line)
        {
            if (autoSave.outputOpen)
                autoSave.write(((int)logEvent).ToString("D2") + secondsLeft.ToString("D5") + line);
        }

        /// <summary>
        /// Replays logged events with the game clock off, so ticks cannot change secondsLeft while
        /// history is rebuilt. Each record restores secondsLeft and calls the same mouse handler as
        /// live play. No new events are written meanwhile, because autoSaveStartGame opens no
        /// output while input is open. Once the file is exhausted it closes the read and opens for
        /// append, so new events follow the replayed ones.
        /// </summary>
        private static void autoSaveProcessEvents()
        {
            common.gameMainWindow.gameClock.Enabled = false;
            string line;
            while (autoSave.read(out line))
            {
                // Word lines sit between event lines in the order they happened; when a replayed
                // release finishes a word, setupNewWord reads the next line from this same file as
                // the new word before this loop reads on.
                logEventTypes action = (logEventTypes)int.Parse(line.Substring(0, 2));
                secondsLeft = int.Parse(line.Substring(2, 5));
                line = line.Substring(7);
                
                common.gameMainWindow.time.Text = common.timeString(secondsLeft);

                switch (action)
                {
                    case logEventTypes.lettersMouseDown:
                        lettersMouseDown(int.Parse(line.Substring(0, 4)), int.Parse(line.Substring(4, 4)));
                        break;

                    case logEventTypes.lettersMouseUp:
                        lettersMouseUp(int.Parse(line.Substring(0, 4)), int.Parse(line.Substring(4, 4)));
                        break;
                }

                common.gameMainWindow.Refresh();
            }

            autoSave.closeRead();
            autoSave.openAppend();
            common.gameMainWindow.gameClock.Enabled = true;
        }

        /// <summary>
        /// Reads the header lines in the order autoSaveStartGame wrote them: dictionary name, game
        /// type, minimum and maximum word size, then seconds per game. The dictionary is loaded as
        /// soon as its name is read. If any line is missing the file is closed and the remaining
        /// options keep their current values.
        /// </summary>
        private static void autoSaveRestoreGame()
        {
            common.gameMainWindow.Refresh();
            string line;
            if (autoSave.read(out line))
            {
                options.dictionaryName = line;
                dictionary.readBinaryDictionary(options.dictionaryName, out dictionary.dictionaryFileName);
                if (autoSave.read(out line))
                {
                    options.gameType = (options.gameTypes)int.Parse(line);
                    if (autoSave.read(out line))
                    {
                        options.minWordSize = int.Parse(line);
                        if (autoSave.read(out line))
                        {
                            options.maxWordSize = int.Parse(line);
                            if (autoSave.read(out line))
                            {
                                options.secondsInGame = int.Parse(line);
                            }
                            else
                                autoSave.closeRead();
                        }
                        else
                            autoSave.closeRead();
                    }
                    else
                        autoSave.closeRead();
                }
                else
                    autoSave.closeRead();
            }
            else
                autoSave.closeRead();
        }

        /// <summary>
        /// While a save is being read (a resume) nothing is touched, so the old file is kept for
        /// replay. Otherwise any old save is deleted and only single-player mode writes a fresh
        /// header. The first line is the version string that autoSaveCheck compares; the last
        /// header line is written with write rather than writeNoFlush.
        /// </summary>
        private static bool autoSaveStartGame()
        {
            if (autoSave.inputOpen)
                return false;

            autoSave.delete();

            if (options.gameMode != options.gameModes.singlePlayer)
                return false;

            autoSave.openWrite();
            autoSave.writeNoFlush(options.version.ToString());
            autoSave.writeNoFlush(options.dictionaryName);
            autoSave.writeNoFlush(((int)options.gameType).ToString());
            autoSave.writeNoFlush(options.minWordSize.ToString());
            autoSave.writeNoFlush(options.maxWordSize.ToString());
            autoSave.write(options.secondsInGame.ToString());
            return true;
        }

        /// <summary>
        /// Called from setupNewWord so that each word line in the log comes before the events of
        /// that word.
        /// </summary>
        private static void autoSaveStartNewWord(string word)
        {
            if (!autoSave.outputOpen) return;

            autoSave.write(word);
        } 

        /// <summary>
        /// Each found letter adds its dice.letterScore, while each unfound letter and each missed
        /// letter subtracts a fifth of its score. The sum is then multiplied by 50 over the word
        /// length and clamped at 0. If every letter scored 1, a 4-letter word with 3 found, 1
        /// unfound and 1 miss gives 3 - 0.2 - 0.2 = 2.6, then 2.6 / 0.08 = 32.5, returned as 32.
        /// </summary>
        private static int calculateScore()
        {
            float newScore = 0;
            for (int i = 0; i <= guessedWord.GetUpperBound(0); i++)
            {
                if (guessedWord[i].value == ' ')
                    newScore -= (dice.letterScore(word[i]) / 5f);
                else
                    newScore += dice.letterScore(word[i]);
            }

            for (int i = 0; i <= badLetters.GetUpperBound(0); i++)
            {
                if (badLetters[i].value != ' ')
                    newScore -= (dice.letterScore(badLetters[i].value) / 5f);
            }

            // Dividing by length/50 rescales by word length, so the same share of found letters
            // scores alike on short and long words.
            newScore /= (word.Length / 50f);
            return Math.Max(0, (int)newScore);
        }

        /// <summary>
        /// Called once per clock tick. It does nothing when paused or when the clock is disabled,
        /// and it swallows exactly one tick after a word finishes. In single and two-player modes
        /// an inactive window hides the board and stops the countdown until the window is active
        /// again.
        /// </summary>
        public static void clockTick()
        {
            if (paused) return;
            if (!common.gameMainWindow.gameClock.Enabled) return;
            if (flushEvents)
            {
                flushEvents = false;
                return;
            } 
            
            if (options.gameMode == options.gameModes.singlePlayer ||
                options.gameMode == options.gameModes.twoPlayer)
            {
                if (!common.isActivated)
                {
                    if (common.gameMainWindow.letters.Visible)
                        setDisplayVisibility(false);
                    return;
                }
                else
                {
                    if (!common.gameMainWindow.letters.Visible)
                        setDisplayVisibility(true);
                }
            }

            secondsLeft--;
            // In the last ten seconds a tick sound plays while time remains, and the label blinks:
            // even seconds are gold from 10 to 6 and red from 4 down, odd seconds use the normal
            // color. For example 7 is normal, 6 gold, 4 red.
            if (secondsLeft <= 10)
            {
                if (secondsLeft > 0)
                    common.playSound(common.sounds.clockTick);
                if (secondsLeft % 2 == 0)
                {
                    if (secondsLeft <= 5)
                        common.gameMainWindow.time.ForeColor = Color.Red;
                    else
                        common.gameMainWindow.time.ForeColor = Color.Gold;
                }
                else
                    common.gameMainWindow.time.ForeColor = colors.fore;
            }
            else
                if (common.gameMainWindow.time.ForeColor != colors.fore)
                    common.gameMainWindow.time.ForeColor = colors.fore;

            // gameOver runs before the label is updated, so when it hands over to the second
            // player the label already shows that player's fresh time.
            if (secondsLeft <= 0)
            {
                common.playSound(common.sounds.timeExpired);
                gameOver();
            }
            common.gameMainWindow.time.Text = common.timeString(secondsLeft);
        }

        /// <summary>
        /// The die bitmaps carry the colors baked in, so everything is rebuilt through
        /// initializeGraphics and redrawn with positions kept. The window is hidden during the
        /// rebuild and then restored to its earlier visibility. The gallows and figure are
        /// repainted by replaying drawHangman from element 0 up to numBadLetters.
        /// </summary>
        public static void colorsChanged()
        {
            bool visible = common.gameMainWindow.Visible;
            
            common.gameMainWindow.Visible = false;

            common.gameMainWindow.BackColor = colors.back;
            colors.setFormForeColor(common.gameMainWindow, colors.fore);
            
            penFore = new Pen(colors.fore);
            
            initializeGraphics();
            displayBadLetters(true);
            displayLetters(true);
            displayWord();

            animation.Visible = false;
            for (int i = 0; i <= numBadLetters; i++)
                drawHangman(i);
            
            common.gameMainWindow.Visible = visible;
            common.gameMainWindow.Refresh();

            results.resized();
        }

        public static void dictionaryEditorExit(string word)
        {
        }

        /// <summary>
        /// With redisplay true the slot positions already computed are kept; with false they are
        /// recomputed as one row of six slots, which setupNewWord does for each new word.
        /// </summary>
        private static void displayBadLetters(bool redisplay)
        {
            badLettersGraphics.Clear(colors.back);
            if (!redisplay)
                setLetterPositions(common.gameMainWindow.badLetters, badLettersBitmap, "", badLetters, badLetters.GetUpperBound(0) + 1, 1, 0, 0);

            for (int i = 0; i <= badLetters.GetUpperBound(0); i++)
            {
                drawLetter(common.gameMainWindow.badLetters, badLettersGraphics, badLetters[i], letterBitmapBad);
            }
        }

        /// <summary>
        /// Sets the labels and lays out all 26 letters in the empty style before any game exists;
        /// initializeGraphics must run first because every draw call uses its bitmaps and
        /// letterSize.
        /// </summary>
        public static void displayInitialize()
        {
            initializeGraphics();
            common.gameMainWindow.timeLabel.Text = "Time:";
            common.gameMainWindow.time.Text = "";
            common.gameMainWindow.scoreLabel.Text = "Score:";
            common.gameMainWindow.score.Text = "";
            common.gameMainWindow.wordNumberLabel.Text = "Word #:";
            common.gameMainWindow.wordNumberLabel.Visible = false;
            common.gameMainWindow.wordNumber.Text = "";
            common.gameMainWindow.wordNumber.Visible = false;

            setDisplayVisibility(false);

            // Filled here so the idle board shows every letter; setupNewWord refills them per
            // word.
            for (int i = 0; i < 26; i++)
                letters[i].value = (char)('A' + i);

            // false selects the empty style, so the idle board looks inactive until a word is set
            // up.
            displayLetters(false);
            common.gameMainWindow.letters.Visible = true;
            common.toolBar.Buttons[6].Visible = false;
            common.toolBar.Buttons[7].Visible = false;
        }

        /// <summary>
        /// Recomputes tile positions on every call, then draws all 26 tiles, in normal style when
        /// active and empty style otherwise. In keyboard layout rows are centered as if 10 tiles
        /// wide, with the second row shifted half a tile and the third a full tile. In sorted
        /// layout rows are 9 wide and only the third row is shifted half a tile. Removed letters
        /// are painted as background.
        /// </summary>
        public static void displayLetters(bool active)
        {
            lettersGraphics.Clear(colors.back);
            switch (options.inputStyle)
            {
                case options.inputStyles.keyboard:
                    setLetterPositions(common.gameMainWindow.letters, lettersBitmap, "QWERTYUIOP", letters, 10, 3, 0, 0);
                    setLetterPositions(common.gameMainWindow.letters, lettersBitmap, "ASDFGHJKL", letters, 10, 3, 1, letterSize / 2);
                    setLetterPositions(common.gameMainWindow.letters, lettersBitmap, "ZXCVBNM", letters, 10, 3, 2, letterSize);
                    break;
                case options.inputStyles.sorted:
                    setLetterPositions(common.gameMainWindow.letters, lettersBitmap, "ABCDEFGHI", letters, 9, 3, 0, 0);
                    setLetterPositions(common.gameMainWindow.letters, lettersBitmap, "JKLMNOPQR", letters, 9, 3, 1, 0);
                    setLetterPositions(common.gameMainWindow.letters, lettersBitmap, "STUVWXYZ", letters, 9, 3, 2, letterSize / 2);
                    break;
            }

            for (int i = 0; i < 26; i++)
                drawLetter(common.gameMainWindow.letters, lettersGraphics, letters[i], active ? letterBitmapNormal : letterBitmapEmpty);
        }

        /// <summary>
        /// Returns before the first word is set; otherwise it lays out one slot per character in a
        /// single row and draws each, blank slots in the empty style.
        /// </summary>
        private static void displayWord()
        {
            if (word == null)
                return;

            wordGraphics.Clear(colors.back);
            setLetterPositions(common.gameMainWindow.word, wordBitmap, "", guessedWord, word.Length, 1, 0, 0);

            for (int i = 0; i < word.Length; i++)
            {
                drawLetter(common.gameMainWindow.word, wordGraphics, guessedWord[i], letterBitmapNormal);
            }
        }

        /// <summary>
        /// Draws one piece on top of what is already there: 0 is the gallows, 1 the head, 2 the
        /// body, 3 and 4 the arms, 5 and 6 the legs. Both coordinates are percentages of the bitmap
        /// height, so the figure fits a square of that side; at height 200 the gallows base runs
        /// from (10,190) to (50,190). Erasing needs hangmanGraphics.Clear.
        /// </summary>
        private static void drawHangman(int element)
        {
            int height = hangmanBitmap.Height;

            switch (element)
            {
                case 0:
                    hangmanGraphics.DrawLine(penFore, 5 * height / 100, 95 * height / 100, 25 * height / 100, 95 * height / 100);
                    hangmanGraphics.DrawLine(penFore, 15 * height / 100, 5 * height / 100, 15 * height / 100, 95 * height / 100);
                    hangmanGraphics.DrawLine(penFore, 15 * height / 100, 5 * height / 100, 55 * height / 100, 5 * height / 100);
                    hangmanGraphics.DrawLine(penFore, 55 * height / 100, 5 * height / 100, 55 * height / 100, 15 * height / 100);
                    break;

                case 1:
                    hangmanGraphics.DrawEllipse(penFore, 45 * height / 100, 15 * height / 100, 20 * height / 100, 20 * height / 100);
                    break;
                case 2:
                    hangmanGraphics.DrawLine(penFore, 55 * height / 100, 35 * height / 100, 55 * height / 100, 80 * height / 100);
                    break;
                case 3:
                    hangmanGraphics.DrawLine(penFore, 55 * height / 100, 45 * height / 100, 40 * height / 100, 55 * height / 100);
                    break;
                case 4:
                    hangmanGraphics.DrawLine(penFore, 55 * height / 100, 45 * height / 100, 70 * height / 100, 55 * height / 100);
                    break;
                case 5:
                    hangmanGraphics.DrawLine(penFore, 55 * height / 100, 80 * height / 100, 40 * height / 100, 90 * height / 100);
                    break;
                case 6:
                    hangmanGraphics.DrawLine(penFore, 55 * height / 100, 80 * height / 100, 70 * height / 100, 90 * height / 100);
                    break;
            }
            common.gameMainWindow.hangman.Invalidate();
        }

        /// <summary>
        /// The bitmap argument selects the style by reference, so it must be one of the four letter
        /// bitmaps. A full-size tile with a letter copies that die bitmap one pixel in. A narrower
        /// tile fills a flat rectangle colored by which bitmap was passed and shifts the text by
        /// one pixel. The text is centered from MeasureString and uses dieFore only for the normal
        /// style, black otherwise.
        /// </summary>
        private static void drawLetter(PictureBox p, Graphics g, letterStruct letter, Bitmap b)
        {
            SizeF stringSize;
            int clearOffset = 0;

            // Draw the graphic representation
            if (letter.value != ' ')
            {
                if (letter.width == letterSize)
                    g.DrawImage(b, letter.x + 1, letter.y + 1);
                else
                {
                    Color f = colorNormal;
                    if (b == letterBitmapSelected) f = colorSelected;
                    if (b == letterBitmapBad) f = colorBad;
                    g.FillRectangle(new SolidBrush(f), letter.x + 1, letter.y + 1, letter.width - 1, letter.height - 1);
                    clearOffset = 1;
                }
                stringSize = g.MeasureString(letter.value.ToString(), gameFont);
                g.DrawString(letter.value.ToString(), gameFont, 
                    new SolidBrush(b == letterBitmapNormal ? colors.dieFore : Color.Black),
                    letter.x + (letter.width - stringSize.Width) / 2 + clearOffset, 
                    letter.y + (letter.height - 1 - stringSize.Height) / 2 + clearOffset);
            }
            else if (p == common.gameMainWindow.letters)
                g.FillRectangle(new SolidBrush(colors.back), letter.x + 1, letter.y + 1, letter.width - 1, letter.height - 1);
            else if (letter.width == letterSize)
                g.DrawImage(p == common.gameMainWindow.badLetters ? letterBitmapBad : letterBitmapEmpty, letter.x + 1, letter.y + 1);
            else
            {
                Color f = colorEmpty;
                if (b == letterBitmapSelected) f = colorSelected;
                if (b == letterBitmapBad) f = colorBad;
                g.FillRectangle(new SolidBrush(f), letter.x + 1, letter.y + 1, letter.width - 1, letter.height - 1);
                clearOffset = 1;
            }
            p.Invalidate();
        }

        /// <summary>
        /// While a game runs this ends it at once; afterwards it only shows the results again, and
        /// only if a game has been played.
        /// </summary>
        public static void endGameClick()
        {
            if (common.gameRunning)
                gameOver();
            else
            {
                if (numPlayers > 0)
                    results.show();
            }
        }

        /// <summary>
        /// Closes and deletes the save first, so a finished game cannot be offered for resume.
        /// </summary>
        private static void gameOver()
        {
            // Show the word if they didn't guess it before the game ended
            autoSave.closeWrite();
            autoSave.delete();
            // Each unfound letter is drawn in bad style, then its slot is set back to a space so
            // guessedWord still records only what the player found when results are saved.
            for (int i = 0; i < word.Length; i++)
            {
                if (guessedWord[i].value == ' ')
                {
                    guessedWord[i].value = word[i];
                    drawLetter(common.gameMainWindow.word, wordGraphics, guessedWord[i], letterBitmapBad);
                    guessedWord[i].value = ' ';
                }
            }

            savePlayerResults(false);

            // After player one's turn in two-player mode, play passes to player two with score and
            // time reset. setupNewWord gives player two player one's words in the same order, and
            // the method returns without ending the game.
            if (options.gameMode == options.gameModes.twoPlayer && currentPlayer == 0)
            {
                currentPlayer = 1;

                setDisplayVisibility(false);
                MessageBox.Show("Player 2 - Hit OK when ready to start game.",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                score = 0;
                common.gameMainWindow.score.Text = score.ToString();
                setGameTime();
                setupNewWord();
                startNewWord();
                setDisplayVisibility(true);
                paused = false;
                return;
            }

            // Stops the clock and shows the letters in empty style before the results dialog
            // opens.
            common.gameRunning = false;
            common.gameMainWindow.gameClock.Enabled = false;

            displayLetters(false);
            common.gameMainWindow.time.ForeColor = colors.fore;
            common.gameMainWindow.time.Text = "Game Over";
            autoSave.closeWrite();
            autoSave.delete();
            results.show();
        }

        public static void help()
        {
            common.help("Hangman");
        }

        /// <summary>
        /// Hit test that excludes each tile's edge pixels: a tile at x 40 with width 30 accepts x
        /// from 41 to 68. The first matching tile wins, and removed letters are still found, so
        /// callers check the value.
        /// </summary>
        private static bool identifyLetter(int x, int y, out int letterIndex)
        {
            for (int i = 0; i < 26; i++)
            {
                if (x > letters[i].x && x < letters[i].x + letters[i].width - 1 && y > letters[i].y && y < letters[i].y + letters[i].height - 1)
                {
                    letterIndex = i;
                    return true;
                }
            }
            letterIndex = -1;
            return false;
        }

        public static void initialize()
        {
        }

        /// <summary>
        /// Creates new bitmaps sized to the current client areas and assigns them as the boxes'
        /// images, so it must run before any drawing and again after resizing. letterSize is the
        /// smaller of a third of the box height and a tenth of its width, minus 1; a 330 by 120 box
        /// gives min(39, 32) = 32. It then builds the four die bitmaps, sizes the font to fit "X"
        /// in a tile and rebuilds the animation box.
        /// </summary>
        private static void initializeGraphics()
        {
            common.gameMainWindow.BackColor = colors.back;
            colors.setFormForeColor(common.gameMainWindow, colors.fore);
            penFore = new Pen(colors.fore);

            // Initialize letter graphics
            lettersBitmap = new Bitmap(common.gameMainWindow.letters.ClientRectangle.Width,
                common.gameMainWindow.letters.ClientRectangle.Height);
            lettersGraphics = Graphics.FromImage(lettersBitmap);
            common.gameMainWindow.letters.Image = lettersBitmap;

            // Initialize bad letter graphics
            badLettersBitmap = new Bitmap(common.gameMainWindow.badLetters.ClientRectangle.Width,
                common.gameMainWindow.badLetters.ClientRectangle.Height);
            badLettersGraphics = Graphics.FromImage(badLettersBitmap);
            common.gameMainWindow.badLetters.Image = badLettersBitmap;

            // Initialize word graphics
            wordBitmap = new Bitmap(common.gameMainWindow.word.ClientRectangle.Width,
                common.gameMainWindow.word.ClientRectangle.Height);
            wordGraphics = Graphics.FromImage(wordBitmap);
            common.gameMainWindow.word.Image = wordBitmap;

            // Initialize hangman graphics
            hangmanBitmap = new Bitmap(common.gameMainWindow.hangman.ClientRectangle.Width,
                common.gameMainWindow.hangman.ClientRectangle.Height);
            hangmanGraphics = Graphics.FromImage(hangmanBitmap);
            common.gameMainWindow.hangman.Image = hangmanBitmap;
            // The new hangman bitmap starts cleared, so callers that keep a game going must redraw
            // the figure pieces afterwards.
            hangmanGraphics.Clear(colors.back);

            letterSize = Math.Min(common.gameMainWindow.letters.ClientRectangle.Height / 3 - 1,
                                common.gameMainWindow.letters.ClientRectangle.Width / 10 - 1);

            colorNormal = colors.dieBack;

            letterGraphicsInitialize(out letterGraphicsNormal, out letterBitmapNormal,
                       colorNormal, colors.back);
            letterGraphicsInitialize(out letterGraphicsSelected, out letterBitmapSelected,
                       colorSelected, colors.back);
            letterGraphicsInitialize(out letterGraphicsBad, out letterBitmapBad,
                       colorBad, colors.back);
            letterGraphicsInitialize(out letterGraphicsEmpty, out letterBitmapEmpty,
                       colorEmpty, colors.back);

            // Decide what font to use
            gameFont = common.scaledFont(letterGraphicsNormal, "X", letterSize, letterSize);

            // Initialize animation; the picture box of an earlier layout leaves the window.
            if (animation != null) animation.Dispose();
            animation = new PictureBox();
            animation.Width = letterSize;
            animation.Height = letterSize;
            animation.Parent = common.gameMainWindow;
            animBitmap = new Bitmap(letterSize, letterSize);
            animGraphics = Graphics.FromImage(animBitmap);
            animation.Image = animBitmap;
        }

        /// <summary>
        /// Builds a die tile letterSize-2 pixels square: a dark shadow oval lower right, then four
        /// corner ovals and two crossing rectangles in the die color form a rounded square, with
        /// dark lines along the bottom and right edges. Every pixel not equal to the window back
        /// color then gets random noise of -10 to +9 per channel, clamped to 0..255. The noise test
        /// compares against the window's BackColor, which matches backColor because
        /// initializeGraphics sets that first.
        /// </summary>
        private static void letterGraphicsInitialize(out Graphics g, out Bitmap b, Color dieColor, Color backColor)
        {
            Pen penBack = new Pen(common.gameMainWindow.BackColor);
            Pen penDie = new Pen(dieColor);
            Pen penDark = new Pen(Color.DimGray);
            SolidBrush dieBrush = new SolidBrush(dieColor);
            SolidBrush darkBrush = new SolidBrush(Color.DimGray);
            Random random = new Random();
            int r, gC, bC;
            int ovalHeight, ovalWidth;
            int x, y;

            b = new Bitmap(letterSize - 2, letterSize - 2);
            g = Graphics.FromImage(b);
            g.Clear(backColor);

            ovalWidth = letterSize / 2 - 1;
            ovalHeight = letterSize / 2 - 1;

            g.FillEllipse(darkBrush, letterSize - ovalWidth - 2, letterSize - ovalHeight - 2, ovalWidth, ovalHeight);
            g.FillEllipse(dieBrush, 0, 0, ovalWidth, ovalHeight);
            g.FillEllipse(dieBrush, letterSize - ovalWidth - 4, 0, ovalWidth, ovalHeight);
            g.FillEllipse(dieBrush, 0, letterSize - ovalHeight - 4, ovalWidth, ovalHeight);
            g.FillEllipse(dieBrush, letterSize - ovalWidth - 4, letterSize - ovalHeight - 4, ovalWidth, ovalHeight);
            g.FillRectangle(dieBrush, ovalWidth / 2, 0, ovalWidth + 2, letterSize);
            g.FillRectangle(dieBrush, 0, ovalHeight / 2, letterSize, ovalHeight + 2);

            g.DrawLine(penDark, ovalWidth / 2 - 2, letterSize - 4, letterSize - ovalWidth / 2, letterSize - 4);
            g.DrawLine(penDark, ovalWidth / 2, 1 + letterSize - 4, letterSize - ovalWidth / 2, 1 + letterSize - 4);
            g.DrawLine(penDark, letterSize - 4, ovalHeight / 2 - 2, letterSize - 4, letterSize - ovalHeight / 2);
            g.DrawLine(penDark, 1 + letterSize - 4, ovalHeight / 2, 1 + letterSize - 4, letterSize - ovalHeight / 2);

            // GetPixel and SetPixel per pixel make this cost grow with the square of letterSize,
            // and it runs four times on every resize or color change.
            for (x = 0; x < b.Width; x++)
            {
                for (y = 0; y < b.Height; y++)
                {
                    Color p = b.GetPixel(x, y);
                    if (p.ToArgb() != common.gameMainWindow.BackColor.ToArgb())
                    {
                        r = Math.Max(0, Math.Min(255, p.R + random.Next(20) - 10));
                        gC = Math.Max(0, Math.Min(255, p.G + random.Next(20) - 10));
                        bC = Math.Max(0, Math.Min(255, p.B + random.Next(20) - 10));
                        b.SetPixel(x, y, Color.FromArgb(r, gC, bC));
                    }
                }
            }
            penBack.Dispose(); penDie.Dispose(); penDark.Dispose(); dieBrush.Dispose(); darkBrush.Dispose();
        }

        /// <summary>
        /// The event is logged before the hit test, so replay repeats every press exactly. Pressing
        /// an available tile highlights it and selects it; pressing outside all tiles clears the
        /// selection. Pressing a removed letter leaves any earlier selection as it was.
        /// </summary>
        public static void lettersMouseDown(int x, int y)
        {
            if (!common.gameRunning || paused) return;
            if (flushEvents) return;

            autoSaveLogEvent(logEventTypes.lettersMouseDown, x.ToString("D4") + y.ToString("D4"));

            int index;
            if (identifyLetter(x, y, out index))
            {
                if (letters[index].value != ' ')
                {
                    drawLetter(common.gameMainWindow.letters, lettersGraphics, letters[index], letterBitmapSelected);
                    selectedLetter = index;
                }
            }
            else
                selectedLetter = -1;
        }

        /// <summary>
        /// A guess is made only when the release lands on the same tile that was pressed. Releasing
        /// on another tile redraws the pressed one as normal and drops the selection, and releasing
        /// outside all tiles keeps the selection. Only releases that follow a selection are logged.
        /// </summary>
        public static void lettersMouseUp(int x, int y)
        {
            int index;
            if (selectedLetter == -1) return;
            if (!common.gameRunning || paused) return;
            if (flushEvents) return;

            autoSaveLogEvent(logEventTypes.lettersMouseUp, x.ToString("D4") + y.ToString("D4"));

            if (identifyLetter(x, y, out index))
            {
                if (index != selectedLetter)
                {
                    drawLetter(common.gameMainWindow.letters, lettersGraphics, letters[selectedLetter], letterBitmapNormal);
                    selectedLetter = -1;
                    return;
                }

                bool allLettersGuessed;
                int numCorrectWordLetters = 0;
                selectedLetter = -1;
                char guessedLetter = letters[index].value;
                // Every position holding the guessed letter is revealed, with the click sound
                // played once on the first match and an animation per position when enabled.
                for (int i = 0; i < word.Length; i++)
                {
                    if (word[i] == guessedLetter)
                    {
                        if (numCorrectWordLetters == 0) common.playSound(common.sounds.letterClick);
                        numCorrectWordLetters++;
                        guessedWord[i].value = guessedLetter;
                        if (options.showAnimation)
                            animationDo(letters[index], guessedWord[i]);
                        drawLetter(common.gameMainWindow.word, wordGraphics, guessedWord[i], letterBitmapNormal);
                    }
                }

                // On a miss the letter goes into the next missed slot and the missed-letter box is
                // shown. The gallows is drawn with the first miss, and then figure piece
                // numBadLetters, so six misses draw pieces 1 through 6.
                if (numCorrectWordLetters == 0)
                {
                    if (!common.gameMainWindow.badLetters.Visible)
                        common.gameMainWindow.badLetters.Visible = true;
                    badLetters[numBadLetters].value = guessedLetter;
                    if (options.showAnimation)
                        animationDo(letters[index], badLetters[numBadLetters]);
                    drawLetter(common.gameMainWindow.badLetters, badLettersGraphics, badLetters[numBadLetters], letterBitmapBad);
                    numBadLetters++;
                    if (numBadLetters == 1) drawHangman(0);
                    drawHangman(numBadLetters);
                }

                // Clearing the value removes the tile from play, so the same letter cannot be
                // guessed twice in one word.
                letters[index].value = ' ';
                drawLetter(common.gameMainWindow.letters, lettersGraphics, letters[index], letterBitmapNormal);

                if (options.scoring == options.scoringTypes.letters)
                    common.gameMainWindow.score.Text = (score + calculateScore()).ToString();

                // After a hit the word ends only when no slot is blank. After a miss it ends when
                // the sixth miss makes numBadLetters 6, above the upper bound 5 of badLetters.
                if (numCorrectWordLetters > 0)
                {
                    allLettersGuessed = true;
                    for (int i = 0; i < word.Length; i++)
                    {
                        if (guessedWord[i].value == ' ')
                        {
                            allLettersGuessed = false;
                        }
                    }
                }
                else
                    allLettersGuessed = numBadLetters > badLetters.GetUpperBound(0);

                // In the frantic type each revealed position earns a second and finishing the word
                // earns nine more; a guess that reveals 2 letters and completes the word adds 11
                // seconds.
                if (options.gameType == options.gameTypes.franticGame && numCorrectWordLetters > 0)
                {
                    secondsLeft += (numCorrectWordLetters + (allLettersGuessed ? 9 : 0));
                    common.gameMainWindow.time.Text = common.timeString(secondsLeft);
                    common.gameMainWindow.time.ForeColor = colors.fore;
                }

                // The two-second sleep below blocks the thread, so outside replay flushEvents
                // makes the next tick and any mouse event before it be ignored. During replay the
                // sleep is skipped too.
                if (allLettersGuessed)
                {
                    if (!autoSave.inputOpen)
                        flushEvents = true;
                    
                    // Without letter scoring a finished word earns one point only if it was
                    // completed by a hit, since a word ending on a miss is a lost word.
                    if (options.scoring == options.scoringTypes.letters)
                        score += calculateScore();
                    else
                        score += ((numCorrectWordLetters > 0) ? 1 : 0);
                    common.gameMainWindow.score.Text = score.ToString();

                    paused = true;

                    displayLetters(false);

                    for (int i = 0; i < word.Length; i++)
                    {
                        if (guessedWord[i].value == ' ')
                        {
                            guessedWord[i].value = word[i];
                            drawLetter(common.gameMainWindow.word, wordGraphics, guessedWord[i], letterBitmapBad);
                            guessedWord[i].value = ' ';
                        }
                    }
                    common.gameMainWindow.Refresh();

                    common.playSound(numCorrectWordLetters > 0 ? common.sounds.goodResult : common.sounds.badResult);
                    if (!autoSave.inputOpen)
                        System.Threading.Thread.Sleep(2000);

                    // The standard type plays one word per game; gameOver saves the results
                    // itself, which is why savePlayerResults is not called on this path.
                    if (options.gameType == options.gameTypes.standardGame)
                    {
                        gameOver();
                        return;
                    }

                    savePlayerResults(numCorrectWordLetters > 0);

                    // Other types move straight to the next word with results for this one already
                    // stored.
                    setupNewWord();
                    startNewWord();
                    paused = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds bitmaps for the new size and redraws everything with existing positions and
        /// values; it returns when the main window does not yet exist.
        /// </summary>
        public static void mainWindowResized()
        {
            if (common.gameMainWindow == null)
                return;

            initializeGraphics();

            displayBadLetters(true);
            displayLetters(true);
            displayWord();

            animation.Visible = false;
            for (int i = 0; i <= numBadLetters; i++)
                drawHangman(i);
        }

        /// <summary>
        /// Host and client games cannot be paused. The board is hidden while the modal box is open,
        /// and the paused flag makes clockTick and the mouse handlers return until the player
        /// clicks OK.
        /// </summary>
        public static void pauseGame()
        {
            if (options.gameMode == options.gameModes.host || options.gameMode == options.gameModes.client)
                return;
            if (!common.gameRunning) return;

            paused = true;
            setDisplayVisibility(false);
            MessageBox.Show("Hit OK when ready to resume.");
            setDisplayVisibility(true);
            common.gameMainWindow.Show();
            paused = false;
        }

        /// <summary>
        /// Appends the current word at index numWords - 1 of the current player's arrays, so
        /// numWords is also the next free index. Without letter scoring a word scores 1 only when
        /// the guessed string equals the word, which fails while any blank slot remains. The
        /// player's score field receives the running total, not this word's score.
        /// </summary>
        private static void savePlayerResults(bool successful)
        {
            player[currentPlayer].numWords++;

            int p = player[currentPlayer].numWords - 1;
            player[currentPlayer].words[p] = word;
            player[currentPlayer].guessedLetters[p] = letterStruct.getWord(ref guessedWord);
            player[currentPlayer].badLetters[p] = letterStruct.getWord(ref badLetters);
            if (options.scoring == options.scoringTypes.letters)
                player[currentPlayer].wordScores[p] = calculateScore();
            else
                player[currentPlayer].wordScores[p] = 
                    (player[currentPlayer].guessedLetters[p] == player[currentPlayer].words[p]) ? 1 : 0;

            player[currentPlayer].score = score;
        }

        /// <summary>
        /// The missed-letter box is shown only when there is at least one miss, and the animation
        /// box only while animationActive is set.
        /// </summary>
        private static void setDisplayVisibility(bool visible)
        {
            common.gameMainWindow.letters.Visible = visible;
            common.gameMainWindow.badLetters.Visible = visible && (numBadLetters > 0);
            common.gameMainWindow.hangman.Visible = visible;
            common.gameMainWindow.word.Visible = visible;
            if (animationActive)
                animation.Visible = visible;
            else
                animation.Visible = false;
        }

        /// <summary>
        /// Frantic games start from 30 seconds and gain time for each hit; other types use the
        /// configured game length.
        /// </summary>
        private static void setGameTime()
        {
            if (options.gameType != options.gameTypes.franticGame)
                secondsLeft = options.secondsInGame;
            else
                secondsLeft = 30;
            common.gameMainWindow.time.ForeColor = colors.fore;
            common.gameMainWindow.time.Text = common.timeString(secondsLeft);
        }

        /// <summary>
        /// Tile width is the smaller of letterSize and (bitmap width - 1) / lettersOnLine, so a
        /// crowded row gets narrower tiles, which drawLetter then draws as flat rectangles. The row
        /// is centered by lettersOnLine times width, and the block of rows by lines times
        /// letterSize. For example, in a 331-wide bitmap with letterSize 32 and 10 per row, width
        /// is 32 and x starts at 5, or at 21 with a half-tile offset. A 12-letter word in a
        /// 301-wide box gets tiles 25 wide.
        /// </summary>
        private static void setLetterPositions(PictureBox pictureBox, Bitmap b,
            string letterValues, letterStruct[] letters, int lettersOnLine, int lines, int lineNumber, int xOffset)
        {
            int i;
            int x, y;
            int paintPosition;
            int lettersToPosition;
            int width = Math.Min(letterSize, (b.Width - 1) / lettersOnLine);
            int height = letterSize;
            x = (b.Width - (lettersOnLine * width)) / 2 + xOffset;
            y = (b.Height - (lines * height)) / 2 + (lineNumber * letterSize);

            // With a letter string each character picks its own slot as letter minus 'A'; with an
            // empty string slots 0 to lettersOnLine - 1 are filled in order, as for the word and
            // missed-letter rows.
            if (letterValues.Length != 0)
                lettersToPosition = letterValues.Length;
            else
                lettersToPosition = lettersOnLine;

            for (i = 0; i < lettersToPosition; i++)
            {
                if (letterValues.Length != 0)
                    paintPosition = letterValues[i] - 'A';
                else
                    paintPosition = i;
                letters[paintPosition].x = x;
                letters[paintPosition].y = y;
                letters[paintPosition].width = width;
                letters[paintPosition].height = height;
                letters[paintPosition].pictureBox = pictureBox;
                x += width;
            }
        }

        /// <summary>
        /// A replay restarts at the first stored word and marks the game as not counted in
        /// statistics. A normal game forgets the old word list, and it keeps noStats as
        /// startGameClick left it when resuming.
        /// </summary>
        private static void setupNewGame()
        {
            if (replayLastGame)
            {
                replayWordsIndex = 0;
                noStats = true;
            }
            else
            {
                replayWordsCount = 0;
                if (!autoSave.inputOpen)
                    noStats = false;
            }

            setupNewWord();
        }

        /// <summary>
        /// The word comes from the save file while one is being read. Otherwise, or once that file
        /// ends, it comes from the replay list, then in two-player mode from player one's word at
        /// player two's index, else from a random dictionary word within the length range. In
        /// client mode none of these applies and the word is left unchanged. Each chosen word is
        /// also appended to replayWords.
        /// </summary>
        private static void setupNewWord()
        {
            int i;
            bool eofAutoSaveFile = false;

            // Pick the word
            if (autoSave.inputOpen)
            {
                if (autoSave.read(out word))
                    replayWords[replayWordsCount++] = word;
                else
                    eofAutoSaveFile = true;
            }

            if (eofAutoSaveFile || !autoSave.inputOpen)
            {
                if (replayLastGame && replayWordsIndex < replayWordsCount)
                {
                    word = replayWords[replayWordsIndex++];
                    if (replayWordsIndex >= replayWordsCount)
                        replayLastGame = false;
                }
                else
                {
                    if (options.gameMode == options.gameModes.twoPlayer &&
                        currentPlayer == 1 && player[0].numWords > player[1].numWords)
                    {
                        word = player[0].words[player[1].numWords];
                    }
                    else if (options.gameMode != options.gameModes.client)
                    {
                        int words = dictionary.wordsWithLength(options.minWordSize, options.maxWordSize);
                        int wordIndex = common.randomNumber.Next(words);
                        word = dictionary.getWordIndexedWithLength(wordIndex, options.minWordSize, options.maxWordSize).ToUpper();
                    }
                    replayWords[replayWordsCount++] = word;
                }
            }

            // Set up the guessedWord array
            guessedWord = new letterStruct[word.Length];
            for (i = 0; i < word.Length; i++)
                guessedWord[i].value = ' ';

            for (i = 0; i < 26; i++)
                letters[i].value = (char)('A' + i);

            // Below the hardest level, only word length + 6 + 3 times the difficulty value of the
            // letters stay on the board; a 5-letter word at difficulty value 1 keeps 14 and
            // removes 12. Removal walks the order string cyclically, skips each visit with chance
            // 1 in 5, and never removes a letter of the word.
            if (options.difficulty != options.difficultyTypes.hardest)
            {
                string letterOrder = "JQXZWKVYFBHMGPUDCLONTRAISE";

                i = 0;
                int removeLetters = 26 - (word.Length + 6 + 3 * (int)options.difficulty);
                while (removeLetters > 0)
                {
                    if (common.randomNumber.Next(5) > 0)
                    {
                        int p = letterOrder[i] - 'A';
                        if (letters[p].value != ' ' && word.IndexOf(letterOrder[i]) == -1)
                        {
                            letters[p].value = ' ';
                            removeLetters--;
                        }
                    }
                    i++;
                    if (i >= 26)
                        i = 0;
                }

            }

            // Missed letters and their count are reset before drawing, because displayBadLetters
            // lays out and paints all six slots.
            for (i = 0; i <= badLetters.GetUpperBound(0); i++)
                badLetters[i].value = ' ';
            numBadLetters = 0;

            displayLetters(true);
            selectedLetter = -1;

            displayBadLetters(false);

            displayWord();
            // The figure is cleared for the new word; the missed-letter box stays hidden until the
            // first miss.
            hangmanGraphics.Clear(colors.back);

            common.gameMainWindow.hangman.Refresh();
            common.gameMainWindow.Refresh();
            
            if (!common.gameMainWindow.letters.Visible)
                setDisplayVisibility(true);
            common.gameMainWindow.badLetters.Visible = false;

            // When the save file has run out, reading stops and the file is reopened for
            // appending. This word is not written to the log on this path; every other path logs
            // it through autoSaveStartNewWord.
            if (eofAutoSaveFile)
            {
                autoSave.closeRead();
                autoSave.openAppend();
            }
            else
                autoSaveStartNewWord(word);
        }

        /// <summary>
        /// Only single and two-player modes set the player count, and the player records are
        /// rebuilt for every game. Score and time reset, then startNewWord shows the first word.
        /// When a save is being read, the logged events are replayed before live play starts.
        /// </summary>
        private static void startGame()
        {
            switch (options.gameMode)
            {
                case options.gameModes.singlePlayer:
                    numPlayers = 1;
                    currentPlayer = 0;
                    break;

                case options.gameModes.twoPlayer:
                    numPlayers = 2;
                    setDisplayVisibility(false);
                    MessageBox.Show("Player 1 - Hit OK when ready to start game.",
                        "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    setDisplayVisibility(true);
                    currentPlayer = 0;
                    break;
            }

            player = new players[numPlayers];
            for (int i = 0; i < numPlayers; i++)
                player[i] = new players();

            setGameTime();
            score = 0;
            common.gameMainWindow.score.Text = score.ToString();
            common.gameRunning = true;
            paused = false;
            startNewWord();
            if (autoSave.inputOpen)
                autoSaveProcessEvents();
        }

        /// <summary>
        /// Network modes start games elsewhere. The order matters: the clock stops and secondsLeft
        /// clears before auto-save setup, and autoSaveStartGame keeps a save that is being resumed.
        /// Saved options are restored before setupNewGame picks the first word, so that word
        /// follows the restored dictionary and length range.
        /// </summary>
        public static void startGameClick()
        {
            if (options.gameMode == options.gameModes.host ||
                options.gameMode == options.gameModes.client)
                return;

            if (common.gameRunning)
                if (DialogResult.Yes !=
                    MessageBox.Show("Are you sure you want to abort the current game, and start a new one?", "Hangman",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    return;
                }

            // Each trial game is counted; past the limit the game is not set up or started, and
            // the last game stays as it was.
            if (!registration.checkTrialVersion())
                return;

            common.gameRunning = false;
            common.gameMainWindow.gameClock.Enabled = false;
            secondsLeft = 0;

            autoSaveStartGame();

            if (autoSaveGame)
            {
                autoSaveGame = false;
                autoSaveRestoreGame();
                noStats = true;
            }

            setupNewGame();
            
            startGame();
        }

        /// <summary>
        /// For non-standard types the word number shown is the count of stored words plus one. The
        /// clock is enabled only when no save is being read; during a resume autoSaveProcessEvents
        /// enables it after replay.
        /// </summary>
        private static void startNewWord()
        {
            if (options.gameType == options.gameTypes.standardGame)
            {
                common.gameMainWindow.wordNumber.Visible = false;
                common.gameMainWindow.wordNumberLabel.Visible = false;
            }
            else
            {
                if (!common.gameMainWindow.wordNumber.Visible)
                {
                    common.gameMainWindow.wordNumber.Visible = true;
                    common.gameMainWindow.wordNumberLabel.Visible = true;
                }
                common.gameMainWindow.wordNumber.Text = (player[currentPlayer].numWords + 1).ToString();
            }

            if (!autoSave.inputOpen)
            {
	            common.gameMainWindow.gameClock.Enabled = true;
            }
            setDisplayVisibility(true);
        }
    }
}
