/*
 * Runs a timed word-unscrambling game in a Windows Forms window. Word 0 is filled, space by space,
 * from the circled letters of the scrambled words as each one is solved. Mouse handlers feed
 * wordAreaClick, which selects letters and swaps them within one word; clockTick counts down,
 * paces the hint button and ends the game; all state lives in shared static fields. Single-player
 * games are logged to autoSave as an options header, each round's words and timed events. A resume
 * reads these back in that order and replays them with the clock stopped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro
{
    public partial struct game
    {
        /// <summary>
        /// True while the floating tile is in use, from animationStart until a move finishes or a
        /// drag is dropped. setDisplayVisibility reads it to decide whether the tile may be shown
        /// again after the board was hidden.
        /// </summary>
        private static bool animationActive = false;
        /// <summary>
        /// Floating tile laid over the window to show a letter in motion. Its position is in window
        /// coordinates, so word-area offsets are added to it. initializeWordAreaDisplay recreates
        /// it at each layout so its size matches letterWidth and letterHeight.
        /// </summary>
        private static PictureBox animation;
        /// <summary>
        /// animationStart draws the moving letter into this bitmap once; after that only the
        /// PictureBox position changes.
        /// </summary>
        private static Bitmap animBitmap;
        private static Graphics animGraphics;
        /// <summary>
        /// Set by autoSaveCheck when the player agrees to resume. startGameClick consumes it once
        /// to load the saved options before starting.
        /// </summary>
        private static bool autoSaveGame = false;
        /// <summary>
        /// getWords passes this one value both to autoSave.encrypt when answers are written and to
        /// autoSave.decrypt when they are read back.
        /// </summary>
        private static int autoSaveKey = 0x89;
        /// <summary>
        /// Marks the game as not recorded and shows Game Over with the board visible. It does not
        /// itself stop the clock or touch the autosave file.
        /// </summary>
        public static void abort()
        {
            // An aborted game is not recorded.
            noStats = true;
            common.gameMainWindow.timeLeft.ForeColor = colors.fore;
            common.gameMainWindow.timeLeft.Text = "Game Over";
            setDisplayVisibility(true);
        }
        /// <summary>
        /// Moves a letter from one slot to another on screen. animationStart places the floating
        /// tile over the source, the tile steps in equal increments toward the destination, and
        /// then the destination slot is drawn from round.word and the tile is hidden. Only the
        /// picture moves, so the caller must already have stored toChar at the destination. With
        /// animation off, or during a drag, only the final draw happens.
        /// </summary>
        private static void animationDo(int fromWord, int fromLetter, char fromChar, int toWord, int toLetter, char toChar)
        {
            if (options.showAnimation && !mouseDrag)
            {
                // The board takes no clicks until the tile has landed; it is re-enabled after the
                // last repaint at the end of this branch.
                common.gameMainWindow.wordArea.Enabled = false;
                animationStart(fromWord, fromLetter, fromChar, toChar);
                // Fewer steps are used off the PC platform. Example: a move from letter 1 to
                // letter 4 of the same word with letterWidth 40 gives stepsX = 3 * 40 / 5 = 24.
                // The loop moves the tile four times, to 96 px right of the start, and the last
                // step is replaced by drawing the letter in place at 120 px.
                int howManySteps = common.platform.PC ? 5 : 3;
                float posX;  //using floats reduces remainder errors
                float posY;
                float stepsX = (float)((toLetter - fromLetter) * letterWidth) / howManySteps;
                float stepsY = (float)(round.word[toWord].y - round.word[fromWord].y) / howManySteps;
                posX = animation.Left;
                posY = animation.Top;
                // A same-row move that leaves a blank behind is lifted by a quarter tile, so it
                // travels above its row instead of across the other tiles. With letterHeight 40
                // that is 10 px. The offset is kept in posY, so it lasts for every step.
                if ((stepsY == 0) && (fromChar == ' '))
                {
                    posY -= letterHeight / 4;
                }
                animation.Refresh();
                common.gameMainWindow.wordArea.Refresh();
                // During autosave replay the stepping and its 20 ms sleeps are skipped, so
                // replayed moves draw only their end state.
                if (!autoSave.inputOpen)
                {
                    for (int n = 1; n < howManySteps; n++)
                    {
                        System.Threading.Thread.Sleep(20);
                        posX += stepsX;
                        posY += stepsY;
                        animation.Visible = false;
                        animation.Left = (int)posX;
                        animation.Top = (int)posY;
                        animation.Visible = true;
                        animation.Refresh();
                        common.gameMainWindow.wordArea.Refresh();
                    }
                }
                // The destination is drawn unselected from the stored word, which is why callers
                // update chars before calling.
                displayLetter(wordAreaGraphics, round.word[toWord], toLetter, false);
                animation.Visible = false;
                animationActive = false;
                common.gameMainWindow.wordArea.Refresh();
                common.gameMainWindow.wordArea.Enabled = true;
            }
            else
            {
                // A drag has already carried the tile under the pointer, so only the landing slot
                // is redrawn.
                displayLetter(wordAreaGraphics, round.word[toWord], toLetter, false);
            }
        }
        /// <summary>
        /// Shows the floating tile over the source slot, with toChar drawn as selected. The source
        /// slot is redrawn as if it held fromChar, usually a space, so the letter appears lifted
        /// out. The stored character is put back right after drawing, so round.word is unchanged
        /// and only the bitmap shows fromChar. Example: word x 100, y 30, letterWidth 40,
        /// fromLetter 2 and a word area at (10, 50) put the tile at Left 190, Top 80.
        /// </summary>
        private static void animationStart(int fromWord, int fromLetter, char fromChar, char toChar)
        {
            // A one-letter scratch word carries toChar to displayLetter for drawing into the tile
            // bitmap.
            words w = new words(1);
            animation.Left = common.gameMainWindow.wordArea.Left + round.word[fromWord].x + fromLetter * letterWidth;
            animation.Top = common.gameMainWindow.wordArea.Top + round.word[fromWord].y;
            w.chars[0] = toChar;
            displayLetter(animGraphics, w, 0, true);
            animation.Enabled = false;
            animation.Visible = true;
            animation.BringToFront();
            char ch = round.word[fromWord].chars[fromLetter];
            round.word[fromWord].chars[fromLetter] = fromChar;
            displayLetter(wordAreaGraphics, round.word[fromWord], fromLetter, false);
            round.word[fromWord].chars[fromLetter] = ch;
            common.gameMainWindow.wordArea.Refresh();
            animationActive = true;
        }
        /// <summary>
        /// Offers to resume when an autosave file opens and its first line matches options.version.
        /// If the player accepts, the file stays open just past that line and autoSaveGame is set,
        /// so autoSaveRestoreGame and getWords continue reading from there. A failed open returns
        /// false at once. An unreadable first line, another version or the answer No closes the
        /// file and returns false.
        /// </summary>
        public static bool autoSaveCheck()
        {
            string line;
            if (!autoSave.openRead())
            {
                return false;
            }
            if (autoSave.read(out line))
            {
                if (line == options.version.ToString())
                {
                    if (DialogResult.No != system.messageBoxShow(common.gameMainWindow, "Do you want to resume the previous game?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        common.gameMainWindow.BringToFront();
                        autoSaveGame = true;
                        return true;
                    }
                }
            }
            autoSave.closeRead();
            autoSaveGame = false;
            return false;
        }
        /// <summary>
        /// Event codes are stored as two-digit numbers in the autosave log and read back by
        /// int.Parse, so their order fixes the file format: wordAreaClick is 00, buyLetterSwap 01
        /// and newRoundClick 02.
        /// </summary>
        private enum logEventTypes
        {
            wordAreaClick,
            buyLetterSwap,
            newRoundClick
        }
        /// <summary>
        /// Writes one event line only while a file is open for output: a two-digit code,
        /// secondsLeft as five digits, then the payload. Example: a click on word 2, letter 3 with
        /// 95 seconds left is written as 0000095 followed by 00020003.
        /// </summary>
        private static void autoSaveLogEvent(logEventTypes logEvent, string line)
        {
            if (autoSave.outputOpen)
            {
                autoSave.write(((int)logEvent).ToString("D2") + secondsLeft.ToString("D5") + line);
            }
        }
        /// <summary>
        /// Replays the logged events of a resumed game through the same handlers that live play
        /// uses, with the clock stopped so no tick interleaves. Each line first restores
        /// secondsLeft and the timer label. A newRoundClick leads through finishRound and
        /// startRound into getWords, which reads the next round's words from the same file, so
        /// rounds and events must stay in the order they were written.
        /// </summary>
        private static void autoSaveProcessEvents()
        {
            string line;
            logEventTypes logEvent;
            int eventSecondsLeft;
            int wordIndex;
            int letterIndexStart;
            clock.Enabled = false;
            while (autoSave.read(out line))
            {
                logEvent = (logEventTypes)int.Parse(line.Substring(0, 2));
                eventSecondsLeft = int.Parse(line.Substring(2, 5));
                // Replays the hint cooldown as the clock would have run it: the seconds elapsed
                // since the previous event are subtracted, and the result is clamped to 0..5. With
                // a countdown of 5, secondsLeft 120 and an event at 117, the countdown becomes 2
                // and the hint button stays hidden, as in live play, until it reaches 0.
                buyLetterCountdown = Math.Min(Math.Max(0, buyLetterCountdown - (secondsLeft - eventSecondsLeft)), 5);
                buyLetterButton.visible = (buyLetterCountdown <= 0);
                secondsLeft = eventSecondsLeft;
                // The first seven characters are the code and the time; the rest is the payload,
                // parsed per event type below.
                line = line.Substring(7);
                common.gameMainWindow.timeLeft.Text = common.timeString(secondsLeft);
                switch (logEvent)
                {
                    case logEventTypes.wordAreaClick:
                        // Indices are written with D4, which gives five characters for a negative
                        // value, such as -0001 for a click outside the tiles. A leading minus
                        // therefore decides whether four or five digits are taken. Example: the
                        // payload -00010003 yields word -1, then letter 3 read from offset 5.
                        if (line[0] != '-')
                        {
                            wordIndex = int.Parse(line.Substring(0, 4));
                            letterIndexStart = 4;
                        }
                        else
                        {
                            wordIndex = int.Parse(line.Substring(0, 5));
                            letterIndexStart = 5;
                        }
                        if (line[letterIndexStart] != '-')
                        {
                            wordAreaClick(wordIndex, int.Parse(line.Substring(letterIndexStart, 4)));
                        }
                        else
                        {
                            wordAreaClick(wordIndex, int.Parse(line.Substring(letterIndexStart, 5)));
                        }
                        break;
                    case logEventTypes.buyLetterSwap:
                        // The payload is three four-digit fields: the word, the letter to fix and
                        // the letter it is swapped with, in the order buyLetterSwap writes them.
                        buyLetterSwap(int.Parse(line.Substring(0, 4)), int.Parse(line.Substring(4, 4)), int.Parse(line.Substring(8, 4)));
                        break;
                    case logEventTypes.newRoundClick:
                        // The button is passed only as the sender. newRoundButtonClick still
                        // checks gameRunning, paused and flushEvents, and its autoSaveLogEvent
                        // call writes only if output is open.
                        newRoundButtonClick(newRoundButton);
                        break;
                }
                // The window is repainted after each event so the replay shows its progress.
                common.gameMainWindow.Refresh();
            }
            // Reading ends at the first line autoSave.read cannot return. The same file is then
            // reopened for appending, so play after the resume adds to this log.
            autoSave.closeRead();
            autoSave.openAppend();
            clock.Enabled = true;
        }
        /// <summary>
        /// Loads the settings that autoSaveStartGame wrote after the version line, in the same
        /// order: dictionary name, game type as a number, minimum and maximum word size,
        /// lockLetters, differentEndings, word count and game length. The dictionary is loaded as
        /// soon as its name is read. On success the file stays open, so getWords reads the first
        /// round next. A missing line closes the file, and any settings read before it stay
        /// applied.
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
                                options.lockLetters = bool.Parse(line);
                                if (autoSave.read(out line))
                                {
                                    options.differentEndings = bool.Parse(line);
                                    if (autoSave.read(out line))
                                    {
                                        options.words = int.Parse(line);
                                        if (autoSave.read(out line))
                                        {
                                            options.secondsInGame = int.Parse(line);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            autoSave.closeRead();
        }
        /// <summary>
        /// Starts a fresh autosave file for a new single-player game and writes its header. When a
        /// saved game is being resumed, the input file is still open, so nothing is deleted and
        /// false is returned. In other modes the old file is deleted and no header is written, so
        /// autoSaveLogEvent writes nothing. Only the last header line is flushed; the earlier ones
        /// are buffered by writeNoFlush.
        /// </summary>
        private static bool autoSaveStartGame()
        {
            if (autoSave.inputOpen)
            {
                return false;
            }
            autoSave.delete();
            if (options.gameMode != options.gameModes.singlePlayer)
            {
                return false;
            }
            autoSave.openWrite();
            // The version goes first because autoSaveCheck reads it alone before offering to
            // resume.
            autoSave.writeNoFlush(options.version.ToString());
            autoSave.writeNoFlush(options.dictionaryName);
            autoSave.writeNoFlush(((int)options.gameType).ToString());
            autoSave.writeNoFlush(options.minWordSize.ToString());
            autoSave.writeNoFlush(options.maxWordSize.ToString());
            autoSave.writeNoFlush(options.lockLetters.ToString());
            autoSave.writeNoFlush(options.differentEndings.ToString());
            autoSave.writeNoFlush(options.words.ToString());
            autoSave.write(options.secondsInGame.ToString());
            return true;
        }
        /// <summary>
        /// Carries out a hint. letterIndex is locked, and if letter2Index differs the two letters
        /// are swapped through wordAreaClick, as a select-then-click would do. Any current
        /// selection is first cleared by clicking it again, so the next click selects letterIndex
        /// rather than completing a swap. inBuyLetterSwap keeps those clicks out of the log; only
        /// this method's event is logged, and replay calls this method directly.
        /// </summary>
        private static void buyLetterSwap(int wordIndex, int letterIndex, int letter2Index)
        {
            autoSaveLogEvent(logEventTypes.buyLetterSwap, wordIndex.ToString("D4") + letterIndex.ToString("D4") + letter2Index.ToString("D4"));
            // Each hint costs 3 points in calculateScore; the swap it makes also counts as a
            // letter move.
            round.letterBuys++;
            inBuyLetterSwap = true;
            if (letterIndex != letter2Index)
            {
                if (selectedWord != -1)
                {
                    wordAreaClick(selectedWord, selectedLetter);
                }
                wordAreaClick(wordIndex, letterIndex);
                // Locking before the swap click keeps the hinted slot locked once the right letter
                // arrives. The click on letter2Index is still accepted, because wordAreaClick
                // checks the lock only on the slot being clicked.
                round.word[wordIndex].locked[letterIndex] = true;
                displayLetter(wordAreaGraphics, round.word[wordIndex], letterIndex, false);
                wordAreaClick(wordIndex, letter2Index);
            }
            else
            {
                round.word[wordIndex].locked[letterIndex] = true;
                displayLetter(wordAreaGraphics, round.word[wordIndex], letterIndex, false);
                common.gameMainWindow.wordArea.Refresh();
            }
            inBuyLetterSwap = false;
            // The hint button is hidden for five clock ticks; clockTick shows it again when the
            // countdown reaches 0.
            buyLetterCountdown = 5;
            buyLetterButton.visible = false;
        }
        /// <summary>
        /// Picks a letter for a hint and hands it to buyLetterSwap. Out-of-place letters in words 1
        /// to options.words are counted first. If there are any, a random position is found by
        /// walking the unlocked letters of those words in order; otherwise the same is done within
        /// word 0. A wrong letter is swapped with the first other wrong letter in its word that
        /// holds the needed character, and nothing happens if none does. A letter already in place
        /// is only locked.
        /// </summary>
        private static void buyLetterButtonClick(object sender)
        {
            int w, wi, li, letterIndex, count;
            if (!common.gameRunning || paused || flushEvents || !buyLetterButton.visible)
            {
                return;
            }
            count = 0;
            for (w = 1; w <= options.words; w++)
            {
                for (letterIndex = 0; letterIndex < round.word[w].length; letterIndex++)
                {
                    if (round.word[w].chars[letterIndex] != round.word[w].value[letterIndex])
                    {
                        count++;
                    }
                }
            }
            int buyIndex;
            if (count != 0)
            {
                // Random.Next(max) returns 0 to max-1, so with 6 wrong letters buyIndex is 0 to 4.
                // It is matched against li, a running count of unlocked letters. Once found,
                // buyIndex is reused to hold the letter index within word wi.
                buyIndex = common.randomNumber.Next(count - 1);
                li = 0;
                wi = -1;
                for (w = 1; w <= options.words; w++)
                {
                    // Stops the outer loop once the inner loop has found the letter.
                    if (wi != -1)
                    {
                        break;
                    }
                    for (letterIndex = 0; letterIndex < round.word[w].length; letterIndex++)
                    {
                        if (!round.word[w].locked[letterIndex])
                        {
                            if (li++ == buyIndex)
                            {
                                wi = w;
                                buyIndex = letterIndex;
                                break;
                            }
                        }
                    }
                }
                if (round.word[wi].chars[buyIndex] != round.word[wi].value[buyIndex])
                {
                    for (letterIndex = 0; letterIndex < round.word[wi].length; letterIndex++)
                    {
                        if (letterIndex != buyIndex)
                        {
                            // The partner must itself be wrong and hold the character this slot
                            // needs, so the swap never moves a correct letter out. Example: for
                            // value STONE shown as SNOTE with buyIndex 1, slot 1 needs T and slot
                            // 3 holds a misplaced T, so slots 1 and 3 are swapped, giving STONE.
                            if ((round.word[wi].chars[letterIndex] != round.word[wi].value[letterIndex]) && (round.word[wi].value[buyIndex] == round.word[wi].chars[letterIndex]))
                            {
                                buyLetterSwap(wi, buyIndex, letterIndex);
                                return;
                            }
                        }
                    }
                    return;
                }
                else
                {
                    buyLetterSwap(wi, buyIndex, buyIndex);
                    return;
                }
            }
            else
            {
                // Every scrambled word is solved here, so the hint works on word 0 alone.
                count = 0;
                w = 0;  //only look for partially solved word #0.
                for (letterIndex = 0; letterIndex < round.word[w].length; letterIndex++)
                {
                    if (round.word[w].chars[letterIndex] != round.word[w].value[letterIndex])
                    {
                        count++;
                    }
                }
                buyIndex = common.randomNumber.Next(count - 1);
                li = 0;
                for (letterIndex = 0; letterIndex < round.word[w].length; letterIndex++)
                {
                    if (!round.word[w].locked[letterIndex])
                    {
                        if (li++ == buyIndex)
                        {
                            buyIndex = letterIndex;
                            break;
                        }
                    }
                }
                if (round.word[w].chars[buyIndex] != round.word[w].value[buyIndex])
                {
                    for (letterIndex = 0; letterIndex < round.word[w].length; letterIndex++)
                    {
                        if (letterIndex != buyIndex)
                        {
                            if ((round.word[w].chars[letterIndex] != round.word[w].value[letterIndex]) && (round.word[w].value[buyIndex] == round.word[w].chars[letterIndex]))
                            {
                                buyLetterSwap(w, buyIndex, letterIndex);
                                return;
                            }
                        }
                    }
                    return;
                }
                else
                {
                    buyLetterSwap(w, buyIndex, buyIndex);
                    return;
                }
            }
        }
        /// <summary>
        /// Seconds until the hint button may show again. startRound and buyLetterSwap set it to 5
        /// and clockTick decrements it. In live play it can go below 0; replay clamps it back to
        /// 0..5.
        /// </summary>
        private static int buyLetterCountdown = 0;
        /// <summary>
        /// Scores the current round from words 0 to options.words. Each letter in place earns 2
        /// points and each fully solved word 10 more; each letter move costs 1 and each hint 3, and
        /// the total never goes below 0. Example: 30 letters in place and 2 solved words give 80,
        /// and with 12 moves and 2 hints the score is 80 - 18 = 62. wordAreaClick adds it to
        /// p.score only for display; finishRound and gameOver bank it.
        /// </summary>
        private static int calculateScore()
        {
            int score = 0;
            int bonus = 0;
            for (int i = 0; i <= options.words; i++)
            {
                bool perfect = true;
                for (int letterIndex = 0; letterIndex < round.word[i].length; letterIndex++)
                {
                    if (round.word[i].chars[letterIndex] == round.word[i].value[letterIndex])
                    {
                        score += 2;
                    }
                    else
                    {
                        perfect = false;
                    }
                }
                if (perfect)
                {
                    bonus++;
                }
            }
            return Math.Max(0, score + (10 * bonus) - (round.letterMoves + (round.letterBuys * 3)));
        }
        /// <summary>
        /// Shows the score of p, the player now playing; startGame calls it before the first round.
        /// </summary>
        private static void changePlayer()
        {
            common.gameMainWindow.score.Text = p.score.ToString();
        }
        /// <summary>
        /// Index into player of the one playing now. In two-player games index 0 plays first.
        /// </summary>
        private static int currentPlayer = 0;
        /// <summary>
        /// Index into p.round of the round in play; startRound sets it to the last round added.
        /// startGameClick skips the abort question while this and currentPlayer are both 0.
        /// </summary>
        private static int currentRound = 0;
        /// <summary>
        /// Runs once a second from clock, and the order of its checks matters. Paused or disabled
        /// does nothing, and a pending flushEvents uses up this one tick. In single- and two-player
        /// modes, an inactive window hides the board and stops the count until the window is active
        /// again. Otherwise a second is taken off and the last ten seconds are marked. At zero the
        /// game ends; before that the hint countdown advances.
        /// </summary>
        public static void clockTick(object sender, System.EventArgs e)
        {
            if (paused)
            {
                return;
            }
            if (!clock.Enabled)
            {
                return;
            }
            if (flushEvents)
            {
                flushEvents = false;
                return;
            }
            if ((options.gameMode == options.gameModes.singlePlayer) || (options.gameMode == options.gameModes.twoPlayer))
            {
                if (!common.isActivated)
                {
                    if (common.gameMainWindow.wordArea.Visible)
                    {
                        setDisplayVisibility(false);
                    }
                    return;
                }
                else
                {
                    if (!common.gameMainWindow.wordArea.Visible)
                    {
                        setDisplayVisibility(true);
                    }
                }
            }
            secondsLeft--;
            // In the last ten seconds the label blinks: even seconds show gold from 10 to 6 and
            // red from 4 down, odd seconds the normal color. So 8 is gold, 7 normal and 4 red. A
            // tick sound plays on each second above 0.
            if (secondsLeft <= 10)
            {
                if (secondsLeft > 0)
                {
                    common.playSound(common.sounds.clockTick);
                }
                if (secondsLeft % 2 == 0)
                {
                    if (secondsLeft <= 5)
                    {
                        common.gameMainWindow.timeLeft.ForeColor = Color.Red;
                    }
                    else
                    {
                        common.gameMainWindow.timeLeft.ForeColor = Color.Gold;
                    }
                }
                else
                {
                    common.gameMainWindow.timeLeft.ForeColor = colors.fore;
                }
            }
            else if (common.gameMainWindow.timeLeft.ForeColor != colors.fore)
            {
                common.gameMainWindow.timeLeft.ForeColor = colors.fore;
            }
            common.gameMainWindow.timeLeft.Text = common.timeString(secondsLeft);
            // Time is up: any drag is dropped and the floating tile hidden. finishRound(true) then
            // ends the whole game, whatever the game type.
            if (secondsLeft <= 0)
            {
                mouseDrag = false;
                mouseDown = false;
                animation.Visible = false;
                common.playSound(common.sounds.timeExpired);
                common.gameMainWindow.timeLeft.Text = "Game over";
                common.gameMainWindow.timeLeft.ForeColor = colors.fore;
                finishRound(true);
            }
            else
            {
                // The hint countdown runs only while time is left.
                buyLetterCountdown--;
                if (buyLetterCountdown <= 0)
                {
                    buyLetterButton.visible = true;
                }
            }
        }
        public static string name = "Scramble";
        /// <summary>
        /// Applies a new color scheme. The window is hidden while the form colors, both buttons and
        /// the word area are redone, and initializeWordAreaDisplay redraws every tile with the new
        /// colors. Visibility is then set back to what it was.
        /// </summary>
        public static void colorsChanged()
        {
            bool wasVisible;

            wasVisible = common.gameMainWindow.Visible;
            common.gameMainWindow.Visible = false;
            common.gameMainWindow.BackColor = colors.back;
            colors.setFormForeColor(common.gameMainWindow, colors.fore);
            buyLetterButton.setColors(colors.buttonOutline, colors.buttonBack, colors.buttonFore);
            newRoundButton.setColors(colors.buttonOutline, colors.buttonBack, colors.buttonFore);
            wordAreaGraphics.Clear(colors.back);
            initializeWordAreaDisplay();
            common.gameMainWindow.Visible = wasVisible;
            common.gameMainWindow.Refresh();
            results.resized();
        }
        /// <summary>
        /// buyLetterButtonClick returns early while buyLetterButton.visible is false, so that flag
        /// is what the hint countdown controls.
        /// </summary>
        private static ttButton buyLetterButton;
        private static ttButton newRoundButton;
        /// <summary>
        /// One-second timer created in displayInitialize. startRound enables it, replay and the
        /// pause between rounds disable it, and gameOver stops it.
        /// </summary>
        public static System.Windows.Forms.Timer clock;
        /// <summary>
        /// While set, the input handlers return at once; the next clockTick clears it and skips
        /// that second.
        /// </summary>
        private static bool flushEvents = false;
        /// <summary>
        /// Tiles are square, and initializeWordAreaDisplay sets their size in pixels. The half
        /// values center the floating tile on the pointer during a drag.
        /// </summary>
        private static int letterHeight;
        private static int letterHeightHalf;
        private static int letterWidth;
        private static int letterWidthHalf;
        /// <summary>
        /// Set for the length of buyLetterSwap, so the clicks it makes are not logged as separate
        /// wordAreaClick events.
        /// </summary>
        private static bool inBuyLetterSwap = false;
        public static void dictionaryEditorExit(string word)
        {
        }
        /// <summary>
        /// Sets up the window once. It wraps the two buttons, creates the word-area bitmap and
        /// builds a placeholder round, so initializeWordAreaDisplay has rows to lay out before any
        /// game. It also creates the one-second clock in a stopped state and hides toolbar buttons
        /// 6 and 7.
        /// </summary>
        public static void displayInitialize()
        {
            common.gameMainWindow.BackColor = colors.back;
            colors.setFormForeColor(common.gameMainWindow, colors.fore);
            newRoundButton = new ttButton(common.gameMainWindow.newRoundButton);
            newRoundButton.click += new ttButton.clickEventHandler(newRoundButtonClick);
            buyLetterButton = new ttButton(common.gameMainWindow.buyLetterButton);
            buyLetterButton.click += new ttButton.clickEventHandler(buyLetterButtonClick);
            Rectangle r = common.gameMainWindow.wordArea.ClientRectangle;
            wordAreaBitmap = new Bitmap(r.Width, r.Height);
            wordAreaGraphics = Graphics.FromImage(wordAreaBitmap);
            common.gameMainWindow.wordArea.Image = wordAreaBitmap;
            common.gameMainWindow.timeLeft.Text = "0:00";
            common.gameMainWindow.scoreLabel.Text = "Score:";
            common.gameMainWindow.score.Text = "0";
            wordAreaGraphics.Clear(colors.back);
            // The placeholder board: word 0 of 8 blanks and four words of 5, 7, 4 and 6 blanks,
            // each with two circled slots. startRound replaces it when a game starts.
            round = new rounds();
            round.word = new words[5];
            round.word[0] = new words("        ");
            round.word[1] = new words("     ");
            round.word[1].special[2] = true;
            round.word[1].special[4] = true;
            round.word[2] = new words("       ");
            round.word[2].special[1] = true;
            round.word[2].special[5] = true;
            round.word[3] = new words("    ");
            round.word[3].special[0] = true;
            round.word[3].special[2] = true;
            round.word[4] = new words("      ");
            round.word[4].special[3] = true;
            round.word[4].special[4] = true;
            initializeWordAreaDisplay();
            clock = new System.Windows.Forms.Timer();
            clock.Enabled = false;
            clock.Tick += new EventHandler(clockTick);
            clock.Interval = 1000;
            common.toolBar.Buttons[6].Visible = false;
            common.toolBar.Buttons[7].Visible = false;
        }
        /// <summary>
        /// Draws slot i of word into g, one tile width per index from the word's position. For the
        /// fill, selection takes precedence, then lock (lime green), else the normal tile color; a
        /// selected tile swaps the fore and back colors. A circle marks a special slot, and the
        /// letter is centered using its measured size.
        /// </summary>
        private static void displayLetter(Graphics g, words word, int i, bool selected)
        {
            int x = word.x + (i * letterWidth);
            int y = word.y;
            Brush lockedBrush = new SolidBrush(Color.LimeGreen);
            Brush backBrush = new SolidBrush(colors.dieBack);
            Brush foreBrush = new SolidBrush(colors.dieFore);
            Pen forePen = new Pen(colors.dieFore);
            Pen backPen = new Pen(colors.dieBack);
            SizeF size;
            g.FillRectangle(
                selected ? foreBrush : word.locked[i] ? lockedBrush : backBrush,
                x,
                y,
                letterWidth,
                letterHeight);
            g.DrawRectangle(forePen, x, y, letterWidth, letterHeight);
            if (word.special[i])
            {
                g.DrawEllipse(selected ? backPen : forePen, x, y, letterWidth, letterHeight);
            }
            // Example: a letter 20 px wide in a 40 px tile is drawn 1 + 10 px from the tile's left
            // edge.
            size = g.MeasureString(word.chars[i].ToString(), wordFont);
            g.DrawString(word.chars[i].ToString(),
                wordFont,
                word.locked[i] ? new SolidBrush(Color.Black) : selected ? backBrush : foreBrush,
                x + 1 + ((letterWidth - size.Width) / 2),
                y + 1 + ((letterHeight - size.Height) / 2));
            lockedBrush.Dispose(); backBrush.Dispose(); foreBrush.Dispose(); forePen.Dispose(); backPen.Dispose();
        }
        private static void displayWord(words word)
        {
            for (int i = 0; i < word.length; i++)
            {
                displayLetter(wordAreaGraphics, word, i, false);
            }
        }
        /// <summary>
        /// Ends a running game now with its current score. With no game running, it shows the last
        /// results if a game was set up; numberOfPlayers is 0 after startRound found no words.
        /// </summary>
        public static void endGameClick()
        {
            if (common.gameRunning)
            {
                gameOver();
            }
            else
            {
                if (numberOfPlayers > 0)
                {
                    results.show();
                }
            }
        }
        /// <summary>
        /// Called when a word is solved. Every letter is locked and redrawn. Each circled letter of
        /// a scrambled word, taken left to right, is copied into the leftmost remaining space of
        /// word 0, with a sound and an animation for each. A frantic game also gains one second per
        /// letter, so a 6-letter word adds 6 seconds.
        /// </summary>
        public static void finishWord(int wordIndex)
        {
            for (int letterIndex = 0; letterIndex < round.word[wordIndex].length; letterIndex++)
            {
                round.word[wordIndex].locked[letterIndex] = true;
                displayLetter(wordAreaGraphics, round.word[wordIndex], letterIndex, false);
            }
            if (wordIndex > 0)
            {
                for (int letterIndex = 0; letterIndex < round.word[wordIndex].length; letterIndex++)
                {
                    if (round.word[wordIndex].special[letterIndex])
                    {
                        for (int n = 0; n < round.word[0].length; n++)
                        {
                            if (round.word[0].chars[n] == ' ')
                            {
                                round.word[0].chars[n] = round.word[wordIndex].chars[letterIndex];
                                if (options.lockLetters)
                                {
                                    // With lockLetters on, a copied letter that lands in its right
                                    // place is locked at once.
                                    round.word[0].locked[n] = round.word[0].chars[n] == round.word[0].value[n];
                                }
                                common.playSound(wordIndex == 0 ? common.sounds.wordFinishedBig : common.sounds.wordFinished);
                                // The letter is already stored in word 0, so the animation only
                                // shows it travelling from the solved word to slot n.
                                animationDo(wordIndex, letterIndex, round.word[wordIndex].chars[letterIndex], 0, n, round.word[0].chars[n]);
                                break;
                            }
                        }
                    }
                }
            }
            if (options.gameType == options.gameTypes.franticGame)
            {
                secondsLeft += round.word[wordIndex].length;
                common.gameMainWindow.timeLeft.Text = common.timeString(secondsLeft);
                common.gameMainWindow.timeLeft.Refresh();
            }
        }
        /// <summary>
        /// Ends a round. Word 0's correct letters are locked and shown, and solved words are
        /// counted into round.wordsFinished. Then either the game ends, or the round score is
        /// banked, play pauses for two seconds outside replay, and a new round starts. secondsLeft
        /// is not reset here, so later rounds keep using the same running time.
        /// </summary>
        private static void finishRound(bool finishGame)
        {
            for (int letterIndex = 0; letterIndex < round.word[0].length; letterIndex++)
            {
                round.word[0].locked[letterIndex] = round.word[0].chars[letterIndex] == round.word[0].value[letterIndex];
                displayLetter(wordAreaGraphics, round.word[0], letterIndex, false);
            }
            common.gameMainWindow.wordArea.Refresh();
            for (int i = 0; i <= options.words; i++)
            {
                int letterIndex;
                bool wordFinished = true;
                for (letterIndex = 0; letterIndex < round.word[i].length; letterIndex++)
                {
                    if (round.word[i].chars[letterIndex] != round.word[i].value[letterIndex])
                    {
                        wordFinished = false;
                        break;
                    }
                }
                if (wordFinished)
                {
                    round.wordsFinished++;
                }
            }
            // In a standard game one round is the whole game; otherwise only finishGame, set when
            // time runs out, ends it here.
            if ((options.gameType == options.gameTypes.standardGame) || finishGame)
            {
                gameOver();
                return;
            }
            round.score = calculateScore();
            p.score += round.score;
            clock.Enabled = false;
            if (!autoSave.inputOpen)
            {
                System.Threading.Thread.Sleep(2000);
            }
            startRound();
            clock.Enabled = true;
        }
        /// <summary>
        /// Ends one player's game. The autosave file is closed and deleted, so a finished game
        /// cannot be resumed, and the last round is scored into p.score. Letters already in place
        /// are locked for display; wrong ones are unlocked and left where they were placed. In a
        /// two-player game the first finish hands over to player 2; the second finish, or any
        /// single-player game, shows the results.
        /// </summary>
        private static void gameOver()
        {
            autoSave.closeWrite();
            autoSave.delete();
            mouseDown = false;
            mouseDrag = false;
            animation.Enabled = false;
            clock.Enabled = false;
            round.score = calculateScore();
            p.score += round.score;
            common.gameMainWindow.score.Text = p.score.ToString();
            common.gameMainWindow.timeLeft.Text = "Game Over";
            for (int w = 0; w <= options.words; w++)
            {
                for (int letterIndex = 0; letterIndex < round.word[w].length; letterIndex++)
                {
                    if (round.word[w].chars[letterIndex] == round.word[w].value[letterIndex])
                    {
                        if (!options.lockLetters)
                        {
                            round.word[w].locked[letterIndex] = true;
                        }
                    }
                    else
                    {
                        char ch = round.word[w].chars[letterIndex];
                        round.word[w].chars[letterIndex] = round.word[w].value[letterIndex];
                        round.word[w].locked[letterIndex] = false;
                        round.word[w].chars[letterIndex] = ch;
                    }
                }
            }
            // startGame is called from inside gameOver here, so player 2's game begins before this
            // call returns.
            if ((options.gameMode == options.gameModes.twoPlayer) && (currentPlayer == 0))
            {
                currentPlayer = 1;
                p = player[currentPlayer];
                setDisplayVisibility(false);
                MessageBox.Show("Player 2 - Hit OK when ready to start game.", "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                common.gameMainWindow.score.Text = p.score.ToString();
                startGame();
                setDisplayVisibility(true);
            }
            else
            {
                common.gameRunning = false;
                results.show();
            }
        }
        /// <summary>
        /// Fills round.word for a new round. During replay it reads three lines per word, for words
        /// 0 to options.words: the encrypted answer, the letters as placed and a T/F flag per slot
        /// for circled letters. Otherwise it draws word 0, then one word per group of letters
        /// returned by selectSpecialLetters, scrambles each, and writes the round in the same
        /// three-line form.
        /// </summary>
        private static void getWords()
        {
            int i;
            int j;
            int k;
            int n;
            char ch;
            bool error;
            int errorCount = 0;
            string s;
            round.word = new words[options.words + 1];
            if (autoSave.inputOpen)
            {
                bool autoSaveError = false;
                for (i = 0; i <= options.words; i++)
                {
                    string line;
                    if (!autoSave.read(out line))
                    {
                        autoSaveError = true;
                        break;
                    }
                    s = autoSave.decrypt(line, autoSaveKey);
                    round.word[i] = new words(s.Length);
                    round.word[i].value = s;
                    if (!autoSave.read(out line))
                    {
                        autoSaveError = true;
                        break;
                    }
                    for (j = 0; j < s.Length; j++)
                    {
                        round.word[i].chars[j] = line[j];
                    }
                    if (!autoSave.read(out line))
                    {
                        autoSaveError = true;
                        break;
                    }
                    for (j = 0; j < s.Length; j++)
                    {
                        round.word[i].special[j] = (line[j] == 'T');
                    }
                }
                // A short file leaves some words unset. The file is switched to appending, and the
                // fresh words made below replace the unset ones.
                if (autoSaveError)
                {
                    autoSave.closeRead();
                    autoSave.openAppend();
                }
                else
                {
                    return;
                }
            }
            do
            {
                // Each attempt starts from a new random word 0 within the allowed lengths.
                // specialLetters[i] gives the letters that word i must contain, and those are the
                // slots marked as circled.
                int maxIndex = dictionary.wordsWithLength(options.minWordSize, options.maxWordSize);
                int wordIndex = common.randomNumber.Next(maxIndex);
                s = dictionary.getWordIndexedWithLength(wordIndex, options.minWordSize, options.maxWordSize).ToUpper();
                round.word[0] = new words(s.Length);
                round.word[0].value = s;
                string[] specialLetters = selectSpecialLetters(s);
                error = false;
                for (i = 1; i <= options.words; i++)
                {
                    wordIndex = common.randomNumber.Next(maxIndex);
                    s = dictionary.getWordIndexedWithLength(wordIndex, options.minWordSize, options.maxWordSize, specialLetters[i].ToLower()).ToUpper();
                    // No dictionary word holds the required letters, so this attempt fails and a
                    // new word 0 is drawn.
                    if (s.Length == 0)
                    {
                        error = true;
                        break;
                    }
                    // A duplicate answer marks the attempt as failed. Without differentEndings the
                    // loop still builds this word, but the attempt is discarded at the end because
                    // error stays set.
                    for (j = 0; j < i; j++)
                    {
                        if (round.word[j].value == s)
                        {
                            error = true;
                        }
                    }
                    // With differentEndings, no two answers may share their last two letters, and
                    // word 0 is included in the comparison.
                    if (options.differentEndings)
                    {
                        for (j = 0; j < i; j++)
                        {
                            if (round.word[j].value.EndsWith(s.Substring(s.Length - 2)))
                            {
                                error = true;
                            }
                        }
                        if (error)
                        {
                            break;
                        }
                    }
                    round.word[i] = new words(s);
                    for (j = 0; j < specialLetters[i].Length; j++)
                    {
                        // Each required letter goes on a random matching slot not yet marked: the
                        // scan starts at a random index and wraps at the end. Example: for answer
                        // LEVEL, required letter E and a start of n = 4, slot 4 (L) fails, n wraps
                        // to 0 (L), then 1 is E and is marked.
                        n = common.randomNumber.Next(round.word[i].length);
                        while (round.word[i].special[n] || (round.word[i].value[n] != specialLetters[i][j]))
                        {
                            n++;
                            if (n >= round.word[i].length)
                            {
                                n = 0;
                            }
                        }
                        round.word[i].special[n] = true;
                    }
                    //if special letters aren't found in dictionary, then a special letter could become
                    //a space. to correct this, select a letter at random to be made into a space.
                    for (j = 0; j < round.word[i].length; j++)
                    {
                        if (round.word[i].origChars[j] == ' ')
                        {
                            if (s.Length > 1)
                            {
                                n = common.randomNumber.Next(s.Length);
                                round.word[i].origChars[j] = s[n];
                                s = s.Remove(n, 1);
                            }
                            else
                            {
                                round.word[i].origChars[j] = s[0];
                                s = "";
                            }
                        }
                    }
                    // A letter that starts in its right slot is swapped with the first other slot
                    // for which neither letter lands in place after the swap. Example: STONE laid
                    // out as SNOTE has slot 0 swapped with 1 (NSOTE), slot 2 with 0 (OSNTE) and
                    // slot 4 with 0, giving ESNTO with no letter in place. If no slot qualifies
                    // the letter stays, and lockLetters then locks it below.
                    for (j = 0; j < round.word[i].length; j++)
                    {
                        if (round.word[i].origChars[j] == round.word[i].value[j])
                        {
                            //select another letter to swap with
                            for (k = 0; k < round.word[i].length; k++)
                            {
                                if (j == k)
                                {
                                    continue;
                                }
                                if (round.word[i].origChars[k] == round.word[i].value[j])
                                {
                                    continue;
                                }
                                if (round.word[i].origChars[j] == round.word[i].value[k])
                                {
                                    continue;
                                }
                                ch = round.word[i].origChars[j];
                                round.word[i].origChars[j] = round.word[i].origChars[k];
                                round.word[i].origChars[k] = ch;
                                break;
                            }
                        }
                    }
                    // origChars keeps the starting layout, which startRound copies for player 2.
                    for (j = 0; j < round.word[i].length; j++)
                    {
                        round.word[i].chars[j] = round.word[i].origChars[j];
                    }
                    if (options.lockLetters)
                    {
                        for (j = 0; j < round.word[i].length; j++)
                        {
                            round.word[i].locked[j] = round.word[i].chars[j] == round.word[i].value[j];
                        }
                    }
                }
                // Words are written only after the whole round has succeeded, so no failed attempt
                // reaches the file; the flush sends the buffered lines at once.
                if (!error)
                {
                    for (i = 0; i <= options.words; i++)
                    {
                        autoSave.writeNoFlush(autoSave.encrypt(round.word[i].value, autoSaveKey));
                        s = "";
                        for (j = 0; j < round.word[i].length; j++)
                        {
                            s += round.word[i].chars[j];
                        }
                        autoSave.writeNoFlush(s);
                        s = "";
                        for (j = 0; j < round.word[i].length; j++)
                        {
                            s += round.word[i].special[j] ? 'T' : 'F';
                        }
                        autoSave.writeNoFlush(s);
                    }
                    autoSave.flush();
                    break;
                }
            } while (errorCount++ <= 100);
            // With no fitting words the game is marked not running, and startRound then shows
            // nothing.
            if (error)
            {
                MessageBox.Show("Unable to find word combination matching options.");
                common.gameRunning = false;
            }
        }
        public static void help()
        {
            common.help("Scramble");
        }
        public static void initialize()
        {
        }
        /// <summary>
        /// Lays out round.word in the current bitmap using square tiles. The tile size fits the
        /// longest word across and one row more than the word count down; rows are spaced evenly
        /// and each word is centered. Example: a 400 by 300 bitmap with five words and a longest
        /// word of 8 gives 49 px tiles and a (300 - 245) / 6 = 9 px gap, so word i sits at y = 9(i
        /// + 1) + 49i.
        /// </summary>
        private static void initializeWordAreaDisplay()
        {
            int maxHeight;
            int maxWidth;
            int n;
            int maxWord = 0;
            int wordIndex;
            int wordCount = round.word.GetUpperBound(0) + 1;
            for (n = 0; n < wordCount; n++)
            {
                maxWord = Math.Max(maxWord, round.word[n].length);
            }
            // The extra row in the divisor leaves room for the gaps between rows.
            maxHeight = (wordAreaBitmap.Height - 1) / (wordCount + 1);
            maxWidth = (wordAreaBitmap.Width - 1) / maxWord;
            letterHeight = Math.Min(maxHeight, maxWidth);
            letterHeightHalf = letterHeight / 2;
            letterWidth = letterHeight;
            letterWidthHalf = letterWidth / 2;
            wordFont = common.scaledFont(wordAreaGraphics, "X", letterWidth, letterHeight);
            int blankTileSpace = (wordAreaBitmap.Height - (wordCount * letterHeight)) / (wordCount + 1);
            int offsetY;
            // offsetY takes up what the integer division of the gap leaves over, so the block of
            // rows is centered vertically.
            offsetY = (wordAreaBitmap.Height - (((wordCount + 1) * blankTileSpace) + (wordCount * letterHeight))) / 2;
            for (wordIndex = 0; wordIndex <= round.word.GetUpperBound(0); wordIndex++)
            {
                round.word[wordIndex].width = round.word[wordIndex].length * letterWidth;
                round.word[wordIndex].height = letterHeight;
                round.word[wordIndex].x = (wordAreaBitmap.Width - round.word[wordIndex].width) / 2;
                round.word[wordIndex].y = offsetY + ((wordIndex + 1) * blankTileSpace) + (wordIndex * letterHeight);
                displayWord(round.word[wordIndex]);
            }
            common.gameMainWindow.wordArea.Refresh();
            // A new animation tile is made each time, because its size follows the tile size
            // computed here; the one before leaves the window.
            if (animation != null) animation.Dispose();
            // The floating tile is rebuilt because its size must match the tile size just
            // computed.
            animation = new PictureBox();
            animation.Width = letterWidth;
            animation.Height = letterHeight;
            animation.Visible = false;
            animationActive = false;
            animation.Parent = common.gameMainWindow;
            animBitmap = new Bitmap(animation.Width, animation.Height);
            animGraphics = Graphics.FromImage(animBitmap);
            animation.Image = animBitmap;
        }
        /// <summary>
        /// Rebuilds the word-area bitmap at the new client size and lays out the board again; tile
        /// size, positions and the floating tile all follow from initializeWordAreaDisplay. Returns
        /// at once while no window exists.
        /// </summary>
        public static void mainWindowResized()
        {
            if (common.gameMainWindow == null)
            {
                return;
            }
            buyLetterButton.resize(common.gameMainWindow.buyLetterButton);
            newRoundButton.resize(common.gameMainWindow.newRoundButton);
            Rectangle r = common.gameMainWindow.wordArea.ClientRectangle;
            wordAreaBitmap = new Bitmap(r.Width, r.Height);
            wordAreaGraphics = Graphics.FromImage(wordAreaBitmap);
            wordAreaGraphics.Clear(colors.back);
            common.gameMainWindow.wordArea.Image = wordAreaBitmap;
            initializeWordAreaDisplay();
        }
        /// <summary>
        /// 1 or 2 for a game that has been set up. startRound sets it to 0 when no words could be
        /// found, and endGameClick reads that as no game to show.
        /// </summary>
        public static int numberOfPlayers;
        /// <summary>
        /// The event is logged before the round ends, so in the file the next round's words follow
        /// it, where replay reads them.
        /// </summary>
        private static void newRoundButtonClick(object sender)
        {
            if (!common.gameRunning || paused || flushEvents)
            {
                return;
            }
            autoSaveLogEvent(logEventTypes.newRoundClick, "");
            finishRound(false);
        }
        /// <summary>
        /// Pauses a local game by setting paused and hiding the board while a modal message box is
        /// open. Clock ticks and board input return early until the box closes. Host and client
        /// modes, and a game that is not running, are left alone.
        /// </summary>
        public static void pauseGame()
        {
            if ((options.gameMode == options.gameModes.host) || (options.gameMode == options.gameModes.client))
            {
                return;
            }
            if (!common.gameRunning)
            {
                return;
            }
            paused = true;
            setDisplayVisibility(false);
            MessageBox.Show("Hit OK when ready to resume.");
            setDisplayVisibility(true);
            common.gameMainWindow.Show();
            paused = false;
        }
        private static Bitmap wordAreaBitmap;
        private static Graphics wordAreaGraphics;
        private static Font wordFont;
        /// <summary>
        /// -1 means nothing is selected; selectedLetter is only read while selectedWord is 0 or
        /// more.
        /// </summary>
        public static int selectedWord = -1;
        public static int selectedLetter = -1;
        /// <summary>
        /// Hides or shows the board. The floating tile is shown again only while an animation or
        /// drag is in progress, and is hidden otherwise.
        /// </summary>
        private static void setDisplayVisibility(bool visible)
        {
            common.gameMainWindow.wordArea.Visible = visible;
            if (animationActive)
            {
                animation.Visible = visible;
            }
            else
            {
                animation.Visible = false;
            }
        }
        /// <summary>
        /// mouseDown lasts while a press on the board is held. mouseDrag is set once the pointer
        /// leaves the selected tile, and it makes animationDo skip its stepping.
        /// </summary>
        private static bool mouseDown = false;
        private static bool mouseDrag = false;
        private static bool paused = false;
        /// <summary>
        /// The player now playing, taken from player[currentPlayer]. Rounds and score are added to
        /// this player.
        /// </summary>
        private static players p;
        public static players[] player;
        /// <summary>
        /// Round in play. word[0] is filled from circled letters, and words 1 to options.words are
        /// the scrambled ones.
        /// </summary>
        private static rounds round;
        /// <summary>
        /// Set once per game by setGameTime, so it carries over between rounds; frantic games add
        /// to it in finishWord.
        /// </summary>
        public static int secondsLeft;
        /// <summary>
        /// Frantic games get 20 seconds per word, word 0 included, so four scrambled words give 20
        /// × 5 = 100 seconds. Other types use options.secondsInGame.
        /// </summary>
        private static void setGameTime()
        {
            if (options.gameType != options.gameTypes.franticGame)
            {
                secondsLeft = options.secondsInGame;
            }
            else
            {
                secondsLeft = 20 * (options.words + 1);
            }
            common.gameMainWindow.timeLeft.ForeColor = colors.fore;
            common.gameMainWindow.timeLeft.Text = common.timeString(secondsLeft);
        }
        /// <summary>
        /// Starts play for the current p. The new-round button is shown except in standard games,
        /// where one round is the whole game. Score and time are reset on screen and the first
        /// round is built. On resume, the logged events are replayed only after that first round
        /// has been read from the file.
        /// </summary>
        private static void startGame()
        {
            common.gameRunning = true;
            paused = false;
            if (options.gameType == options.gameTypes.standardGame)
            {
                newRoundButton.visible = false;
            }
            else
            {
                newRoundButton.visible = true;
            }
            changePlayer();
            setGameTime();
            startRound();
            if (autoSave.inputOpen)
            {
                autoSaveProcessEvents();
            }
        }
        public static bool noStats;
        /// <summary>
        /// Handles the start command. It asks before discarding a game that is past its first
        /// round, checks the trial, sets up one or two players and starts the autosave file. When a
        /// resume is pending, autoSaveStartGame sees the open input and leaves the file alone; the
        /// saved options are then loaded and statistics turned off before startGame reads the round
        /// from the file.
        /// </summary>
        public static void startGameClick()
        {
            if ((options.gameMode == options.gameModes.host) || (options.gameMode == options.gameModes.client))
            {
                return;
            }
            if (common.gameRunning)
            {
                if ((currentPlayer != 0) || (currentRound != 0))
                {
                    if (DialogResult.Yes != MessageBox.Show("Are you sure you want to abort the current game, and start a new one?", "Scramble", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        return;
                    }
                }
            }
            // Each trial game is counted; past the limit the game is not set up or started, and
            // the last game stays as it was.
            if (!registration.checkTrialVersion())
            {
                return;
            }
            common.gameRunning = false;
            switch (options.gameMode)
            {
                case options.gameModes.singlePlayer:
                    numberOfPlayers = 1;
                    currentPlayer = 0;
                    break;
                case options.gameModes.twoPlayer:
                    numberOfPlayers = 2;
                    setDisplayVisibility(false);
                    MessageBox.Show("Player 1 - Hit OK when ready to start game.", "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    setDisplayVisibility(true);
                    currentPlayer = 0;
                    break;
            }
            // Two-player games do not count toward statistics; resumed games are excluded below.
            noStats = (numberOfPlayers > 1);
            player = new players[numberOfPlayers];
            for (int i = 0; i < numberOfPlayers; i++)
            {
                player[i] = new players();
            }
            p = player[currentPlayer];
            currentRound = 0;
            autoSaveStartGame();
            if (autoSaveGame)
            {
                autoSaveGame = false;
                autoSaveRestoreGame();
                noStats = true;
            }
            startGame();
        }
        /// <summary>
        /// Adds a round to p, clears the selection, fills the round's words and lays out the board.
        /// The clock starts except during replay.
        /// </summary>
        private static void startRound()
        {
            wordAreaGraphics.Clear(colors.back);
            p.addRound();
            currentRound = p.round.GetUpperBound(0);
            round = p.round[currentRound];
            mouseDrag = false;
            mouseDown = false;
            selectedWord = -1;
            // Player 2 gets a copy of player 1's round with the same index, starting from the same
            // scramble in origChars. Only after going past player 1's last round does player 2 get
            // fresh words from getWords.
            if ((currentPlayer == 1) && (currentRound <= player[0].round.GetUpperBound(0)))
            {
                rounds r = player[0].round[currentRound];
                round.word = new words[options.words + 1];
                round.word[0] = new words(r.word[0].length);
                round.word[0].value = r.word[0].value;
                for (int i = 1; i <= options.words; i++)
                {

                    round.word[i] = new words(r.word[i].length);
                    round.word[i].value = r.word[i].value;
                    for (int j = 0; j < round.word[i].length; j++)
                    {
                        round.word[i].origChars[j] = r.word[i].origChars[j];
                        round.word[i].chars[j] = r.word[i].origChars[j];
                        round.word[i].special[j] = r.word[i].special[j];
                        if (options.lockLetters)
                        {
                            round.word[i].locked[j] = round.word[i].chars[j] == round.word[i].value[j];
                        }
                    }
                }
            }
            else
            {
                getWords();
                // No words fit the options: getWords has ended the game, so no round is shown and
                // End has no game to show.
                if (!common.gameRunning)
                {
                    numberOfPlayers = 0;
                    return;
                }
            }
            if (numberOfPlayers == 1)
            {
                common.gameMainWindow.scoreLabel.Text = "Score:";
            }
            else
            {
                common.gameMainWindow.scoreLabel.Text = "Player " + (currentPlayer + 1).ToString() + ":";
            }
            initializeWordAreaDisplay();
            buyLetterButton.visible = false;
            buyLetterCountdown = 5;
            // During replay the clock stays off; autoSaveProcessEvents enables it once the log has
            // been read.
            if (!autoSave.inputOpen)
            {
                clock.Enabled = true;
            }
        }
        /// <summary>
        /// Handles one board click, whether from the mouse, a drop, a hint or replay. Unless a hint
        /// is running, every call is logged first, even one that changes nothing, so replay repeats
        /// the same sequence. A click outside the tiles or on a locked tile clears the selection,
        /// and clicking the selected tile again unselects it. With a selection, a tile in the same
        /// word swaps the two letters, while a tile in another word moves the selection there. With
        /// none, a non-space tile is selected.
        /// </summary>
        private static void wordAreaClick(int wordIndex, int letterIndex)
        {
            char ch;
            if (!inBuyLetterSwap)
            {
                autoSaveLogEvent(logEventTypes.wordAreaClick, wordIndex.ToString("D4") + letterIndex.ToString("D4"));
            }
            if ((wordIndex < 0) || (letterIndex < 0))
            {
                if (selectedWord >= 0)
                {
                    displayLetter(wordAreaGraphics, round.word[selectedWord], selectedLetter, false);
                    common.gameMainWindow.wordArea.Refresh();
                    selectedWord = -1;
                }
                return;
            }
            else if (round.word[wordIndex].locked[letterIndex])
            {
                if (selectedWord >= 0)
                {
                    displayLetter(wordAreaGraphics, round.word[selectedWord], selectedLetter, false);
                    common.gameMainWindow.wordArea.Refresh();
                    selectedWord = -1;
                }
                // During replay no definitions are shown again.
                if (autoSave.inputOpen)
                {
                    return;
                }
                // A definition is shown only when every letter of the word is locked, as after
                // finishWord.
                for (int i = 0; i < round.word[wordIndex].length; i++)
                {
                    if (!round.word[wordIndex].locked[i])
                    {
                        return;
                    }
                }
                wordNet.displayDefinition(round.word[wordIndex].value.ToLower(), common.gameMainWindow);
                return;
            }
            else if ((wordIndex == selectedWord) && (letterIndex == selectedLetter))
            {
                displayLetter(wordAreaGraphics, round.word[selectedWord], selectedLetter, false);
                common.gameMainWindow.wordArea.Refresh();
                selectedWord = -1;
                return;
            }
            else if (selectedWord != -1)
            {
                if (wordIndex == selectedWord)
                {
                    ch = round.word[wordIndex].chars[letterIndex];
                    round.word[wordIndex].chars[letterIndex] = round.word[selectedWord].chars[selectedLetter];
                    round.word[selectedWord].chars[selectedLetter] = ch;
                    if (options.lockLetters)
                    {
                        round.word[wordIndex].locked[letterIndex] = round.word[wordIndex].chars[letterIndex] == round.word[wordIndex].value[letterIndex];
                        round.word[selectedWord].locked[selectedLetter] = round.word[selectedWord].chars[selectedLetter] == round.word[selectedWord].value[selectedLetter];
                    }
                    // The first animation carries the selected letter, now stored at the clicked
                    // slot, from the selected slot (drawn as a space) to the clicked slot.
                    // mouseDrag is cleared after it, so the displaced letter's return trip is
                    // stepped even after a drag. When the clicked slot held a space, as in word 0,
                    // the selected slot is now a space and only the first animation runs.
                    animationDo(selectedWord, selectedLetter, ' ', wordIndex, letterIndex, round.word[wordIndex].chars[letterIndex]);
                    mouseDrag = false;
                    if (round.word[selectedWord].chars[selectedLetter] != ' ')
                    {
                        animationDo(wordIndex, letterIndex, round.word[wordIndex].chars[letterIndex], selectedWord, selectedLetter, round.word[selectedWord].chars[selectedLetter]);
                    }
                    // Each swap costs one point in calculateScore, hint swaps included.
                    round.letterMoves++;
                    // Only the word swapped in is checked here; a solved word 0 is checked again
                    // below to end the round.
                    if (wordFinished(round.word[wordIndex]))
                    {
                        finishWord(wordIndex);
                    }
                    common.gameMainWindow.wordArea.Refresh();
                    selectedWord = -1;
                }
                else
                {
                    displayLetter(wordAreaGraphics, round.word[selectedWord], selectedLetter, false);
                    selectedWord = wordIndex;
                    selectedLetter = letterIndex;
                    displayLetter(wordAreaGraphics, round.word[selectedWord], selectedLetter, true);
                    common.gameMainWindow.wordArea.Refresh();
                }
            }
            else if (round.word[wordIndex].chars[letterIndex] != ' ')
            {
                selectedWord = wordIndex;
                selectedLetter = letterIndex;
                displayLetter(wordAreaGraphics, round.word[selectedWord], selectedLetter, true);
                common.gameMainWindow.wordArea.Refresh();
            }
            // The live score is the banked score plus the round in progress, recalculated in full
            // on each click that reaches this point.
            common.gameMainWindow.score.Text = (p.score + calculateScore()).ToString();
            common.gameMainWindow.score.Refresh();
            if (wordFinished(round.word[0]))
            {
                common.playSound(common.sounds.victory);
                finishRound(false);
            }
        }
        /// <summary>
        /// A press acts at once through wordAreaClick; mouseDown lets a following move start a
        /// drag.
        /// </summary>
        public static void wordAreaMouseDown(int x, int y)
        {
            if (!common.gameRunning || paused || flushEvents)
            {
                return;
            }
            mouseDown = true;
            mouseDrag = false;
            int wordIndex = wordAreaPositionWord(y);
            int letterIndex = wordAreaPositionLetter(wordIndex, x);
            wordAreaClick(wordIndex, letterIndex);
        }
        /// <summary>
        /// Starts a drag when the pointer leaves the selected tile while the button is held.
        /// animationStart shows the source as a space, and the floating tile follows the pointer,
        /// kept within the selected word's row. Example: for a row at x 100 with five 40 px tiles,
        /// a pointer at x 400 holds the tile center at 299. Without a selection the press is
        /// dropped, so later moves do nothing.
        /// </summary>
        public static void wordAreaMouseMove(int x, int y)
        {
            if (!common.gameRunning || paused || flushEvents)
            {
                return;
            }
            if (mouseDown)
            {
                int posX;
                int posY;
                int wordIndex;
                int letterIndex;
                if (mouseDrag)
                {
                    posX = Math.Min(Math.Max(x, round.word[selectedWord].x + 1), round.word[selectedWord].x + round.word[selectedWord].length * letterWidth - 1);
                    posY = Math.Min(Math.Max(y, round.word[selectedWord].y + 1), round.word[selectedWord].y + letterHeight - 1);
                    animation.Left = common.gameMainWindow.wordArea.Left + posX - letterWidthHalf;
                    animation.Top = common.gameMainWindow.wordArea.Top + posY - letterHeightHalf;
                }
                else
                {
                    if (selectedWord != -1)
                    {
                        wordIndex = wordAreaPositionWord(y);
                        letterIndex = wordAreaPositionLetter(wordIndex, x);
                        if ((letterIndex == selectedLetter) && (wordIndex == selectedWord))
                        {
                            return;
                        }
                        mouseDrag = true;
                        animationStart(selectedWord, selectedLetter, ' ', round.word[selectedWord].chars[selectedLetter]);
                        animation.Left = common.gameMainWindow.wordArea.Left + x - letterWidthHalf;
                        animation.Top = common.gameMainWindow.wordArea.Top + y - letterHeightHalf;
                    }
                    else
                    {
                        mouseDown = false;
                    }
                }
            }
        }
        /// <summary>
        /// Ending a drag hides the floating tile and treats the drop point as a click. That swaps
        /// within the selected word, moves the selection to another word, or clears it when the
        /// drop is off the tiles. A press without a drag has already acted in wordAreaMouseDown.
        /// </summary>
        public static void wordAreaMouseUp(int x, int y)
        {
            if (!common.gameRunning || paused || flushEvents)
            {
                mouseDrag = false;
                return;
            }
            mouseDown = false;
            if (mouseDrag)
            {
                animation.Visible = false;
                animationActive = false;
                int wordIndex = wordAreaPositionWord(y);
                int letterIndex = wordAreaPositionLetter(wordIndex, x);
                wordAreaClick(wordIndex, letterIndex);
                mouseDrag = false;
            }
        }
        /// <summary>
        /// Maps an x pixel to a letter index in the given word, or -1 beyond either end. Example:
        /// with word x 100, width 200 and 40 px tiles, pixel 185 gives (185 - 100) / 40 = 2, and
        /// pixel 300 gives -1.
        /// </summary>
        private static int wordAreaPositionLetter(int wordIndex, int pixel)
        {
            if (wordIndex < 0)
            {
                return -1;
            }
            else if ((round.word[wordIndex].x <= pixel) && ((round.word[wordIndex].x + round.word[wordIndex].width) > pixel))
            {
                return (pixel - round.word[wordIndex].x) / letterWidth;
            }
            return -1;
        }
        /// <summary>
        /// Maps a y pixel to the word whose row contains it. Gaps between rows and space outside
        /// them give -1, which wordAreaClick treats as a click outside the tiles.
        /// </summary>
        private static int wordAreaPositionWord(int pixel)
        {
            for (int n = 0; n <= options.words; n++)
            {
                if ((round.word[n].y <= pixel) && ((round.word[n].y + round.word[n].height) > pixel))
                {
                    return n;
                }
            }
            return -1;
        }
        /// <summary>
        /// True when every letter is in place; a word of length 0 counts as finished.
        /// </summary>
        private static bool wordFinished(words word)
        {
            for (int letterIndex = 0; letterIndex < word.length; letterIndex++)
            {
                if (word.chars[letterIndex] != word.value[letterIndex])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
