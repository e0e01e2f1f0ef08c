// options.cs
using System;
using System.Windows.Forms;

namespace DalbeTro
{
    /// <summary>
    /// Bobbage's settings, kept in the registry under common.gameRegistry, and the options dialog.
    /// </summary>
    public struct options
    {
        /// <summary>
        /// The plain timed game deals boards until the time runs out; gameOver plays one board;
        /// franticGame starts with 60 seconds and adds half of a board's net score over 20.
        /// </summary>
        public enum gameTypes { standardGame, gameOver, franticGame };
        /// <summary>
        /// Stored as its int value under GameMode. The dialog's mode list holds only the first two
        /// names, in this order, so a selected index casts straight back to singlePlayer or
        /// twoPlayer.
        /// </summary>
        public enum gameModes { singlePlayer, twoPlayer, host, client };

        public static int version = 1;
        /// <summary>
        /// Default that initialize replaces with the registry's Dictionary value when one is
        /// stored; okClick reloads the word list when the chosen name differs from this.
        /// </summary>
        public static string dictionaryName = "Standard7";
        /// <summary>One-shot: the next board's letters are typed in (enterBoard.ask).</summary>
        public static bool enterBoard = false;
        public static gameTypes gameType;
        public static gameModes gameMode;
        /// <summary>More than 18 letters gives the 12-square board; the tray holds two rows.</summary>
        public static int numberOfLetters;
        public static int minVowelsLimit;
        public static int maxVowelsLimit;
        public static int minLetterValuesLimit;
        public static int maxLetterValuesLimit;
        /// <summary>
        /// In seconds. The dialog shows it as common.timeString text, and okClick turns the chosen
        /// m:ss text back into seconds.
        /// </summary>
        public static int secondsInGame;
        public static bool playSounds;
        public static bool showAnimation;

        private static optionsForm myOptionsForm;
        /// <summary>
        /// Set by cancelClick just before it closes the form, so the Closing handler's call to
        /// okClick returns true without applying anything; ask clears it for each new dialog.
        /// </summary>
        private static bool cancelRequested;
        private static ttButton cancelButton;
        private static ttButton colorsButton;
        private static ttButton defaultButton;
        private static ttButton okButton;

        public static void activated()
        {
            common.gameMainWindow.Visible = false;
        }

        /// <summary>
        /// Builds a fresh dialog, wraps its buttons, fills every list, selects the current settings
        /// and shows the form modally. Settings are applied, or not, while the form closes, inside
        /// okClick.
        /// </summary>
        public static void ask()
        {
            // A new form is created on every call and replaces the previous one in myOptionsForm.
            myOptionsForm = new optionsForm();
            myOptionsForm.BackColor = common.gameMainWindow.BackColor;
            colors.setFormForeColor(myOptionsForm, common.gameMainWindow.ForeColor);
            cancelRequested = false;

            cancelButton = new ttButton(myOptionsForm.cancelButton);
            cancelButton.click += new ttButton.clickEventHandler(cancelClick);
            colorsButton = new ttButton(myOptionsForm.colorsButton);
            colorsButton.setColors(colors.buttonOutlineDefault, colors.buttonBackDefault, colors.buttonForeDefault);
            colorsButton.click += new ttButton.clickEventHandler(colors.ask);
            defaultButton = new ttButton(myOptionsForm.defaultButton);
            defaultButton.click += new ttButton.clickEventHandler(defaultClick);
            // The OK button is wrapped only on PC; on the device closing the form is OK.
            if (common.platform.PC)
            {
                okButton = new ttButton(myOptionsForm.okButton);
                okButton.click += new ttButton.clickEventHandler(okButtonClick);
            }

            // Items must be added in enum order, because showValues and okClick convert between
            // SelectedIndex and the enum by casting.
            myOptionsForm.gameTypeCombo.Items.Clear();
            myOptionsForm.gameTypeCombo.Items.Add("Timed");
            myOptionsForm.gameTypeCombo.Items.Add("One Board");
            myOptionsForm.gameTypeCombo.Items.Add("Frantic");
            myOptionsForm.gameModeCombo.Items.Clear();
            myOptionsForm.gameModeCombo.Items.Add("Single Player");
            myOptionsForm.gameModeCombo.Items.Add("Two Player");
            myOptionsForm.gameTimeCombo.Items.Clear();
            // showValues selects the time by matching common.timeString text, so the entries use
            // that same formatting.
            foreach (int seconds in new int[] { 60, 120, 180, 240, 300, 600 })
                myOptionsForm.gameTimeCombo.Items.Add(common.timeString(seconds));
            myOptionsForm.dictionaryCombo.Items.Clear();
            myString[] dictionaryNames = dictionary.getDictionaryNames();
            // GetUpperBound(0) is the last index, so the inclusive loop adds every name.
            for (int i = 0; i <= dictionaryNames.GetUpperBound(0); i++)
                myOptionsForm.dictionaryCombo.Items.Add(dictionaryNames[i].toString());
            // The lists hold number strings, which showValues selects by text and okClick reads
            // back with int.Parse.
            fillNumbers(myOptionsForm.numberOfLettersCombo, 9, 24);
            fillNumbers(myOptionsForm.minVowelsCombo, 0, 12);
            fillNumbers(myOptionsForm.maxVowelsCombo, 0, 12);
            fillNumbers(myOptionsForm.minLetterValuesCombo, 0, 100);
            fillNumbers(myOptionsForm.maxLetterValuesCombo, 0, 100);
            // Runs after the lists are filled, since selecting by item only finds entries already
            // present.
            showValues();

            // Blocks until the form is closed by OK, Cancel or the window's close box; the main
            // window is shown again afterwards whichever route was taken.
            myOptionsForm.ShowDialog();

            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            common.gameMainWindow.Refresh();
        }

        /// <summary>
        /// Adds first to last inclusive as text, so 9 to 24 gives 16 entries.
        /// </summary>
        private static void fillNumbers(ComboBox combo, int first, int last)
        {
            combo.Items.Clear();
            for (int i = first; i <= last; i++)
                combo.Items.Add(i.ToString());
        }

        /// <summary>Sets the dialog's controls from the current settings.</summary>
        private static void showValues()
        {
            // Casts the enum to its index, the inverse of the cast in okClick.
            myOptionsForm.gameTypeCombo.SelectedIndex = (int)gameType;
            myOptionsForm.gameModeCombo.SelectedIndex = (int)gameMode;
            // Matched by equality against the list's strings rather than by index.
            myOptionsForm.gameTimeCombo.SelectedItem = common.timeString(secondsInGame);
            myOptionsForm.dictionaryCombo.SelectedItem = dictionaryName;
            myOptionsForm.numberOfLettersCombo.SelectedItem = numberOfLetters.ToString();
            myOptionsForm.minVowelsCombo.SelectedItem = minVowelsLimit.ToString();
            myOptionsForm.maxVowelsCombo.SelectedItem = maxVowelsLimit.ToString();
            myOptionsForm.minLetterValuesCombo.SelectedItem = minLetterValuesLimit.ToString();
            myOptionsForm.maxLetterValuesCombo.SelectedItem = maxLetterValuesLimit.ToString();
            myOptionsForm.enterBoardOption.Checked = enterBoard;
            myOptionsForm.soundsOption.Checked = playSounds;
            myOptionsForm.showAnimationOption.Checked = showAnimation;
        }

        /// <summary>OK closes the form, and closing applies the settings (okClick).</summary>
        public static void okButtonClick(object sender)
        {
            myOptionsForm.Close();
        }

        public static void cancelClick(object sender)
        {
            // The flag must be set before Close, because Close raises Closing, which calls okClick
            // straight away.
            cancelRequested = true;
            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            myOptionsForm.Close();
        }

        /// <summary>
        /// Recolours the open dialog after a colour change; when no dialog exists or it has been
        /// disposed there is nothing to update.
        /// </summary>
        public static void colorsChanged()
        {
            if (myOptionsForm == null || myOptionsForm.IsDisposed)
                return;
            myOptionsForm.BackColor = colors.back;
            colors.setFormForeColor(myOptionsForm, colors.fore);
            cancelButton.backColor = colors.buttonBack;
            cancelButton.foreColor = colors.buttonFore;
            cancelButton.outlineColor = colors.buttonOutline;
            defaultButton.backColor = colors.buttonBack;
            defaultButton.foreColor = colors.buttonFore;
            defaultButton.outlineColor = colors.buttonOutline;
            myOptionsForm.BringToFront();
        }

        /// <summary>Only the controls are reset; nothing is kept until the dialog closes.</summary>
        public static void defaultClick(object sender)
        {
            // These values match the fallbacks initialize uses when the registry holds nothing,
            // for example 180 seconds shown as "3:00".
            myOptionsForm.gameTypeCombo.SelectedIndex = (int)gameTypes.standardGame;
            myOptionsForm.gameModeCombo.SelectedIndex = (int)gameModes.singlePlayer;
            myOptionsForm.gameTimeCombo.SelectedItem = "3:00";
            myOptionsForm.dictionaryCombo.SelectedItem = "Standard7";
            myOptionsForm.numberOfLettersCombo.SelectedItem = "16";
            myOptionsForm.minVowelsCombo.SelectedItem = "4";
            myOptionsForm.maxVowelsCombo.SelectedItem = "7";
            myOptionsForm.minLetterValuesCombo.SelectedItem = "20";
            myOptionsForm.maxLetterValuesCombo.SelectedItem = "45";
            myOptionsForm.enterBoardOption.Checked = false;
            myOptionsForm.soundsOption.Checked = true;
            myOptionsForm.showAnimationOption.Checked = true;
        }

        /// <summary>
        /// Returns the registry value as an int, or defaultValue when the value is missing or not a
        /// number, such as "abc".
        /// </summary>
        private static int intValue(string name, int defaultValue)
        {
            string registryValue = common.getRegValue(common.gameRegistry, name);
            int value;
            return (registryValue != null && int.TryParse(registryValue, out value)) ? value : defaultValue;
        }

        public static void initialize()
        {
            gameType = gameTypes.standardGame;
            // IsDefined keeps a stored number outside the enum, such as 7, from being cast;
            // gameType then stays standardGame.
            int value = intValue("GameType", 0);
            if (Enum.IsDefined(typeof(gameTypes), value))
                gameType = (gameTypes)value;
            gameMode = gameModes.singlePlayer;
            value = intValue("GameMode", 0);
            if (Enum.IsDefined(typeof(gameModes), value))
                gameMode = (gameModes)value;
            secondsInGame = intValue("TimeLimit", 180);
            numberOfLetters = intValue("NumberOfLetters", 16);
            minVowelsLimit = intValue("MinVowels", 4);
            maxVowelsLimit = intValue("MaxVowels", 7);
            minLetterValuesLimit = intValue("MinLetterValues", 20);
            maxLetterValuesLimit = intValue("MaxLetterValues", 45);
            string registryValue = common.getRegValue(common.gameRegistry, "Dictionary");
            dictionaryName = (registryValue != null) ? registryValue : "Standard7";
            // Any nonzero stored number counts as on; updateRegistryOptions writes 1 or 0.
            playSounds = intValue("Sounds", 1) != 0;
            showAnimation = intValue("ShowAnimation", 1) != 0;
        }

        /// <summary>
        /// Applies the dialog when it closes. A change to a setting that shapes the game, while one
        /// is running, asks first: Yes ends that game (game.abort), No puts the controls back and
        /// keeps the dialog open. Returns whether the dialog may close.
        /// </summary>
        public static bool okClick(object sender)
        {
            // Cancel path: nothing is read or saved, and true lets the form close.
            if (cancelRequested)
                return true;

            // Relies on the lists being filled in enum order.
            gameTypes newGameType = (gameTypes)myOptionsForm.gameTypeCombo.SelectedIndex;
            gameModes newGameMode = (gameModes)myOptionsForm.gameModeCombo.SelectedIndex;
            string time = (string)myOptionsForm.gameTimeCombo.SelectedItem;
            // Splits the m:ss text at the colon: "3:00" gives 3 * 60 + 0 = 180 and "10:00" gives
            // 600.
            int newSeconds = int.Parse(time.Substring(0, time.IndexOf(':'))) * 60 + int.Parse(time.Substring(time.IndexOf(':') + 1));
            int newLetters = int.Parse((string)myOptionsForm.numberOfLettersCombo.SelectedItem);
            // Only type, mode, time, letter count and dictionary count as changing the game; new
            // vowel and value limits are applied without asking.
            bool gameChanged = newGameType != gameType || newGameMode != gameMode || newSeconds != secondsInGame
                || newLetters != numberOfLetters
                || (string)myOptionsForm.dictionaryCombo.SelectedItem != dictionaryName;
            bool abortGame = false;
            // The question is asked only while a game is running; otherwise changed settings apply
            // at once.
            if (gameChanged && common.gameRunning)
            {
                if (DialogResult.Yes != MessageBox.Show("Changing these options now will abort the current game.  Are you sure you want to do this?",
                    "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    // Puts the controls back to the stored settings; returning false makes
                    // optionsFormClosing cancel the close, so the dialog stays open.
                    showValues();
                    return false;
                }
                abortGame = true;
            }

            gameType = newGameType;
            gameMode = newGameMode;
            secondsInGame = newSeconds;
            numberOfLetters = newLetters;
            minVowelsLimit = int.Parse((string)myOptionsForm.minVowelsCombo.SelectedItem);
            maxVowelsLimit = int.Parse((string)myOptionsForm.maxVowelsCombo.SelectedItem);
            minLetterValuesLimit = int.Parse((string)myOptionsForm.minLetterValuesCombo.SelectedItem);
            maxLetterValuesLimit = int.Parse((string)myOptionsForm.maxLetterValuesCombo.SelectedItem);
            // The word list is reloaded only when the name actually changed.
            if ((string)myOptionsForm.dictionaryCombo.SelectedItem != dictionaryName)
            {
                dictionaryName = (string)myOptionsForm.dictionaryCombo.SelectedItem;
                // readBinaryDictionary loads the chosen list and writes its file name into
                // dictionary.dictionaryFileName.
                dictionary.readBinaryDictionary(dictionaryName, out dictionary.dictionaryFileName);
            }
            // enterBoard is kept only in memory; updateRegistryOptions does not write it and
            // initialize does not read it.
            enterBoard = myOptionsForm.enterBoardOption.Checked;
            playSounds = myOptionsForm.soundsOption.Checked;
            showAnimation = myOptionsForm.showAnimationOption.Checked;
            // Saves the new settings before a running game is ended below.
            updateRegistryOptions();

            // The clock is stopped and gameRunning cleared before game.abort runs.
            if (abortGame)
            {
                common.gameRunning = false;
                common.gameMainWindow.gameClock.Enabled = false;
                game.abort();
            }
            // The main window is shown again here too, since activated hid it when the dialog
            // opened.
            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            return true;
        }

        /// <summary>
        /// Writes under the same names initialize reads, with enum values as their int numbers and
        /// the two switches as "1" or "0".
        /// </summary>
        private static void updateRegistryOptions()
        {
            common.setRegValue(common.gameRegistry, "GameType", ((int)gameType).ToString());
            common.setRegValue(common.gameRegistry, "GameMode", ((int)gameMode).ToString());
            common.setRegValue(common.gameRegistry, "TimeLimit", secondsInGame.ToString());
            common.setRegValue(common.gameRegistry, "Dictionary", dictionaryName);
            common.setRegValue(common.gameRegistry, "NumberOfLetters", numberOfLetters.ToString());
            common.setRegValue(common.gameRegistry, "MinVowels", minVowelsLimit.ToString());
            common.setRegValue(common.gameRegistry, "MaxVowels", maxVowelsLimit.ToString());
            common.setRegValue(common.gameRegistry, "MinLetterValues", minLetterValuesLimit.ToString());
            common.setRegValue(common.gameRegistry, "MaxLetterValues", maxLetterValuesLimit.ToString());
            common.setRegValue(common.gameRegistry, "Sounds", playSounds ? "1" : "0");
            common.setRegValue(common.gameRegistry, "ShowAnimation", showAnimation ? "1" : "0");
        }

        /// <summary>
        /// The statistics key: every setting that changes scoring, for example
        /// "standardGame,180,16,4-7,20-45,Standard7".
        /// </summary>
        public static string values()
        {
            // gameMode and the sound, animation and enterBoard switches are left out, so they
            // share one statistics key.
            return gameType.ToString() + "," + secondsInGame.ToString() + "," + numberOfLetters.ToString() + ","
                + minVowelsLimit.ToString() + "-" + maxVowelsLimit.ToString() + ","
                + minLetterValuesLimit.ToString() + "-" + maxLetterValuesLimit.ToString() + "," + dictionaryName;
        }
    }
}
