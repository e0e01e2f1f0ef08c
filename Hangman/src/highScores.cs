// highScores.cs
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DalbeTro {
// struct:  highScoresList
public struct highScoresList
    {
    /// <summary>
    /// Number of lists the arrays are sized for; show hides the scroll bar when this is 1 and
    /// otherwise uses numLists - 1 as the scroll bar maximum, so it must match the first dimension
    /// of every array.
    /// </summary>
    public int numLists;
    public string[] title;
    public bool[,] highlight;
    public string[,] date;
    public string[,] score;
    public string[] bestScore;
    public string[] averageScore;
    public string[] worstScore;

    /// <summary>
    /// Each list gets exactly five score rows, so highlight, date and score are indexed [list, row]
    /// with row 0 to 4, matching the five date and score label pairs that displayHighScoresList
    /// fills.
    /// </summary>
    public highScoresList(int numberOfLists)
        {
        numLists = numberOfLists;
        title = new string[numberOfLists];
        highlight = new bool[numberOfLists, 5];
        date = new string[numberOfLists, 5];
        score = new string[numberOfLists, 5];
        bestScore = new string[numberOfLists];
        averageScore = new string[numberOfLists];
        worstScore = new string[numberOfLists];
        }
    }

// struct:  highScores
internal struct highScores
    {
    /// <summary>
    /// These statics are shared by show and the event handlers, so show must run first; the
    /// handlers read myHighScoresForm, myResultsForm and okButton that show assigns.
    /// </summary>
    private static ttButton clearHighScoresButton;
    private static int currentList;
    private static highScoresForm myHighScoresForm;
    private static highScoresList myHighScoresList;
    private static Form myResultsForm;
    private static ttButton okButton;

    /// <summary>
    /// Hides the results form while the high scores form is active; okClick and the end of show
    /// make it visible again.
    /// </summary>
    public static void activated()      {myResultsForm.Visible = false;}

    /// <summary>
    /// Yes clears every statistic, No clears only the current statistics and then updates them, and
    /// Cancel leaves everything unchanged; after Yes or No the dialog closes through okClick.
    /// </summary>
    public static void clearHighScoresClick(object sender)
        {
        DialogResult answer = MessageBox.Show("Reset all statistics? (Yes)\nReset just for these options? (No)\nOr cancel reset? (Cancel)", common.gameName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        if (answer == DialogResult.Yes)
            {
            results.stats.clearAll();
            okClick(okButton);
            }
        if (answer == DialogResult.No)
            {
            results.stats.clear();
            results.stats.update();
            okClick(okButton);
            }
        }

    /// <summary>
    /// currentList must be set before the displayScore calls, because displayScore reads it to pick
    /// the row data and the highlight flags.
    /// </summary>
    private static void displayHighScoresList(int listNumber)
        {
        // display all of the scores from the selected list
        currentList = listNumber;
        myHighScoresForm.scrollBar.Value = currentList;
        myHighScoresForm.title.Text = myHighScoresList.title[currentList];
        displayScore(myHighScoresForm.date1, myHighScoresForm.score1, 0);
        displayScore(myHighScoresForm.date2, myHighScoresForm.score2, 1);
        displayScore(myHighScoresForm.date3, myHighScoresForm.score3, 2);
        displayScore(myHighScoresForm.date4, myHighScoresForm.score4, 3);
        displayScore(myHighScoresForm.date5, myHighScoresForm.score5, 4);
        myHighScoresForm.bestScore.Text = myHighScoresList.bestScore[currentList];
        myHighScoresForm.averageScore.Text = myHighScoresList.averageScore[currentList];
        myHighScoresForm.worstScore.Text = myHighScoresList.worstScore[currentList];
        }

    /// <summary>
    /// A highlighted row swaps the form's foreground and background colors so it shows inverted;
    /// any other row uses the form's normal colors.
    /// </summary>
    private static void displayScore(Label date, Label score, int scoreNum)
        {
        // set highlight
        if (myHighScoresList.highlight[currentList, scoreNum])
            {
            date.BackColor = myHighScoresForm.ForeColor;
            date.ForeColor = myHighScoresForm.BackColor;
            }
        else
            {
            date.BackColor = myHighScoresForm.BackColor;
            date.ForeColor = myHighScoresForm.ForeColor;
            }
        // all labels on a row should have the same colors
        score.BackColor = date.BackColor;
        score.ForeColor = date.ForeColor;

        // display data
        date.Text = myHighScoresList.date[currentList,scoreNum];
        score.Text = myHighScoresList.score[currentList,scoreNum];
        }

    public static void okClick(object sender)
        {
        // The results form is shown again before this form closes.
        myResultsForm.Visible = true;
        myResultsForm.BringToFront();
        myHighScoresForm.Close();
        }

    /// <summary>
    /// The scroll bar runs from 0 to numLists - 1, so its value is used directly as the list index.
    /// </summary>
    public static void scrollBarValueChanged()
        {
        displayHighScoresList(myHighScoresForm.scrollBar.Value);
        }

    /// <summary>
    /// Builds the form in the current main window colors, wires the buttons, and shows list 0. It
    /// then blocks in ShowDialog until the form closes. The OK button is only wrapped and wired on
    /// the PC platform.
    /// </summary>
    public static void show(highScoresList resultsHighScoresList, Form resultsForm)
        {
        myResultsForm = resultsForm;
        myHighScoresForm = new highScoresForm();
        myHighScoresForm.BackColor = common.gameMainWindow.BackColor;
        colors.setFormForeColor(myHighScoresForm, common.gameMainWindow.ForeColor);

        clearHighScoresButton = new ttButton(myHighScoresForm.clearHighScoresButton);
        clearHighScoresButton.click += new ttButton.clickEventHandler(clearHighScoresClick);
        if (common.platform.PC)
            {
            okButton = new ttButton(myHighScoresForm.okButton);
            okButton.click += new ttButton.clickEventHandler(okClick);
            }

        myHighScoresList = resultsHighScoresList;

        // fill the scroll bar
        if (myHighScoresList.numLists == 1)
            {
            myHighScoresForm.scrollBar.Visible = false;
            }
        else
            {
            myHighScoresForm.scrollBar.Minimum = 0;
            myHighScoresForm.scrollBar.Maximum = myHighScoresList.numLists - 1;
            myHighScoresForm.scrollBar.Visible = true;
            }

        // display list 0
        displayHighScoresList(0);

        // ShowDialog returns only after the form closes. The form is then disposed and the results
        // form is restored, even if okClick already did this.
        myHighScoresForm.ShowDialog();
        myHighScoresForm.Dispose();
        myResultsForm.Visible = true;
        myResultsForm.BringToFront();
        myResultsForm.Refresh();
        }
    } // end highScores
} // end DalbeTro
