/*
 * Shows a modal dialog of high-score lists over a results form, one list at a time, with a scroll
 * bar to move between lists. highScoresList keeps one entry per list in each array, and five
 * ranked rows per list in the two-dimensional arrays. show() must run first, because it sets the
 * static fields that every handler reads. It then displays list 0 and blocks in ShowDialog.
 * Scrolling calls displayHighScoresList with the bar's value, which sets currentList before
 * displayScore reads it. OK or a confirmed reset closes the dialog and shows the results form
 * again.
 */
using System;
using System.Windows.Forms;

namespace DalbeTro
{
    /// <summary>
    /// The first index of every array is the list number. The second index of highlight, date and
    /// score is the row, 0 to 4.
    /// </summary>
    public struct highScoresList
    {
        public int numLists;
        public String[]   title;
        public Boolean[,] highlight;
        public String[,]  date;
        public String[,]  score;
        public String[]   bestScore;
        public String[]   averageScore;
        public String[]   worstScore;

        public highScoresList(int numberOfLists)
        {
            this.numLists     = numberOfLists;
            this.title        = new String[numberOfLists];
	        // The size 5 here must match the five displayScore calls in displayHighScoresList.
	        this.highlight    = new Boolean[numberOfLists, 5];
	        this.date         = new String[numberOfLists, 5];
	        this.score        = new String[numberOfLists, 5];
	        this.bestScore    = new String[numberOfLists];
	        this.averageScore = new String[numberOfLists];
	        this.worstScore   = new String[numberOfLists];
        }
    }

    internal struct highScores
    {
        private static Form myResultsForm;
        private static highScoresForm myHighScoresForm;
        private static highScoresList myHighScoresList;
        /// <summary>
        /// This is the index of the list on screen. displayScore indexes every array by it, so it
        /// must be set before any row is drawn.
        /// </summary>
        private static int currentList;
        private static ttButton clearHighScoresButton;
        private static ttButton okButton;

        /// <summary>
        /// This hides the results form while the dialog is active. okClick and show() make it
        /// visible again.
        /// </summary>
        public static void activated()
        {
            myResultsForm.Visible = false;
        }

        public static void clearHighScoresClick(object sender)
        {
            // The default button is No. Cancel does nothing and leaves the dialog open.
            DialogResult button = MessageBox.Show("Reset all statistics? (Yes)\nReset just for these options? (No)\nOr cancel reset? (Cancel)", common.gameName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (button == DialogResult.Yes)
            {
                results.stats.clearAll();
                // okClick ignores its sender, so it closes the dialog on every platform, including
                // those where okButton was never created.
                okClick(okButton);
            }
            else if (button == DialogResult.No)
            {
                results.stats.clear();
                results.stats.update();
                okClick(okButton);
            }
        }

        private static void displayHighScoresList(int listNumber)
        {
            // This assignment comes first because the displayScore calls below read currentList.
            currentList             = listNumber;

            // This keeps the bar in step when the list is chosen by code, as show() does with list
            // 0.
            myHighScoresForm.scrollBar.Value = currentList;
            myHighScoresForm.title.Text = myHighScoresList.title[currentList];

            displayScore(myHighScoresForm.date1, myHighScoresForm.score1, 0);
            displayScore(myHighScoresForm.date2, myHighScoresForm.score2, 1);
            displayScore(myHighScoresForm.date3, myHighScoresForm.score3, 2);
            displayScore(myHighScoresForm.date4, myHighScoresForm.score4, 3);
            displayScore(myHighScoresForm.date5, myHighScoresForm.score5, 4);

            myHighScoresForm.bestScore.Text    = myHighScoresList.bestScore[currentList];
            myHighScoresForm.averageScore.Text = myHighScoresList.averageScore[currentList];
            myHighScoresForm.worstScore.Text   = myHighScoresList.worstScore[currentList];
        }

        private static void displayScore(Label date, Label score, int scoreNum)
        {
            // A highlighted row swaps the form's colors, drawing it inverted. The score label then
            // copies the date label's colors, so both cells of a row match.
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

            score.BackColor = date.BackColor;
            score.ForeColor = date.ForeColor;

            date.Text  = myHighScoresList.date [currentList, scoreNum];
            score.Text = myHighScoresList.score[currentList, scoreNum];
        }

        public static void okClick(object sender)
        {
            // show() resumes after ShowDialog once this Close runs. It then disposes the form.
            myResultsForm.Visible = true;
            myResultsForm.BringToFront();
            myHighScoresForm.Close();
        }

        public static void scrollBarValueChanged()
        {
            // The bar runs from 0 to numLists - 1, so its value is used directly as the list
            // index.
            displayHighScoresList(myHighScoresForm.scrollBar.Value);
        }

        public static void show(highScoresList resultsHighScoresList, Form resultsForm)
        {
            myResultsForm    = resultsForm;
            myHighScoresForm = new highScoresForm();
            myHighScoresForm.BackColor = common.gameMainWindow.BackColor;
            colors.setFormForeColor(myHighScoresForm, common.gameMainWindow.ForeColor);

            clearHighScoresButton = new ttButton(myHighScoresForm.clearHighScoresButton);
            clearHighScoresButton.click += new DalbeTro.ttButton.clickEventHandler(clearHighScoresClick);

            if (common.platform.PC)
            {
                okButton = new ttButton(myHighScoresForm.okButton);
                okButton.click += new DalbeTro.ttButton.clickEventHandler(okClick);
            }

            myHighScoresList = resultsHighScoresList;

            // With one list there is nothing to scroll, so the bar is hidden. With three lists,
            // Maximum is set to 2.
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

            displayHighScoresList(0);

            // ShowDialog blocks until the form closes, whichever way it is closed. The lines after
            // it show the results form again, so it also reappears when the dialog closes some
            // other way than OK.
            myHighScoresForm.ShowDialog();
            myHighScoresForm.Dispose();

            myResultsForm.Visible = true;
            myResultsForm.BringToFront();
            myResultsForm.Refresh();
        }
    }
}
