/*
 * Runs a modal high-scores dialog that temporarily replaces a results form. show stores the
 * results form and the score lists in static fields, builds the form, and wraps its buttons in
 * ttButton handlers. It then shows list 0 and blocks in ShowDialog until the dialog closes. The
 * scroll bar picks which list is shown, and currentList records that choice for the display
 * helpers. okClick and both reset choices in clearHighScoresClick close the dialog and bring the
 * results form back.
 */
using System;
using System.Windows.Forms;

namespace DalbeTro
{
	/// <summary>
	/// Holds ready-made display strings for numLists lists; every array is indexed by list number
	/// first.
	/// </summary>
	public struct highScoresList
	{
		public int numLists;
		public string[] title;
		public bool[,] highlight;
		public string[,] date;
		public string[,] score;
		public string[] bestScore;
		public string[] averageScore;
		public string[] worstScore;
		
		public highScoresList(int numberOfLists)
		{
			this.numLists = numberOfLists;
			this.title = new string[numberOfLists];
			// The second dimension is fixed at 5, one slot per date/score label pair on the form.
			this.highlight = new bool[numberOfLists, 5];
			this.date = new string[numberOfLists, 5];
			this.score = new string[numberOfLists, 5];
			this.bestScore = new string[numberOfLists];
			this.averageScore = new string[numberOfLists];
			this.worstScore = new string[numberOfLists];
		}
	}
	
	struct highScores
	{
		static Form myResultsForm;
		static int currentList;
		static highScoresForm myHighScoresForm;
		static highScoresList myHighScoresList;
		
		static ttButton clearHighScoresButton;
		static ttButton okButton;
		
		public static void activated()
		{
			// Keeps the results form hidden while the high-scores form is active.
			myResultsForm.Visible = false;
		}
		
		
		public static void clearHighScoresClick(System.Object sender)
		{
			DialogResult result;
			result = MessageBox.Show("Reset all statistics? (Yes)\n"
												+ "Reset just for these options? (No)\n"
												+ "Or cancel reset? (Cancel)", common.gameName,
			             	  		   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
			             	  		   MessageBoxDefaultButton.Button2);
					
			// Yes clears all statistics; No clears only those for the current options and then
			// calls update; Cancel leaves everything as it is. Both reset branches close the
			// dialog through okClick, which ignores its sender.
			if (result == DialogResult.Yes)
			{
				results.stats.clearAll();
				okClick(okButton);
			}
			else if (result == DialogResult.No)
			{
				results.stats.clear();
				results.stats.update();
				okClick(okButton);
			}
		}
		
		
		private static void displayHighScoresList(int listNumber)
		{
			// Must be set first, because displayScore reads currentList.
			currentList = listNumber;
			
			// display scrollBar Value if changed by other means
			myHighScoresForm.scrollBar.Value = currentList;
			
			// display title
			myHighScoresForm.title.Text = myHighScoresList.title[currentList];
			
			// display high scores
			displayScore(myHighScoresForm.date1, myHighScoresForm.score1, 0);
			// Rows 1 to 5 map to slots 0 to 4 of the current list.
			displayScore(myHighScoresForm.date2, myHighScoresForm.score2, 1);
			displayScore(myHighScoresForm.date3, myHighScoresForm.score3, 2);
			displayScore(myHighScoresForm.date4, myHighScoresForm.score4, 3);
			displayScore(myHighScoresForm.date5, myHighScoresForm.score5, 4);
			
			// display personal stats
			myHighScoresForm.bestScore.Text = myHighScoresList.bestScore[currentList];
			myHighScoresForm.averageScore.Text = myHighScoresList.averageScore[currentList];
			myHighScoresForm.worstScore.Text = myHighScoresList.worstScore[currentList];
		}
		
		
		private static void displayScore(System.Windows.Forms.Label date, System.Windows.Forms.Label score, int scoreNum)
		{
			// swap foreground and backgound colors if necessary
			if (myHighScoresList.highlight[currentList, scoreNum])
			{
				// A highlighted entry is drawn in inverse colours; for example, highlight[2,0]
				// shows the top entry of the third list this way.
				date.BackColor = myHighScoresForm.ForeColor;
				date.ForeColor = myHighScoresForm.BackColor;
			}
			else
			{
				date.BackColor = myHighScoresForm.BackColor;
				date.ForeColor = myHighScoresForm.ForeColor;
			}
			// The score label copies the date label's colours so that the whole row matches.
			score.BackColor = date.BackColor;
			score.ForeColor = date.ForeColor;
			
			// display date and score
			date.Text = myHighScoresList.date[currentList, scoreNum];
			score.Text = myHighScoresList.score[currentList, scoreNum];
		}
		
		
		public static void okClick(System.Object sender)
		{
			// Closing the form makes the ShowDialog call in show return.
			myResultsForm.Visible = true;
			myResultsForm.BringToFront();
			myHighScoresForm.Close();
		}
		

		public static void scrollBarValueChanged()
		{
			displayHighScoresList(myHighScoresForm.scrollBar.Value);
		}
		
		
		public static void show(highScoresList resultsHighScoresList, Form resultsForm)
		{
			myResultsForm = resultsForm;
			
			// create high score form
			myHighScoresForm = new highScoresForm();
			myHighScoresForm.BackColor = common.gameMainWindow.BackColor;
			colors.setFormForeColor(myHighScoresForm, common.gameMainWindow.ForeColor);
			// create buttons
			clearHighScoresButton = new ttButton(myHighScoresForm.clearHighScoresButton);
			clearHighScoresButton.click +=
				new ttButton.clickEventHandler(clearHighScoresClick);
			// A ttButton for the OK button is only created on the PC platform.
			if (common.platform.PC)
			{
				okButton = new ttButton(myHighScoresForm.okButton);
				okButton.click += new ttButton.clickEventHandler(okClick);
			}
			
			myHighScoresList = resultsHighScoresList;
			
			// set up scrollBar
			if (myHighScoresList.numLists == 1)
			{
				// scrolling not needed
				myHighScoresForm.scrollBar.Visible = false;
			}
			else
			{
				// turn on scroll bar
				myHighScoresForm.scrollBar.Minimum = 0;
				// With three lists, for example, the scroll bar range is 0 to 2, which matches the
				// list indexes.
				myHighScoresForm.scrollBar.Maximum = myHighScoresList.numLists - 1;
				myHighScoresForm.scrollBar.Visible = true;
			}
		
			// display first high scores list
			displayHighScoresList(0);
			
			// causes program to wait until dialog is closed
			myHighScoresForm.ShowDialog();
			// Runs only after the dialog closes, because ShowDialog blocks until then.
			myHighScoresForm.Dispose();

			// display previous form
			myResultsForm.Visible = true;
			myResultsForm.BringToFront();
			myResultsForm.Refresh();
		}
	}
}
