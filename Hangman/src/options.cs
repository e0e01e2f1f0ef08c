// options.cs
using System;
using System.IO;
using System.Windows.Forms;

namespace DalbeTro
{

// struct:  options
public struct options
    {
    /// <summary>
    /// The order of each enum matters: ordinals are stored in the registry and are also used
    /// directly as combo box indexes in ask and okClick. The order must match the order in which
    /// ask adds the items.
    /// </summary>
    public enum gameTypes {standardGame, franticGame, multiWord};
    public enum gameModes {singlePlayer, twoPlayer, client, host};
    public enum difficultyTypes {easiest, easy, moderate, hard, hardest};
    public enum scoringTypes {words, letters};
    public enum inputStyles {keyboard, sorted};

    /// <summary>
    /// Used as the fallback dictionary by initialize and as the selection that defaultClick
    /// applies.
    /// </summary>
    public static string dictionaryNameDefault = "Standard7";
    public static gameTypes gameType;
    /// <summary>
    /// Holds one of the ten values that initialize accepts, each matching an entry in the time
    /// combo.
    /// </summary>
    public static int secondsInGame;
    /// <summary>
    /// Both word sizes stay within 2 to 16; in ask and okClick, the combo index is the size minus
    /// 2.
    /// </summary>
    public static int minWordSize;
    public static int maxWordSize;
    public static difficultyTypes difficulty;
    private static optionsForm myOptionsForm;
    public static scoringTypes scoring;
    public static inputStyles inputStyle;
    public static bool showAnimation;
    public static bool playSounds;
    public static string dictionaryName;
    public static gameModes gameMode;
    public static int version = 2;

    /// <summary>
    /// Set by cancelClick so that a later okClick on the same form returns without applying
    /// anything; ask resets it for each new form.
    /// </summary>
    private static bool cancelRequested;
    private static ttButton cancelButton;
    private static ttButton colorsButton;
    private static ttButton defaultButton;
    private static ttButton okButton;

    /// <summary>
    /// Hides the main window while the options form is active; ask, cancelClick and okClick make it
    /// visible again.
    /// </summary>
    public static void activated()      {common.gameMainWindow.Visible = false;}

    /// <summary>
    /// Fills every control from the current static settings and shows the form as a modal dialog.
    /// Nothing is stored until okClick reads the controls back.
    /// </summary>
    public static void ask()
        {
        myOptionsForm = new optionsForm();
        myOptionsForm.BackColor = common.gameMainWindow.BackColor;
        colors.setFormForeColor(myOptionsForm, common.gameMainWindow.ForeColor);
        cancelRequested = false;

        cancelButton	= new ttButton(myOptionsForm.cancelButton);
        cancelButton.click += new ttButton.clickEventHandler(cancelClick);
        colorsButton	= new ttButton(myOptionsForm.colorsButton);
        colorsButton.setColors(colors.buttonOutlineDefault, colors.buttonBackDefault, colors.buttonForeDefault);
        colorsButton.click += new ttButton.clickEventHandler(colors.ask);
        defaultButton	= new ttButton(myOptionsForm.defaultButton);
        defaultButton.click += new ttButton.clickEventHandler(defaultClick);
        if (common.platform.PC)
            {
            okButton		= new ttButton(myOptionsForm.okButton);
            okButton.click += new ttButton.clickEventHandler(okClick);
            }

        myOptionsForm.gameTypeCombo.Items.Clear();
        myOptionsForm.gameTypeCombo.Items.Add("Standard");
        myOptionsForm.gameTypeCombo.Items.Add("Frantic");
        myOptionsForm.gameTypeCombo.Items.Add("MultiWord");
        // Casting the enum to an index works only because the three items are added in enum order.
        myOptionsForm.gameTypeCombo.SelectedIndex = (int)gameType;

        myOptionsForm.gameModeCombo.Items.Clear();
        myOptionsForm.gameModeCombo.Items.Add("Single Player");
        myOptionsForm.gameModeCombo.Items.Add("Two Player");
        // Only the first two modes are listed; initialize takes no stored client or host value.
        myOptionsForm.gameModeCombo.SelectedIndex = (int)gameMode;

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
        // The selection is made by matching text, so it works only when common.timeString returns
        // exactly the text of one of the items above.
        myOptionsForm.gameTimeCombo.SelectedItem = common.timeString(secondsInGame);
        // Frantic games do not use the time limit, so the time combo is disabled for them;
        // gameTypeChanged keeps this in step when the selection changes.
        myOptionsForm.gameTimeCombo.Enabled = (gameType != gameTypes.franticGame);

        myOptionsForm.minWordSizeCombo.Items.Clear();
        // The items run from "2" to "16", so index = size - 2; for example, a minimum size of 6
        // selects index 4.
        for (int I = 2; I <= 16; I++)
            {
            myOptionsForm.minWordSizeCombo.Items.Add(I.ToString());
            }
        myOptionsForm.minWordSizeCombo.SelectedIndex = minWordSize-2;

        myOptionsForm.maxWordSizeCombo.Items.Clear();
        for (int I = 2; I <= 16; I++)
            {
            myOptionsForm.maxWordSizeCombo.Items.Add(I.ToString());
            }
        myOptionsForm.maxWordSizeCombo.SelectedIndex = maxWordSize-2;

        myOptionsForm.difficultyCombo.Items.Clear();
        myOptionsForm.difficultyCombo.Items.Add("Easiest");
        myOptionsForm.difficultyCombo.Items.Add("Easy");
        myOptionsForm.difficultyCombo.Items.Add("Moderate");
        myOptionsForm.difficultyCombo.Items.Add("Hard");
        myOptionsForm.difficultyCombo.Items.Add("Hardest");
        myOptionsForm.difficultyCombo.SelectedIndex = (int)difficulty;

        myOptionsForm.scoringCombo.Items.Clear();
        myOptionsForm.scoringCombo.Items.Add("Words");
        myOptionsForm.scoringCombo.Items.Add("Letters");
        myOptionsForm.scoringCombo.SelectedIndex = (int)scoring;

        myOptionsForm.inputStyleCombo.Items.Clear();
        myOptionsForm.inputStyleCombo.Items.Add("Keyboard");
        myOptionsForm.inputStyleCombo.Items.Add("Sorted");
        myOptionsForm.inputStyleCombo.SelectedIndex = (int)inputStyle;

        myOptionsForm.dictionaryCombo.Items.Clear();
        myString[] dictionaryNames = dictionary.getDictionaryNames();
        // GetUpperBound(0) is the last index, so the loop adds every name in order; an empty array
        // adds nothing.
        for (int I = 0; I <= dictionaryNames.GetUpperBound(0); I++)
            {
            myOptionsForm.dictionaryCombo.Items.Add(dictionaryNames[I].toString());
            }
        // Selected by name, so a stored dictionary name that is not in the list leaves no match.
        myOptionsForm.dictionaryCombo.SelectedItem = dictionaryName;

        myOptionsForm.showAnimationOption.Checked = showAnimation;
        myOptionsForm.soundsOption.Checked = playSounds;

        // Blocks until okClick or cancelClick closes the form, then restores the main window.
        myOptionsForm.ShowDialog();
        common.gameMainWindow.Visible = true;
        common.gameMainWindow.BringToFront();
        common.gameMainWindow.Refresh();
        }

    public static void cancelClick(object sender)
        {
        // Set before closing so that any okClick that follows for this form exits at once.
        cancelRequested = true;
        common.gameMainWindow.Visible = true;
        common.gameMainWindow.BringToFront();
        myOptionsForm.Close();
        }

    /// <summary>
    /// Reapplies the colors held by the colors class to the form and its buttons. The OK button
    /// exists only on the PC platform, so it is recolored only there.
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
    /// Changes only the controls, not the stored settings; the defaults take effect when okClick
    /// runs. They match the defaults in initialize: 3:00 equals 180 seconds, sizes 6 to 10, and
    /// Hardest.
    /// </summary>
    public static void defaultClick(object sender)
        {
        myOptionsForm.gameTypeCombo.SelectedItem = "Standard";
        myOptionsForm.gameModeCombo.SelectedItem = "Single Player";
        myOptionsForm.gameTimeCombo.SelectedItem = "3:00";
        myOptionsForm.minWordSizeCombo.SelectedItem = "6";
        myOptionsForm.maxWordSizeCombo.SelectedItem = "10";
        myOptionsForm.difficultyCombo.SelectedItem = "Hardest";
        myOptionsForm.scoringCombo.SelectedItem = "Words";
        myOptionsForm.inputStyleCombo.SelectedItem = "Keyboard";
        myOptionsForm.dictionaryCombo.SelectedItem = dictionaryNameDefault;
        myOptionsForm.soundsOption.Checked = true;
        myOptionsForm.showAnimationOption.Checked = true;
        }

    public static void gameTypeChanged()
        {
        // Uses the live combo selection rather than the stored gameType, so the time combo
        // responds before OK is pressed.
        myOptionsForm.gameTimeCombo.Enabled = (myOptionsForm.gameTypeCombo.SelectedIndex != (int)gameTypes.franticGame);
        }

    /// <summary>
    /// Sets each setting to its default first and replaces it only when the registry holds a value
    /// that passes that setting's check. Each value is read independently, so one rejected value
    /// does not affect the others.
    /// </summary>
    public static void initialize()
        {
        string registryValue;
        int intValue;

        gameType = gameTypes.standardGame;
        registryValue = common.getRegValue(common.gameRegistry, "GameType");
        if (registryValue != null)
            {
            intValue = int.Parse(registryValue);
            // IsDefined rejects numbers outside the enum; for example, a stored 7 leaves the game
            // type as standardGame.
            if (Enum.IsDefined(typeof(gameTypes), intValue))
                {
                gameType = (gameTypes)intValue;
                }
            }

        gameMode = gameModes.singlePlayer;
        registryValue = common.getRegValue(common.gameRegistry, "GameMode");
        if (registryValue != null)
            {
            intValue = int.Parse(registryValue);
            // Only the modes that the options dialog lists are taken.
            if (Enum.IsDefined(typeof(gameModes), intValue) && intValue <= (int)gameModes.twoPlayer)
                {
                gameMode = (gameModes)intValue;
                }
            }

        secondsInGame = 180;
        registryValue = common.getRegValue(common.gameRegistry, "TimeLimit");
        if (registryValue != null)
            {
            intValue = int.Parse(registryValue);
            // Only the ten times offered by the time combo are accepted; any other value, such as
            // 45, falls back to 180 seconds (3:00).
            switch (intValue)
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
                    secondsInGame = intValue;
                    break;
                default:
                    secondsInGame = 180;
                    break;
                }
            }

        minWordSize = 6;
        registryValue = common.getRegValue(common.gameRegistry, "MinWordSize");
        if (registryValue != null)
            {
            intValue = int.Parse(registryValue);
            // The 2 to 16 range matches the word size combo items, so the index computed from the
            // size stays valid.
            if ((intValue >= 2) && (intValue <= 16))
                {
                minWordSize = intValue;
                }
            }

        maxWordSize = 10;
        registryValue = common.getRegValue(common.gameRegistry, "MaxWordSize");
        if (registryValue != null)
            {
            intValue = int.Parse(registryValue);
            if ((intValue >= 2) && (intValue <= 16))
                {
                maxWordSize = intValue;
                }
            }

        // Applied after both sizes are read; for example, a minimum of 12 with a maximum of 8
        // raises the maximum to 12.
        if (maxWordSize < minWordSize)
            {
            maxWordSize = minWordSize;
            }

        difficulty = difficultyTypes.hardest;
        registryValue = common.getRegValue(common.gameRegistry, "Difficulty");
        if (registryValue != null)
            {
            intValue = int.Parse(registryValue);
            if (Enum.IsDefined(typeof(difficultyTypes), intValue))
                {
                difficulty = (difficultyTypes)intValue;
                }
            }

        scoring = scoringTypes.words;
        registryValue = common.getRegValue(common.gameRegistry, "Scoring");
        if (registryValue != null)
            {
            intValue = int.Parse(registryValue);
            if (Enum.IsDefined(typeof(scoringTypes), intValue))
                {
                scoring = (scoringTypes)intValue;
                }
            }

        inputStyle = inputStyles.keyboard;
        registryValue = common.getRegValue(common.gameRegistry, "InputStyle");
        if (registryValue != null)
            {
            intValue = int.Parse(registryValue);
            if (Enum.IsDefined(typeof(inputStyles), intValue))
                {
                inputStyle = (inputStyles)intValue;
                }
            }

        dictionaryName = dictionaryNameDefault;

        registryValue = common.getRegValue(common.gameRegistry, "Dictionary");
        if (registryValue != null)
            {
            // The stored name is taken as it is, without checking it against the available
            // dictionaries.
            dictionaryName = registryValue;
            }

        playSounds = true;
        registryValue = common.getRegValue(common.gameRegistry, "Sounds");
        if (registryValue != null)
            {
            // Only the text "1" turns sounds on; any other stored text turns them off.
            playSounds = (registryValue == "1");
            }

        showAnimation = true;
        registryValue = common.getRegValue(common.gameRegistry, "ShowAnimation");
        if (registryValue != null)
            {
            showAnimation = (registryValue == "1");
            }
        }

    /// <summary>
    /// Compares each control with the stored setting. A change to game type, mode, word sizes,
    /// difficulty or scoring made during a running game needs confirmation. Accepting sets
    /// abortGame; declining restores the combo to the stored value and sets keepOpen. The other
    /// settings are applied without asking. All values are saved to the registry either way.
    /// </summary>
    public static void okClick(object sender)
        {
        int minWordSizeRequested;
        int maxWordSizeRequested;
        string timeString;
        bool abortGame = false;
        bool keepOpen = false;
        bool dialogResult;

        if (cancelRequested)
            {
            return;
            }

        if ((int)gameType != myOptionsForm.gameTypeCombo.SelectedIndex)
            {
            if (common.gameRunning)
                {
                dialogResult = DialogResult.Yes == MessageBox.Show("Changing the game type now will abort the current game.  Are you sure you want to do this?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult)
                    {
                    abortGame = true;
                    gameType = (gameTypes)myOptionsForm.gameTypeCombo.SelectedIndex;
                    }
                else
                    {
                    // Putting the combo back to the stored value makes a later OK press see no
                    // change for this setting.
                    myOptionsForm.gameTypeCombo.SelectedIndex = (int)gameType;
                    keepOpen = true;
                    }
                }
            else
                {
                gameType = (gameTypes)myOptionsForm.gameTypeCombo.SelectedIndex;
                }
            }

        if ((int)gameMode != myOptionsForm.gameModeCombo.SelectedIndex)
            {
            if (common.gameRunning)
                {
                dialogResult = DialogResult.Yes == MessageBox.Show("Changing the game mode now will abort the current game.  Are you sure you want to do this?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult)
                    {
                    abortGame = true;
                    gameMode = (gameModes)myOptionsForm.gameModeCombo.SelectedIndex;
                    }
                else
                    {
                    myOptionsForm.gameModeCombo.SelectedIndex = (int)gameMode;
                    keepOpen = true;
                    }
                }
            else
                {
                gameMode = (gameModes)myOptionsForm.gameModeCombo.SelectedIndex;
                }
            }

        // The time is applied without confirmation. It parses "m:ss" or "mm:ss" by checking where
        // the colon is: "3:00" has ':' at index 1, giving 3*60+0 = 180; "10:00" has '0' there,
        // giving 10*60+0 = 600.
        timeString = (string)myOptionsForm.gameTimeCombo.SelectedItem;
        if (timeString[1] == ':')
            {
            secondsInGame = (int.Parse(timeString.Substring(0, 1)) * 60) + int.Parse(timeString.Substring(2));
            }
        else
            {
            secondsInGame = (int.Parse(timeString.Substring(0, 2)) * 60) + int.Parse(timeString.Substring(3));
            }

        // Index to size: index 4 gives a minimum of 6.
        minWordSizeRequested = myOptionsForm.minWordSizeCombo.SelectedIndex + 2;
        if (minWordSizeRequested != minWordSize)
            {
            if (common.gameRunning)
                {
                dialogResult = DialogResult.Yes == MessageBox.Show("Changing the minimum word size now will stop the current game.  Are you sure you want to do this?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult)
                    {
                    abortGame = true;
                    minWordSize = minWordSizeRequested;
                    }
                else
                    {
                    myOptionsForm.minWordSizeCombo.SelectedIndex = minWordSize - 2;
                    keepOpen = true;
                    }
                }
            else
                {
                minWordSize = minWordSizeRequested;
                }
            }

        maxWordSizeRequested = myOptionsForm.maxWordSizeCombo.SelectedIndex + 2;
        if (maxWordSizeRequested != maxWordSize)
            {
            if (common.gameRunning)
                {
                dialogResult = DialogResult.Yes == MessageBox.Show("Changing the maximum word size now will stop the current game.  Are you sure you want to do this?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult)
                    {
                    abortGame = true;
                    maxWordSize = maxWordSizeRequested;
                    }
                else
                    {
                    myOptionsForm.maxWordSizeCombo.SelectedIndex = maxWordSize - 2;
                    keepOpen = true;
                    }
                }
            else
                {
                maxWordSize = maxWordSizeRequested;
                }
            }

        // Runs after both sizes are settled, whether accepted or declined. For example, a minimum
        // of 8 with a maximum of 5 sets the maximum to 8 and moves its combo to index 6. This
        // adjustment does not ask for confirmation.
        if (maxWordSize < minWordSize)
            {
            MessageBox.Show("Adjusting max word size to " + minWordSize);
            maxWordSize = minWordSize;
            myOptionsForm.maxWordSizeCombo.SelectedIndex = maxWordSize - 2;
            }

        if ((int)difficulty != myOptionsForm.difficultyCombo.SelectedIndex)
            {
            if (common.gameRunning)
                {
                dialogResult = DialogResult.Yes == MessageBox.Show("Changing the difficulty now will abort the current game.  Are you sure you want to do this?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult)
                    {
                    abortGame = true;
                    difficulty = (difficultyTypes)myOptionsForm.difficultyCombo.SelectedIndex;
                    }
                else
                    {
                    myOptionsForm.difficultyCombo.SelectedIndex = (int)difficulty;
                    keepOpen = true;
                    }
                }
            else
                {
                difficulty = (difficultyTypes)myOptionsForm.difficultyCombo.SelectedIndex;
                }
            }

        if ((int)scoring != myOptionsForm.scoringCombo.SelectedIndex)
            {
            if (common.gameRunning)
                {
                dialogResult = DialogResult.Yes == MessageBox.Show("Changing the scoring now will abort the current game.  Are you sure you want to do this?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult)
                    {
                    abortGame = true;
                    scoring = (scoringTypes)myOptionsForm.scoringCombo.SelectedIndex;
                    }
                else
                    {
                    myOptionsForm.scoringCombo.SelectedIndex = (int)scoring;
                    keepOpen = true;
                    }
                }
            else
                {
                scoring = (scoringTypes)myOptionsForm.scoringCombo.SelectedIndex;
                }
            }

        // The input style is applied without confirmation. The letters are then redrawn at once,
        // passing whether a game is running.
        inputStyle = (inputStyles)myOptionsForm.inputStyleCombo.SelectedIndex;
        game.displayLetters(common.gameRunning);

        // Only when a dictionary is listed. The dictionary is reloaded when the selected name
        // differs from the loaded file's name without its folder or extension. dictionary.update
        // is called before dictionaryName changes and the new file is read.
        if (myOptionsForm.dictionaryCombo.Items.Count > 0)
            {
            if (Path.GetFileNameWithoutExtension(dictionary.dictionaryFileName) != (string)myOptionsForm.dictionaryCombo.SelectedItem)
                {
                dictionary.update();
                dictionaryName = (string)myOptionsForm.dictionaryCombo.SelectedItem;
                dictionary.readBinaryDictionary(dictionaryName, out dictionary.dictionaryFileName);
                }
            }

        playSounds = myOptionsForm.soundsOption.Checked;
        showAnimation = myOptionsForm.showAnimationOption.Checked;
        // The registry is written on every OK press, including when the form stays open because a
        // change was declined.
        updateRegistryOptions();

        // The form stays open if any change was declined, so the user can review it. The game is
        // only aborted when the form actually closes.
        if (!keepOpen)
            {
            if (abortGame)
                {
                // The clock and running state are stopped before game.abort is called.
                game.secondsLeft = 0;
                common.gameRunning = false;
                common.gameMainWindow.gameClock.Enabled = false;
                game.abort();
                }

            common.gameMainWindow.Visible = true;
            common.gameMainWindow.BringToFront();
            myOptionsForm.Close();
            }
        }

    /// <summary>
    /// Enums are written as their integer ordinals and booleans as "1" or "0", which is the form
    /// initialize parses back. The dictionary entry is skipped when the name is empty.
    /// </summary>
    private static void updateRegistryOptions()
        {
        common.setRegValue(common.gameRegistry, "GameType", ((int)gameType).ToString());
        common.setRegValue(common.gameRegistry, "GameMode", ((int)gameMode).ToString());
        common.setRegValue(common.gameRegistry, "TimeLimit", secondsInGame.ToString());
        common.setRegValue(common.gameRegistry, "MinWordSize", minWordSize.ToString());
        common.setRegValue(common.gameRegistry, "MaxWordSize", maxWordSize.ToString());
        common.setRegValue(common.gameRegistry, "Difficulty", ((int)difficulty).ToString());
        common.setRegValue(common.gameRegistry, "Scoring", ((int)scoring).ToString());
        common.setRegValue(common.gameRegistry, "InputStyle", ((int)inputStyle).ToString());
        if (dictionaryName != "")
            {
            common.setRegValue(common.gameRegistry, "Dictionary", dictionaryName);
            }
        common.setRegValue(common.gameRegistry, "Sounds", (playSounds ? "1" : "0"));
        common.setRegValue(common.gameRegistry, "ShowAnimation", (showAnimation ? "1" : "0"));
        }

    public static string values()
        {
        // Enums appear as their names and the sizes are joined by a hyphen, for example
        // "standardGame,180,6-10,hardest,words,Standard7".
        return gameType + "," + secondsInGame + "," + minWordSize + "-" + maxWordSize + "," + difficulty + "," + scoring + "," + dictionaryName;
        }
    } // end options
} // end DalbeTro
