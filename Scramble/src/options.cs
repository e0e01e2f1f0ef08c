/*
 * Keeps the game's settings in static fields, loads them at startup and lets the player edit them
 * in a modal options dialog. initialize gives each setting a default, then replaces it with the
 * value read through common.getRegValue, clamping or rejecting values out of range. ask builds the
 * dialog's button wrappers and combo lists from the current fields and blocks in ShowDialog. While
 * the dialog is visible, the Changed handlers keep minimum size, maximum size and word count
 * consistent. okClick copies the controls back into the fields, asking before any change that
 * would abort a running game, and saves through updateRegistryOptions; ask must run first because
 * every handler uses the form and buttons it creates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DalbeTro
{
    /// <summary>
    /// Declares only static members, so there is no per-instance state and every reader shares one
    /// set of settings.
    /// </summary>
    public struct options
    {
        /// <summary>
        /// Used by initialize when no dictionary name is stored and by defaultClick when resetting
        /// the dialog.
        /// </summary>
        public static string dictionaryNameDefault = "Standard7";
        public static int version = 2;
        private static ttButton cancelButton;
        /// <summary>
        /// Reset to false by ask and set by cancelClick; okClick returns at once when it is set, so
        /// an OK handled after a cancel changes nothing.
        /// </summary>
        private static Boolean cancelRequested;
        private static ttButton colorsButton;
        private static ttButton defaultButton;
        public static string dictionaryName;
        public static Boolean differentEndings;
        /// <summary>
        /// okClick casts the combo's SelectedIndex straight to this enum, so the order of the combo
        /// items must match the order of the members.
        /// </summary>
        public enum gameModes : int { singlePlayer, twoPlayer, client, host };
        public static gameModes gameMode;
        /// <summary>
        /// The combo items Standard, MultiRound and Frantic sit at indices 0 to 2 and are cast
        /// directly to these members, so reordering either list changes which type is chosen.
        /// </summary>
        public enum gameTypes : int { standardGame, multiRoundGame, franticGame };
        public static gameTypes gameType;
        public static Boolean lockLetters;
        public static int minWordSize;
        public static int maxWordSize;
        /// <summary>
        /// A new form is created on each call to ask, and every handler below reaches the current
        /// dialog only through this field.
        /// </summary>
        private static optionsForm myOptionsForm;
        private static ttButton okButton;
        public static bool playSounds;
        public static int secondsInGame;
        public static bool showAnimation;
        public static int words;

        /// <summary>
        /// Hides the main window; ask, cancelClick and okClick make it visible again when the
        /// dialog finishes.
        /// </summary>
        public static void activated()
        {
            common.gameMainWindow.Visible = false;
        }

        public static void ask()
        {
            // The form and its button wrappers are rebuilt on each call, so the click handlers are
            // attached to fresh controls every time.
            myOptionsForm = new optionsForm();

            myOptionsForm.BackColor = common.gameMainWindow.BackColor;
            colors.setFormForeColor(myOptionsForm, common.gameMainWindow.ForeColor);

            // Cleared so that a cancel from an earlier showing does not make okClick ignore this
            // one.
            cancelRequested = false;

            cancelButton = new ttButton(myOptionsForm.cancelButton);
            cancelButton.click += new ttButton.clickEventHandler(cancelClick);

            colorsButton = new ttButton(myOptionsForm.colorsButton);
            colorsButton.setColors(colors.buttonOutlineDefault, colors.buttonBackDefault, colors.buttonForeDefault);
            // The Colors button opens colors.ask directly; colorsChanged is the method that
            // repaints this form afterwards.
            colorsButton.click += new ttButton.clickEventHandler(colors.ask);

            defaultButton = new ttButton(myOptionsForm.defaultButton);
            defaultButton.click += new ttButton.clickEventHandler(defaultClick);

            // The OK button is wrapped only on PC, and colorsChanged repeats the same test so
            // okButton is only touched when it was created.
            if (common.platform.PC)
            {
                okButton = new ttButton(myOptionsForm.okButton);
                okButton.click += new ttButton.clickEventHandler(okClick);
            }

            myOptionsForm.gameTypeCombo.Items.Clear();
            myOptionsForm.gameTypeCombo.Items.Add("Standard");
            myOptionsForm.gameTypeCombo.Items.Add("MultiRound");
            myOptionsForm.gameTypeCombo.Items.Add("Frantic");
            // The index equals the enum's int value, for example frantic selects index 2.
            myOptionsForm.gameTypeCombo.SelectedIndex = (int)options.gameType;

            myOptionsForm.gameModeCombo.Items.Clear();
            myOptionsForm.gameModeCombo.Items.Add("Single Player");
            myOptionsForm.gameModeCombo.Items.Add("Two Player");
            myOptionsForm.gameModeCombo.SelectedIndex = (int)options.gameMode;

            myOptionsForm.gameTimeCombo.Items.Clear();
            myOptionsForm.gameTimeCombo.Items.Add("0:15");
            myOptionsForm.gameTimeCombo.Items.Add("0:30");
            myOptionsForm.gameTimeCombo.Items.Add("1:00");
            myOptionsForm.gameTimeCombo.Items.Add("2:00");
            myOptionsForm.gameTimeCombo.Items.Add("3:00");
            myOptionsForm.gameTimeCombo.Items.Add("4:00");
            myOptionsForm.gameTimeCombo.Items.Add("5:00");
            myOptionsForm.gameTimeCombo.Items.Add("10:00");
            myOptionsForm.gameTimeCombo.Items.Add("20:00");
            myOptionsForm.gameTimeCombo.Items.Add("30:00");

            // Selection is by text, so common.timeString(secondsInGame) must produce one of the
            // listed strings exactly, such as "3:00" for 180.
            myOptionsForm.gameTimeCombo.SelectedItem = common.timeString(options.secondsInGame);
            // The time limit cannot be edited for Frantic games; gameTypeChanged keeps this in
            // step when the selection changes.
            myOptionsForm.gameTimeCombo.Enabled = (options.gameType != options.gameTypes.franticGame);

            myOptionsForm.minWordSizeCombo.Items.Clear();
            // Both size lists run from 2 to 16, the same range initialize clamps the minimum to.
            for (int size = 2; size <= 16; size++)
            {
                myOptionsForm.minWordSizeCombo.Items.Add(size.ToString());
            }
            myOptionsForm.minWordSizeCombo.SelectedItem = options.minWordSize.ToString();

            myOptionsForm.maxWordSizeCombo.Items.Clear();
            for (int size = 2; size <= 16; size++)
            {
                myOptionsForm.maxWordSizeCombo.Items.Add(size.ToString());
            }
            myOptionsForm.maxWordSizeCombo.SelectedItem = options.maxWordSize.ToString();

            myOptionsForm.wordsCombo.Items.Clear();
            // Word counts 2 to 6 match the clamp in initialize.
            for (int wordsCount = 2; wordsCount <= 6; wordsCount++)
            {
                myOptionsForm.wordsCombo.Items.Add(wordsCount.ToString());
            }
            myOptionsForm.wordsCombo.SelectedItem = options.words.ToString();

            myOptionsForm.dictionaryCombo.Items.Clear();
            myString[] dictionaryNames;
            dictionaryNames = dictionary.getDictionaryNames();
            // GetUpperBound(0) is inclusive, so every name is added; an empty array adds none,
            // which okClick checks through Items.Count.
            for (int dictionaryNameIndex = 0; dictionaryNameIndex <= dictionaryNames.GetUpperBound(0); dictionaryNameIndex++)
            {
                myOptionsForm.dictionaryCombo.Items.Add(dictionaryNames[dictionaryNameIndex].toString());
            }
            myOptionsForm.dictionaryCombo.SelectedItem = options.dictionaryName;

            myOptionsForm.lockLettersOption.Checked = options.lockLetters;
            myOptionsForm.differentEndingsOption.Checked = options.differentEndings;
            myOptionsForm.soundsOption.Checked = options.playSounds;
            myOptionsForm.showAnimationOption.Checked = options.showAnimation;

            // Blocks until the dialog closes, by cancelClick or okClick or otherwise; the main
            // window is then shown and redrawn.
            myOptionsForm.ShowDialog();
            
            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            common.gameMainWindow.Refresh();
        }

        /// <summary>
        /// Closes without reading any control, so every static setting keeps the value it had
        /// before the dialog opened.
        /// </summary>
        public static void cancelClick(object sender)
        {

            cancelRequested = true;

            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();

            myOptionsForm.Close();
        }

        /// <summary>
        /// Applies the current colors.back and colors.fore to the form and the button colors to
        /// Cancel, Default and, on PC, OK.
        /// </summary>
        public static void colorsChanged()
        {
            myOptionsForm.BackColor = colors.back;
            colors.setFormForeColor(myOptionsForm, colors.fore);

            cancelButton.backColor = colors.buttonBack;
            cancelButton.foreColor = colors.buttonFore;
            cancelButton.outlineColor = colors.buttonOutline;

            defaultButton.backColor = colors.buttonBack;
            defaultButton.foreColor = colors.buttonFore;
            defaultButton.outlineColor = colors.buttonOutline;

            if (common.platform.PC)
            {
                okButton.backColor = colors.buttonBack;
                okButton.foreColor = colors.buttonFore;
                okButton.outlineColor = colors.buttonOutline;
            }

            myOptionsForm.BringToFront();
        }

        /// <summary>
        /// Changes only the controls; nothing is stored until okClick. The values match
        /// initialize's defaults: Standard, Single Player, 3:00 (180 seconds), sizes 4 to 7, 4
        /// words, every checkbox on.
        /// </summary>
        private static void defaultClick(object sender)
        {
            myOptionsForm.gameTypeCombo.SelectedItem = "Standard";
            myOptionsForm.gameModeCombo.SelectedItem = "Single Player";
            myOptionsForm.gameTimeCombo.SelectedItem = "3:00";
            myOptionsForm.minWordSizeCombo.SelectedItem = (4).ToString();
            myOptionsForm.maxWordSizeCombo.SelectedItem = (7).ToString();
            myOptionsForm.wordsCombo.SelectedItem = (4).ToString();
            myOptionsForm.dictionaryCombo.SelectedItem = options.dictionaryNameDefault;
            myOptionsForm.lockLettersOption.Checked = true;
            myOptionsForm.differentEndingsOption.Checked = true;
            myOptionsForm.soundsOption.Checked = true;
            myOptionsForm.showAnimationOption.Checked = true;
        }

        public static void gameTypeChanged()
        {
            // Compares the selected text, so it depends on the item being spelled exactly
            // "Frantic".
            myOptionsForm.gameTimeCombo.Enabled = ((string)myOptionsForm.gameTypeCombo.SelectedItem != "Frantic");
        }

        /// <summary>
        /// Each setting is first given its default and replaced only when a stored value exists
        /// (not null); int.Parse throws on stored text that is not a number.
        /// </summary>
        public static void initialize()
        {
            string val;

            options.gameType = options.gameTypes.standardGame;
            val = common.getRegValue(common.gameRegistry, "GameType");
            if (val != null)
            {
                int n;
                n = int.Parse(val);
                // Rejects numbers that are not members, so a stored "7" leaves standardGame in
                // place.
                if (Enum.IsDefined(typeof(options.gameTypes), n))
                {
                    options.gameType = (options.gameTypes)n;
                }
            }

            options.gameMode = options.gameModes.singlePlayer;
            val = common.getRegValue(common.gameRegistry, "GameMode");
            if (val != null)
            {
                int n;
                n = int.Parse(val);
                if (Enum.IsDefined(typeof(options.gameModes), n))
                {
                    options.gameMode = (options.gameModes)n;
                }
            }

            options.secondsInGame = 180;
            val = common.getRegValue(common.gameRegistry, "TimeLimit");
            if (val != null)
            {
                int seconds = int.Parse(val);
                // Only the ten durations offered in the dialog are accepted; any other number, for
                // example 90, falls back to 180.
                switch (seconds)
                {
                    case 15:
                    case 30:
                    case 60:
                    case 120:
                    case 180:
                    case 240:
                    case 300:
                    case 600:
                    case 1200:
                    case 1800:
                        options.secondsInGame = seconds;
                        break;
                    default:
                        options.secondsInGame = 180;
                        break;
                }
            }

            options.minWordSize = 4;
            val = common.getRegValue(common.gameRegistry, "WordSizeMin");
            if (val != null)
            {
                options.minWordSize = int.Parse(val);
                // Clamped to 2..16, so a stored 20 becomes 16 and a stored 1 becomes 2.
                if (options.minWordSize < 2) options.minWordSize = 2;
                if (options.minWordSize > 16) options.minWordSize = 16;
            }

            options.maxWordSize = 7;
            val = common.getRegValue(common.gameRegistry, "WordSizeMax");
            if (val != null)
            {
                options.maxWordSize = int.Parse(val);
                // The maximum is only capped here; too small a value is raised on the next line
                // instead, so min 5 with a stored max of 3 gives max 5.
                if (options.maxWordSize > 16) options.maxWordSize = 16;
            }

            if (options.minWordSize > options.maxWordSize) options.maxWordSize = options.minWordSize;

            options.words = 4;
            val = common.getRegValue(common.gameRegistry, "Words");
            if (val != null)
            {
                options.words = int.Parse(val);
                // Clamped to the 2..6 range of the words combo.
                if (options.words < 2) options.words = 2;
                if (options.words > 6) options.words = 6;
            }

            options.dictionaryName = options.dictionaryNameDefault;
            val = common.getRegValue(common.gameRegistry, "Dictionary");
            if (val != null)
            {
                // The stored name is taken as is, with no check against the dictionaries ask
                // lists.
                options.dictionaryName = val;
            }

            options.lockLetters = true;
            val = common.getRegValue(common.gameRegistry, "LockLetters");
            if (val != null)
            {
                // Only exactly "1" means true; any other stored text, such as "0" or "true", gives
                // false. The three flags below follow the same rule.
                options.lockLetters = (val == "1");
            }

            options.differentEndings = true;
            val = common.getRegValue(common.gameRegistry, "DifferentEndings");
            if (val != null) 
            {
                options.differentEndings = (val == "1");
            }

            options.playSounds = true;
            val = common.getRegValue(common.gameRegistry, "Sounds");
            if (val != null)
            {
                options.playSounds = (val == "1");
            }

            options.showAnimation = true;
            val = common.getRegValue(common.gameRegistry, "ShowAnimation");
            if (val != null)
            {
                options.showAnimation = (val == "1");
            }
        }

        /// <summary>
        /// Returns while the form is hidden, so setting SelectedItem while ask fills the lists does
        /// nothing. Otherwise it pulls the minimum down to the new maximum: min 8 with max set to 6
        /// makes min 6.
        /// </summary>
        public static void maxWordSizeChanged()
        {
            if (!myOptionsForm.Visible) return;

            int newMaxWordSize;
            int minWordSize = int.Parse((string)myOptionsForm.minWordSizeCombo.SelectedItem);
            newMaxWordSize = int.Parse((string)myOptionsForm.maxWordSizeCombo.SelectedItem);
            if (newMaxWordSize < minWordSize)
            {
                myOptionsForm.minWordSizeCombo.SelectedItem = myOptionsForm.maxWordSizeCombo.SelectedItem;

            }
        }

        /// <summary>
        /// Returns while the form is hidden. It pushes the maximum up to the new minimum and lowers
        /// the word count to it when it would exceed it.
        /// </summary>
        public static void minWordSizeChanged()
        {
            if (!myOptionsForm.Visible) return;

            int newMinWordSize;
            newMinWordSize = int.Parse((string)myOptionsForm.minWordSizeCombo.SelectedItem);
            int maxWordSize = int.Parse((string)myOptionsForm.maxWordSizeCombo.SelectedItem);
            int words = int.Parse((string)myOptionsForm.wordsCombo.SelectedItem);

            if (newMinWordSize > maxWordSize)
            {
                myOptionsForm.maxWordSizeCombo.SelectedItem = myOptionsForm.minWordSizeCombo.SelectedItem;
            }

            // For example min 3 with words 4 sets words to 3; this branch runs only when the new
            // minimum is below a word count of at most 6, so the value is always in the words
            // list.
            if (newMinWordSize < words)
            {
                myOptionsForm.wordsCombo.SelectedItem = myOptionsForm.minWordSizeCombo.SelectedItem;
            }
        }

        /// <summary>
        /// Each setting is compared with its control. During a game, changing type, mode, sizes,
        /// word count, lock letters or different endings asks for confirmation. Yes marks the game
        /// for abort and takes the value; No restores the control and keeps the dialog open.
        /// </summary>
        public static void okClick(object sender)
        {
            Boolean abortGame;
            Boolean dontClose;

            abortGame = false;
            dontClose = false;

            // Ignores an OK that follows a cancel in the same showing.
            if (cancelRequested) return;

            if (options.gameType != (options.gameTypes)myOptionsForm.gameTypeCombo.SelectedIndex)
            {
                if (common.gameRunning)
                {
                    // MessageBoxDefaultButton.Button2 makes No the default answer.
                    if (DialogResult.Yes == MessageBox.Show("Changing the game type now will abort the current game.  Are you sure you want to do this?",
                        "",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        abortGame = true;
                        options.gameType = (options.gameTypes)myOptionsForm.gameTypeCombo.SelectedIndex;
                    }
                    else
                    {
                        // Declining puts back the stored type and sets dontClose, so the dialog
                        // stays open for further edits.
                        myOptionsForm.gameTypeCombo.SelectedIndex = (int)options.gameType;
                        dontClose = true;
                    }
                }
                else
                {
                    options.gameType = (options.gameTypes)myOptionsForm.gameTypeCombo.SelectedIndex;
                }
            }

            if (options.gameMode != (options.gameModes)myOptionsForm.gameModeCombo.SelectedIndex)
            {
                // Once abortGame is set, later changes are applied without a second question
                // because the game is already being stopped.
                if (common.gameRunning && !abortGame)
                {

                    if (DialogResult.Yes == MessageBox.Show("Changing the game mode now will abort the current game.  Are you sure you want to do this?", 
                        "", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        abortGame = true;
                        options.gameMode = (options.gameModes)myOptionsForm.gameModeCombo.SelectedIndex;
                    }
                    else
                    {
                        myOptionsForm.gameModeCombo.SelectedIndex = (int)options.gameMode;
                        dontClose = true;
                    }

                }
                else
                {
                    options.gameMode = (options.gameModes)myOptionsForm.gameModeCombo.SelectedIndex;
                }
            }

            // Converts "m:ss" or "mm:ss" to seconds: "3:00" has its colon at index 1, giving
            // 3*60+0 = 180; "10:00" takes the else branch, giving 10*60+0 = 600. The time is
            // applied without confirmation even during a game.
            string timeString = (string)myOptionsForm.gameTimeCombo.SelectedItem;
            if (timeString[1] == ':')
            {
                options.secondsInGame = (int.Parse(timeString.Substring(0, 1)) * 60) + int.Parse(timeString.Substring(2));
            }
            else
            {
                options.secondsInGame = (int.Parse(timeString.Substring(0, 2)) * 60) + int.Parse(timeString.Substring(3));
            }

            // When the value is unchanged or no game is running, the else branch simply copies the
            // control's value.
            if (options.minWordSize != int.Parse((string)myOptionsForm.minWordSizeCombo.SelectedItem) && common.gameRunning && (!abortGame))
            {
                if (DialogResult.Yes == MessageBox.Show("Changing the minimum word size now will abort the current game.  Are you sure you want to do this?", 
                    "", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    abortGame = true;
                    options.minWordSize = int.Parse((string)myOptionsForm.minWordSizeCombo.SelectedItem);
                }
                else
                {
                    myOptionsForm.minWordSizeCombo.SelectedItem = options.minWordSize.ToString();
                    dontClose = true;
                }
            }
            else
            {
                options.minWordSize = int.Parse((string)myOptionsForm.minWordSizeCombo.SelectedItem);
            }

            if (options.maxWordSize != int.Parse((string)myOptionsForm.maxWordSizeCombo.SelectedItem) && common.gameRunning && (!abortGame))
            {
                if (DialogResult.Yes == MessageBox.Show("Changing the maximum word size now will abort the current game.  Are you sure you want to do this?", 
                    "", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    abortGame = true;
                    options.maxWordSize = int.Parse((string)myOptionsForm.maxWordSizeCombo.SelectedItem);
                }
                else
                {
                    myOptionsForm.maxWordSizeCombo.SelectedItem = options.maxWordSize.ToString();
                    dontClose = true;
                }
            }
            else
            {
                options.maxWordSize = int.Parse((string)myOptionsForm.maxWordSizeCombo.SelectedItem);
            }

            // Keeps min no greater than max after each choice has been either accepted or
            // restored.
            if (options.minWordSize > options.maxWordSize)
            {
                options.maxWordSize = options.minWordSize;
            }

            if (options.words != int.Parse((string)myOptionsForm.wordsCombo.SelectedItem) && common.gameRunning && (!abortGame))
            {
                if (DialogResult.Yes == MessageBox.Show("Changing the number of words now will abort the current game.  Are you sure you want to do this?", 
                    "", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    abortGame = true;
                    options.words = int.Parse((string)myOptionsForm.wordsCombo.SelectedItem);
                }
                else
                {
                    myOptionsForm.wordsCombo.SelectedItem = options.words.ToString();
                    dontClose = true;
                }
            }
            else
            {
                options.words = int.Parse((string)myOptionsForm.wordsCombo.SelectedItem);
            }

            // Runs only when some dictionary was listed. The current file name without its
            // extension is compared with the selected name; on a difference, dictionary.update()
            // runs before the name changes, then readBinaryDictionary loads the new one and
            // returns its file name through the out parameter. No confirmation is asked.
            if (myOptionsForm.dictionaryCombo.Items.Count > 0)
            {
                if (Path.GetFileNameWithoutExtension(dictionary.dictionaryFileName) != 
                    (string)myOptionsForm.dictionaryCombo.SelectedItem)
                {
                    dictionary.update();
                    options.dictionaryName = (string)myOptionsForm.dictionaryCombo.SelectedItem;
                    dictionary.readBinaryDictionary(options.dictionaryName, out dictionary.dictionaryFileName);
                }
            }

            if (options.lockLetters != myOptionsForm.lockLettersOption.Checked && 
                common.gameRunning && (!abortGame))
            {
                if (DialogResult.Yes == MessageBox.Show("Changing the lock letters option now will abort the current game.  Are you sure you want to do this?", 
                    "", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    abortGame = true;
                    options.lockLetters = myOptionsForm.lockLettersOption.Checked;
                }
                else
                {
                    myOptionsForm.lockLettersOption.Checked = options.lockLetters;
                    dontClose = true;
                }
            }
            else
            {
                options.lockLetters = myOptionsForm.lockLettersOption.Checked;
            }

            if (options.differentEndings != myOptionsForm.differentEndingsOption.Checked && 
                common.gameRunning && (!abortGame))
            {
                if (DialogResult.Yes == MessageBox.Show("Changing the different endings option now will abort the current game.  Are you sure you want to do this?", 
                    "", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    abortGame = true;
                    options.differentEndings = myOptionsForm.differentEndingsOption.Checked;
                }
                else
                {
                    myOptionsForm.differentEndingsOption.Checked = options.differentEndings;
                    dontClose = true;
                }
            }
            else
            {
                options.differentEndings = myOptionsForm.differentEndingsOption.Checked;
            }

            // Sounds and animation never abort a game, so they are applied directly.
            options.playSounds = myOptionsForm.soundsOption.Checked;
            options.showAnimation = myOptionsForm.showAnimationOption.Checked;

            // Saves even when dontClose is set, so changes already accepted are kept while the
            // dialog stays open.
            updateRegistryOptions();

            if (!dontClose)
            {
                // The running state, time left and clock are all stopped before game.abort() is
                // called.
                if (abortGame)
                {
                    game.secondsLeft = 0;
                    common.gameRunning = false;
                    game.clock.Enabled = false;
                    game.abort();
                }
                common.gameMainWindow.Visible = true;
                common.gameMainWindow.BringToFront();
                myOptionsForm.Close();
            }
        }

        /// <summary>
        /// Writes under the same names initialize reads: enums as their int values and flags as "1"
        /// or "0", matching initialize's == "1" test.
        /// </summary>
        private static void updateRegistryOptions()
        {
            common.setRegValue(common.gameRegistry, "GameType", ((int)options.gameType).ToString());
            common.setRegValue(common.gameRegistry, "GameMode", ((int)options.gameMode).ToString());
            common.setRegValue(common.gameRegistry, "TimeLimit", options.secondsInGame.ToString());
            common.setRegValue(common.gameRegistry, "WordSizeMin", options.minWordSize.ToString());
            common.setRegValue(common.gameRegistry, "WordSizeMax", options.maxWordSize.ToString());
            common.setRegValue(common.gameRegistry, "Words", options.words.ToString());
            // An empty name is not written, so any name stored earlier remains in place.
            if (options.dictionaryName != "")
            {
                common.setRegValue(common.gameRegistry, "Dictionary", options.dictionaryName);
            }
            common.setRegValue(common.gameRegistry, "LockLetters", options.lockLetters ? "1" : "0");
            common.setRegValue(common.gameRegistry, "DifferentEndings", options.differentEndings ? "1" : "0");
            common.setRegValue(common.gameRegistry, "Sounds", options.playSounds ? "1" : "0");
            common.setRegValue(common.gameRegistry, "ShowAnimation", options.showAnimation ? "1" : "0");
        }

        /// <summary>
        /// Joins the settings into one string, for example
        /// "standardGame,180,4-7,4,True,True,Standard7"; the enum gives its member name, the flags
        /// give True or False, and mode, sounds and animation are left out.
        /// </summary>
        public static string values()
        {
            return
                options.gameType.ToString() + "," +
                options.secondsInGame.ToString() + "," +
                options.minWordSize.ToString() + "-" +
                options.maxWordSize.ToString() + "," +
                options.words.ToString() + "," +
                options.lockLetters.ToString() + "," +
                options.differentEndings.ToString() + "," +
                options.dictionaryName;
        }

        public static void wordsChanged()
        {
            // Returns while the form is hidden so that filling the lists in ask triggers nothing.
            if (!myOptionsForm.Visible) return;

            int words;
            int minWordSize;

            words = int.Parse((string)myOptionsForm.wordsCombo.SelectedItem);
            minWordSize = int.Parse((string)myOptionsForm.minWordSizeCombo.SelectedItem);
            // Raises the minimum word size to the word count, for example words 5 with min 4 makes
            // min 5; the size list covers 2..16, so the value is always present.
            if (words > minWordSize)
            {
                myOptionsForm.minWordSizeCombo.SelectedItem = myOptionsForm.wordsCombo.SelectedItem;
            }
        }
    }
}
