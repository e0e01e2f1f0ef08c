/*
 * Lays out a two-player results screen: a picture-box word area with its own vertical scroll bar,
 * a grid of per-player labels for finished words, letter moves, bought letters, round score and
 * total score, and action buttons. Presses and releases on the word area, scroll bar value changes
 * and form activation are passed unchanged to results. On each Resize, configureDisplay places the
 * controls for portrait or landscape, but only when the display width differs from the last
 * layout. After laying out, it calls results.resized.
 */
#define INTELLI

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro
{
	#region resultsForm
	/// <summary>
	/// Summary description for resultsForm.
	/// </summary>
	public class resultsForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.PictureBox wordArea;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.Label player1WordsFinished;
		public System.Windows.Forms.Label player1RoundScore;
		public System.Windows.Forms.Label player1TotalScore;
		public System.Windows.Forms.Label player2TotalScore;
		public System.Windows.Forms.Label player2RoundScore;
		public System.Windows.Forms.Label player2WordsFinished;
		public System.Windows.Forms.Button highScoresButton;
		public System.Windows.Forms.Button newGameButton;
		public System.Windows.Forms.Button okButton;
		public System.Windows.Forms.Label player1LetterMoves;
		public System.Windows.Forms.Label player2LetterMoves;
		public System.Windows.Forms.Label round;
		public System.Windows.Forms.VScrollBar wordAreaScrollBar;
		public System.Windows.Forms.Button player1;
		public System.Windows.Forms.Button player2;
		public System.Windows.Forms.Label player2BoughtLetters;
		public System.Windows.Forms.Label player1BoughtLetters;
		private System.Windows.Forms.Label label7;
		#region constructor
		public resultsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			currentWidth = -1; // to force recognition of 'portrait'
			InitializeComponent();
			// note that wordAreaScrollBar is handled in the scroll bar handlers.
			wordArea.MouseDown+=new MouseEventHandler(wordAreaMouseDown);
			// The handlers are attached after InitializeComponent because wordArea is created
			// there; e.X and e.Y arrive relative to the picture box, not the form.
			wordArea.MouseUp+=new MouseEventHandler(wordAreaMouseUp);
		}
		#endregion
		#region dispose
		/// <summary>
		/// The disposal is logged through system.registerEvent before the base class releases the
		/// form's controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			system.registerEvent(-1,"resultsForm:Dispose");
			base.Dispose( disposing );
		}
		#endregion
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.Button defineButton;
		#region initializeComponent
		/// <summary>
		/// Builds the portrait layout; configureDisplay sets the same positions again in its
		/// portrait branch, so any move made here must be copied there too.
		/// </summary>
		private void InitializeComponent()
		{
			this.wordArea = new System.Windows.Forms.PictureBox();
			this.wordAreaScrollBar = new System.Windows.Forms.VScrollBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.player1WordsFinished = new System.Windows.Forms.Label();
			this.player1RoundScore = new System.Windows.Forms.Label();
			this.player1LetterMoves = new System.Windows.Forms.Label();
			this.player1TotalScore = new System.Windows.Forms.Label();
			this.player2TotalScore = new System.Windows.Forms.Label();
			this.player2LetterMoves = new System.Windows.Forms.Label();
			this.player2RoundScore = new System.Windows.Forms.Label();
			this.player2WordsFinished = new System.Windows.Forms.Label();
			this.highScoresButton = new System.Windows.Forms.Button();
			this.newGameButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.round = new System.Windows.Forms.Label();
			this.player1 = new System.Windows.Forms.Button();
			this.player2 = new System.Windows.Forms.Button();
			this.player2BoughtLetters = new System.Windows.Forms.Label();
			this.player1BoughtLetters = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.defineButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// wordArea
			// 
			this.wordArea.Location = new System.Drawing.Point(0, 0);
			this.wordArea.Name = "wordArea";
			this.wordArea.Size = new System.Drawing.Size(216, 184);
			// 
			// wordAreaScrollBar
			// 
			this.wordAreaScrollBar.LargeChange = 1;
			this.wordAreaScrollBar.Location = new System.Drawing.Point(224, 0);
			this.wordAreaScrollBar.Maximum = 91;
			this.wordAreaScrollBar.Name = "wordAreaScrollBar";
			this.wordAreaScrollBar.Size = new System.Drawing.Size(16, 184);
			this.wordAreaScrollBar.TabIndex = 22;
			this.wordAreaScrollBar.ValueChanged+=new EventHandler(wordAreaScrollBar_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 200);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.Text = "Finished Words";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 248);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.Text = "Round Score";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 216);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.Text = "Letter Moves";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 264);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.Text = "Total Score";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player1WordsFinished
			// 
			this.player1WordsFinished.Location = new System.Drawing.Point(88, 200);
			this.player1WordsFinished.Name = "player1WordsFinished";
			this.player1WordsFinished.Size = new System.Drawing.Size(32, 16);
			this.player1WordsFinished.Text = "1";
			this.player1WordsFinished.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player1RoundScore
			// 
			this.player1RoundScore.Location = new System.Drawing.Point(88, 248);
			this.player1RoundScore.Name = "player1RoundScore";
			this.player1RoundScore.Size = new System.Drawing.Size(32, 16);
			this.player1RoundScore.Text = "999";
			this.player1RoundScore.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player1LetterMoves
			// 
			this.player1LetterMoves.Location = new System.Drawing.Point(88, 216);
			this.player1LetterMoves.Name = "player1LetterMoves";
			this.player1LetterMoves.Size = new System.Drawing.Size(32, 16);
			this.player1LetterMoves.Text = "1";
			this.player1LetterMoves.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player1TotalScore
			// 
			this.player1TotalScore.Location = new System.Drawing.Point(88, 264);
			this.player1TotalScore.Name = "player1TotalScore";
			this.player1TotalScore.Size = new System.Drawing.Size(32, 16);
			this.player1TotalScore.Text = "9999";
			this.player1TotalScore.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player2TotalScore
			// 
			this.player2TotalScore.Location = new System.Drawing.Point(120, 264);
			this.player2TotalScore.Name = "player2TotalScore";
			this.player2TotalScore.Size = new System.Drawing.Size(32, 16);
			this.player2TotalScore.Text = "9999";
			this.player2TotalScore.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player2LetterMoves
			// 
			this.player2LetterMoves.Location = new System.Drawing.Point(120, 216);
			this.player2LetterMoves.Name = "player2LetterMoves";
			this.player2LetterMoves.Size = new System.Drawing.Size(32, 16);
			this.player2LetterMoves.Text = "1";
			this.player2LetterMoves.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player2RoundScore
			// 
			this.player2RoundScore.Location = new System.Drawing.Point(120, 248);
			this.player2RoundScore.Name = "player2RoundScore";
			this.player2RoundScore.Size = new System.Drawing.Size(32, 16);
			this.player2RoundScore.Text = "999";
			this.player2RoundScore.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player2WordsFinished
			// 
			this.player2WordsFinished.Location = new System.Drawing.Point(120, 200);
			this.player2WordsFinished.Name = "player2WordsFinished";
			this.player2WordsFinished.Size = new System.Drawing.Size(32, 16);
			this.player2WordsFinished.Text = "1";
			this.player2WordsFinished.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// highScoresButton
			// 
			this.highScoresButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.highScoresButton.Location = new System.Drawing.Point(152, 216);
			this.highScoresButton.Name = "highScoresButton";
			this.highScoresButton.Size = new System.Drawing.Size(88, 24);
			this.highScoresButton.TabIndex = 9;
			this.highScoresButton.Text = "High Scores";
			// 
			// newGameButton
			// 
			this.newGameButton.Location = new System.Drawing.Point(152, 248);
			this.newGameButton.Name = "newGameButton";
			this.newGameButton.Size = new System.Drawing.Size(88, 24);
			this.newGameButton.TabIndex = 8;
			this.newGameButton.Text = "New Game";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(176, 224);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(16, 16);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "dummy";
			this.okButton.Visible = false;
			// 
			// round
			// 
			this.round.Location = new System.Drawing.Point(0, 184);
			this.round.Name = "round";
			this.round.Size = new System.Drawing.Size(88, 16);
			this.round.Text = "Round";
			// 
			// player1
			// 
			this.player1.Location = new System.Drawing.Point(88, 184);
			this.player1.Name = "player1";
			this.player1.Size = new System.Drawing.Size(32, 16);
			this.player1.TabIndex = 5;
			this.player1.Text = "1";
			// 
			// player2
			// 
			this.player2.Location = new System.Drawing.Point(120, 184);
			this.player2.Name = "player2";
			this.player2.Size = new System.Drawing.Size(32, 16);
			this.player2.TabIndex = 4;
			this.player2.Text = "2";
			// 
			// player2BoughtLetters
			// 
			this.player2BoughtLetters.Location = new System.Drawing.Point(120, 232);
			this.player2BoughtLetters.Name = "player2BoughtLetters";
			this.player2BoughtLetters.Size = new System.Drawing.Size(32, 16);
			this.player2BoughtLetters.Text = "1";
			this.player2BoughtLetters.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player1BoughtLetters
			// 
			this.player1BoughtLetters.Location = new System.Drawing.Point(88, 232);
			this.player1BoughtLetters.Name = "player1BoughtLetters";
			this.player1BoughtLetters.Size = new System.Drawing.Size(32, 16);
			this.player1BoughtLetters.Text = "1";
			this.player1BoughtLetters.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(0, 232);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 16);
			this.label7.Text = "Bought Letters";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// defineButton
			// 
			this.defineButton.Location = new System.Drawing.Point(152, 184);
			this.defineButton.Name = "defineButton";
			this.defineButton.Size = new System.Drawing.Size(88, 24);
			this.defineButton.TabIndex = 0;
			this.defineButton.Text = "Lookup Def";

			//
			// resultsForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 288);
			this.Controls.Add(this.defineButton);
			this.Controls.Add(this.player2BoughtLetters);
			this.Controls.Add(this.player1BoughtLetters);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.player2);
			this.Controls.Add(this.player1);
			this.Controls.Add(this.round);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.newGameButton);
			this.Controls.Add(this.highScoresButton);
			this.Controls.Add(this.player2TotalScore);
			this.Controls.Add(this.player2LetterMoves);
			this.Controls.Add(this.player2RoundScore);
			this.Controls.Add(this.player2WordsFinished);
			this.Controls.Add(this.player1TotalScore);
			this.Controls.Add(this.player1LetterMoves);
			this.Controls.Add(this.player1RoundScore);
			this.Controls.Add(this.player1WordsFinished);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.wordAreaScrollBar);
			this.Controls.Add(this.wordArea);
			this.Name = "resultsForm";
			this.Text = "Scramble_ResultsForm";
			this.Activated+=new EventHandler(activated);
			this.Resize+=new EventHandler(resized);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Hooked to ValueChanged, so this runs for every change of Value, including changes made
		/// from code as well as user scrolling.
		/// </summary>
		private void wordAreaScrollBar_ValueChanged(object sender, EventArgs e)
		{
			results.wordAreaScrollBarChanged();
		}
		private void wordAreaMouseDown(object sender, MouseEventArgs e)
		{
			results.wordAreaMouseDown(e.X, e.Y);
		}
		private void wordAreaMouseUp(object sender, MouseEventArgs e)
		{
			results.wordAreaMouseUp(e.X, e.Y);
		}
		/// <summary>
		/// Runs each time the form becomes active, not only on first show.
		/// </summary>
		private void activated(object sender, EventArgs e)
		{
			results.activated();
		}
		private void resized(object sender,EventArgs e)
		{
			configureDisplay();
		}
		/// <summary>
		/// Static, so it is shared by every instance; it holds the display width of the last
		/// layout, and -1 means no layout yet.
		/// </summary>
		private static int currentWidth=-1;
		/// <summary>
		/// Picks one of two fixed layouts. In portrait wordArea is 184 high and the stat rows start
		/// at y=184; otherwise it shrinks to 118 and each label row moves up 66, e.g. label1 goes
		/// from y=200 to y=134, while the buttons move by 58 to 66.
		/// </summary>
		private void configureDisplay()
		{
			// only relayout if 'needed'
			if (system.displayWidth()!=currentWidth) {
				// The width is stored before laying out, so later Resize events at the same width
				// skip both the relayout and the results.resized call.
				currentWidth=system.displayWidth();
				
				if (system.isPortrait()) {
					this.SuspendLayout();
			// 
			// resultsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F,96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// wordArea
			// 
			this.wordArea.Size = new System.Drawing.Size(216, 184);

			this.wordAreaScrollBar.Size = new System.Drawing.Size(16, 184);

			this.label1.Location = new System.Drawing.Point(0, 200);

			this.label2.Location = new System.Drawing.Point(0, 248);

			this.label3.Location = new System.Drawing.Point(0, 216);

			this.label4.Location = new System.Drawing.Point(0, 264);

			this.player1WordsFinished.Location = new System.Drawing.Point(88, 200);

			this.player1RoundScore.Location = new System.Drawing.Point(88, 248);

			this.player1LetterMoves.Location = new System.Drawing.Point(88, 216);

			this.player1TotalScore.Location = new System.Drawing.Point(88, 264);

			this.player2TotalScore.Location = new System.Drawing.Point(120, 264);

			this.player2LetterMoves.Location = new System.Drawing.Point(120, 216);

			this.player2RoundScore.Location = new System.Drawing.Point(120, 248);

			this.player2WordsFinished.Location = new System.Drawing.Point(120, 200);

			this.highScoresButton.Location = new System.Drawing.Point(152, 216);

			this.newGameButton.Location = new System.Drawing.Point(152, 248);

			this.okButton.Location = new System.Drawing.Point(176, 224);

			this.round.Location = new System.Drawing.Point(0, 184);

			this.player1.Location = new System.Drawing.Point(88, 184);

			this.player2.Location = new System.Drawing.Point(120, 184);

			this.player2BoughtLetters.Location = new System.Drawing.Point(120, 232);

			this.player1BoughtLetters.Location = new System.Drawing.Point(88, 232);

			this.label7.Location = new System.Drawing.Point(0, 232);

			this.defineButton.Location = new System.Drawing.Point(152, 184);

					this.ResumeLayout();
				} else {

					this.SuspendLayout();
			// 
			// resultsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F,96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// wordArea
			// 
			this.wordArea.Size = new System.Drawing.Size(216, 118);

			this.wordAreaScrollBar.Size = new System.Drawing.Size(16, 118);

			this.label1.Location = new System.Drawing.Point(0, 134);

			this.label2.Location = new System.Drawing.Point(0, 182);

			this.label3.Location = new System.Drawing.Point(0, 150);

			this.label4.Location = new System.Drawing.Point(0, 198);

			this.player1WordsFinished.Location = new System.Drawing.Point(88, 134);

			this.player1RoundScore.Location = new System.Drawing.Point(88, 182);

			this.player1LetterMoves.Location = new System.Drawing.Point(88, 150);

			this.player1TotalScore.Location = new System.Drawing.Point(88, 198);

			this.player2TotalScore.Location = new System.Drawing.Point(120, 198);

			this.player2LetterMoves.Location = new System.Drawing.Point(120, 150);

			this.player2RoundScore.Location = new System.Drawing.Point(120, 182);

			this.player2WordsFinished.Location = new System.Drawing.Point(120, 134);

			this.highScoresButton.Location = new System.Drawing.Point(152, 154);

			this.newGameButton.Location = new System.Drawing.Point(152, 190);

			this.okButton.Location = new System.Drawing.Point(176, 158);

			this.round.Location = new System.Drawing.Point(0, 118);

			this.player1.Location = new System.Drawing.Point(88, 118);

			this.player2.Location = new System.Drawing.Point(120, 118);

			this.player2BoughtLetters.Location = new System.Drawing.Point(120, 166);

			this.player1BoughtLetters.Location = new System.Drawing.Point(88, 166);

			this.label7.Location = new System.Drawing.Point(0, 166);

			this.defineButton.Location = new System.Drawing.Point(152, 118);
					this.ResumeLayout();
				}
				// Reached only after an actual relayout, once wordArea already has its new height.
				results.resized();
			}
		}
	}
	#endregion
}
