/* highScores.cs
 *
 * remarks: displays and clears high score lists
 */

using System.Windows.Forms;
using DalbeTro;

namespace DalbeTro
{
  /// <summary>
  /// Being a struct whose fields are arrays, copying it copies only the array references, so the
  /// copy that show stores shares the same tables as the caller's value.
  /// </summary>
  public struct highScoresList //for storing high scores in a file.
  {                            //the file contains several tables of high scores.
                               //this struct holds all the tables, for reading the file.
                               //the struct also holds all the textual representations for display.

    public int numLists;       //how many tables in the file.
    public string[] title;     //table title
    /// <summary>
    /// Indexed [table, slot] with slot 0 to 4; displayScore draws a true entry with fore and back
    /// colors swapped.
    /// </summary>
    public bool[,] highlight;  //currently viewed score.  Each individual score can be highlighted.
    public string[,] date;     //what day was the score earned
    public string[,] score;    //what was the score
    /// <summary>
    /// Summary text per table, indexed by table number like title.
    /// </summary>
    public string[] bestScore;
    public string[] averageScore;
    public string[] worstScore;


    /// <summary>
    /// With numberOfLists of 0 every array is empty, and show fails when it displays table 0.
    /// </summary>
    public highScoresList (int numberOfLists)    //initialize the list, by allocating lists
                                                 //that are 5 wide.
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

  /// <summary>
  /// All state is static, so only one high score dialog exists at a time; show must run first
  /// because every other method reads the form and list that it stores.
  /// </summary>
  struct highScores
  {
    static ttButton clearHighScoresButton;
    static int currentList;
    static highScoresForm myHighScoresForm;
    static highScoresList myHighScoresList;
    static Form myResultsForm;
    static ttButton okButton;

    /// <summary>
    /// Hides the results form while the high score dialog is on top.
    /// </summary>
    public static void activated()
    {
      myResultsForm.Visible = false;
    }

    public static void clearHighScoresClick(object sender)
    {
      // Yes clears every statistic, No clears and then updates only the current options, and
      // Cancel changes nothing; Button2 makes No the default choice.
      DialogResult result = MessageBox.Show("Reset all statistics? (Yes)\nReset just for these options? (No)\nOr cancel reset? (Cancel)", common.gameName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

      if (result == DialogResult.Yes)
      {
        results.stats.clearAll();
        // okClick ignores its sender, so passing okButton works even on platforms where show never
        // assigns it.
        okClick(okButton);
      }
      else
        if (result == DialogResult.No)
        {
          results.stats.clear();
          results.stats.update();
          okClick(okButton);
        }
    }

    private static void displayHighScoresList(int listNumber)
    {
      // Must be set before the displayScore calls, which read currentList to pick the table.
      currentList = listNumber;

      // Keeps the scroll bar in step with the shown table; the scroll bar value is the table
      // index.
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

    private static void displayScore(Label date, Label score, int scoreNum)
    {
      if (myHighScoresList.highlight[currentList, scoreNum])
      {
        // Inverted colors mark the highlighted score; the score label then copies the date label's
        // colors so the whole row matches.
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

      date.Text = myHighScoresList.date[currentList, scoreNum];
      score.Text = myHighScoresList.score[currentList, scoreNum];
    }

    public static void okClick(object sender)
    {
      myResultsForm.Visible = true;
      myResultsForm.BringToFront();
      // Closing the form ends the ShowDialog call in show, which then disposes it and shows the
      // results form again.
      myHighScoresForm.Close();
    }

    public static void scrollBarValueChanged()
    {
      displayHighScoresList(myHighScoresForm.scrollBar.Value);
    }

    public static void show(highScoresList resultsHighScoresList, Form resultsForm)
    {
      myResultsForm = resultsForm;
      myHighScoresForm = new highScoresForm();
      myHighScoresForm.BackColor = common.gameMainWindow.BackColor;
      colors.setFormForeColor(myHighScoresForm, common.gameMainWindow.ForeColor);

      clearHighScoresButton = new ttButton(myHighScoresForm.clearHighScoresButton);
      clearHighScoresButton.click += new ttButton.clickEventHandler(clearHighScoresClick);

      // The OK button is wrapped only on PC; elsewhere okButton keeps its earlier value, which
      // starts as null.
      if (common.platform.PC)
      {
        okButton = new ttButton(myHighScoresForm.okButton);
        okButton.click += new ttButton.clickEventHandler(okClick);
      }

      myHighScoresList = resultsHighScoresList;

      // One table needs no scrolling; otherwise the range is 0 to numLists - 1, for example 0 to 2
      // for three tables.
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

      // ShowDialog blocks until the form closes, so the lines after it run only once the dialog is
      // gone.
      myHighScoresForm.ShowDialog();
      myHighScoresForm.Dispose();

      myResultsForm.Visible = true;
      myResultsForm.BringToFront();
      myResultsForm.Refresh();
    }
  }
}
