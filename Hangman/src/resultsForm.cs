/*
 * Lays out the controls of the game results window and hands every user event to the static
 * results class. On each resize it compares the display width with the last width laid out. Only
 * when the width changes does it apply one of two hard-coded layouts, portrait or any other shape,
 * and then call results.resized. The two static fields are shared across instances: one guards the
 * closing handler, and the other holds the width last laid out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace DalbeTro
{
    /// <summary>
    /// Results form; as with mainWindow, it only lays out controls and forwards events to results.
    /// </summary>
    public class resultsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set while results.okClick runs, so the Close it makes does not run it again.
		/// </summary>
		private static bool closing = false;
		/// <summary>
		/// Static, shared by all instances; reset to -1 in the constructor so each new form lays
		/// itself out on its first resize.
		/// </summary>
		private static int currentWidth = -1;
        public System.Windows.Forms.Label score;
        public System.Windows.Forms.Label letterScore;
        public System.Windows.Forms.Button newGameButton;
        public System.Windows.Forms.VScrollBar boardScrollBar;
        public System.Windows.Forms.Button highScoresButton;
        public System.Windows.Forms.Button okButton;
        public System.Windows.Forms.ComboBox playerCombo;
        public System.Windows.Forms.Label wordScore;
        public System.Windows.Forms.Label boardScore;
        public System.Windows.Forms.Panel gameBoard;
        public System.Windows.Forms.Button defineButton;
        public System.Windows.Forms.Button replayButton;

		public resultsForm()
		{
			// Resetting here means the next configureDisplay call finds a width different from -1
			// and applies a layout, even though an earlier form already recorded the same width.
			currentWidth = -1;
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
		    base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The positions set here are the same as the portrait branch of configureDisplay, so a
		/// form shown before any resize starts in the portrait layout. boardScore is hidden and
		/// sits at the same point as defineButton. The Resize handler is attached only at the end,
		/// so setting ClientSize above does not run configureDisplay.
		/// </summary>
		private void InitializeComponent()
		{
			this.score = new System.Windows.Forms.Label();
			this.letterScore = new System.Windows.Forms.Label();
			this.newGameButton = new System.Windows.Forms.Button();
			this.replayButton = new System.Windows.Forms.Button();
			this.boardScrollBar = new System.Windows.Forms.VScrollBar();
			this.highScoresButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.playerCombo = new System.Windows.Forms.ComboBox();
			this.wordScore = new System.Windows.Forms.Label();
			this.boardScore = new System.Windows.Forms.Label();
			this.gameBoard = new System.Windows.Forms.Panel();
			this.defineButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.score.Font = new System.Drawing.Font("Tahoma", (System.Single)(9.75), System.Drawing.FontStyle.Bold);
			this.score.Location = new System.Drawing.Point(8, 4);
			this.score.Name = "score";
			this.score.Size = new System.Drawing.Size(128, 16);
			this.score.Text = "Score";
			this.wordScore.Font = new System.Drawing.Font("Tahoma", (System.Single)(9.75), System.Drawing.FontStyle.Bold);
			this.wordScore.Location = new System.Drawing.Point(20, 222);
			this.wordScore.Name = "wordScore";
			this.wordScore.Size = new System.Drawing.Size(240, 16);
			this.wordScore.Text = "Word Score";
			this.boardScore.Font = new System.Drawing.Font("Tahoma", (System.Single)(7.5), System.Drawing.FontStyle.Regular);
			this.boardScore.Location = new System.Drawing.Point(128, 254);
			this.boardScore.Name = "boardScore";
			this.boardScore.Size = new System.Drawing.Size(104, 22);
			this.boardScore.Visible = false;
			this.letterScore.Font = new System.Drawing.Font("Tahoma", (System.Single)(9.75), System.Drawing.FontStyle.Bold);
			this.letterScore.Location = new System.Drawing.Point(20, 238);
			this.letterScore.Name = "letterScore";
			this.letterScore.Size = new System.Drawing.Size(240, 16);
			this.letterScore.Text = "Letter Score";
			this.newGameButton.Location = new System.Drawing.Point(8, 276);
			this.newGameButton.Name = "newGameButton";
			this.newGameButton.Size = new System.Drawing.Size(112, 16);
			this.newGameButton.TabIndex = 7;
			this.newGameButton.Text = "New Game";
			this.newGameButton.Click += new System.EventHandler(this.newGameButton_Click);
			this.replayButton.Location = new System.Drawing.Point(128, 276);
			this.replayButton.Name = "replayButton";
			this.replayButton.Size = new System.Drawing.Size(104, 16);
			this.replayButton.TabIndex = 6;
			this.replayButton.Text = "Replay";
			this.replayButton.Click += new System.EventHandler(this.replayButton_Click);
			this.boardScrollBar.LargeChange = 1;
			this.boardScrollBar.Location = new System.Drawing.Point(216, 22);
			this.boardScrollBar.Maximum = 91;
			this.boardScrollBar.Name = "boardScrollBar";
			this.boardScrollBar.Size = new System.Drawing.Size(16, 176);
			this.boardScrollBar.TabIndex = 5;
			this.boardScrollBar.ValueChanged += new System.EventHandler(this.boardScrollBar_ValueChanged);
			this.highScoresButton.Location = new System.Drawing.Point(8, 254);
			this.highScoresButton.Name = "highScoresButton";
			this.highScoresButton.Size = new System.Drawing.Size(112, 16);
			this.highScoresButton.TabIndex = 4;
			this.highScoresButton.Text = "High Score";
			this.highScoresButton.Click += new System.EventHandler(this.highScoresButton_Click);
			this.okButton.Location = new System.Drawing.Point(216, 264);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(24, 24);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "dummy button";
			this.okButton.Visible = false;
			this.playerCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.playerCombo.Location = new System.Drawing.Point(136, 0);
			this.playerCombo.Name = "playerCombo";
			this.playerCombo.Size = new System.Drawing.Size(96, 22);
			this.playerCombo.TabIndex = 2;
			this.playerCombo.SelectedIndexChanged += new System.EventHandler(this.playerCombo_SelectedIndexChanged);
			this.gameBoard.Location = new System.Drawing.Point(16, 22);
			this.gameBoard.Name = "gameBoard";
			this.gameBoard.Size = new System.Drawing.Size(200, 200);
			this.defineButton.Location = new System.Drawing.Point(128, 254);
			this.defineButton.Name = "defineButton";
			this.defineButton.Size = new System.Drawing.Size(104, 16);
			this.defineButton.TabIndex = 0;
			this.defineButton.Text = "Lookup Def";
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 304);
			this.Controls.Add(this.defineButton);
			this.Controls.Add(this.gameBoard);
			this.Controls.Add(this.playerCombo);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.highScoresButton);
			this.Controls.Add(this.boardScrollBar);
			this.Controls.Add(this.replayButton);
			this.Controls.Add(this.newGameButton);
			this.Controls.Add(this.letterScore);
			this.Controls.Add(this.wordScore);
			this.Controls.Add(this.boardScore);
			this.Controls.Add(this.score);
			this.Name = "resultsForm";
			this.Text = common.gameName + " Results";
			this.Activated += new System.EventHandler(this.activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.resultsFormClosing);
			this.Resize += new System.EventHandler(this.resized);

			this.ResumeLayout(false);
		}
		#endregion

		private void newGameButton_Click(Object sender, System.EventArgs eArgs)
		{
		    // Passing sender lets results know which control raised the click. This form keeps no
		    // game state of its own.
		    results.newGameClick(sender);
		}

		private void replayButton_Click(Object sender, System.EventArgs eArgs)
		{
		    results.replayClick(sender);
		}

		private void resultsFormClosing(Object sender, System.ComponentModel.CancelEventArgs eArgs)
		{
			// Guard so results.okClick runs at most once even if closing is raised again while it
			// works; the next close runs it again.
			if (!closing)
			{
    		    // Closing the form is the only path here to results.okClick, because okButton is
    		    // hidden and has no Click handler. If okClick throws, the reset below is never
    		    // reached, and every later close skips okClick.
    		    closing = true;
	            results.okClick(sender);
	            closing = false;
			}
		}

		private void boardScrollBar_ValueChanged(Object sender, System.EventArgs eArgs)
		{
		    // With Maximum 91 and LargeChange 1, the bar's Value runs from 0 to 91. results reads
		    // the new position itself, since no value is passed.
		    results.boardScrollBarChanged();
		}

		private void highScoresButton_Click(Object sender, System.EventArgs eArgs)
		{
			results.highScoresClick(sender);
		}

		private void playerCombo_SelectedIndexChanged(Object sender, System.EventArgs eArgs)
		{
			results.playerComboChanged();
		}

		private void activated(Object sender, System.EventArgs eArgs)
		{
			// Called each time the form gains focus, not only the first time.
			results.activated();
		}

		private void resized(Object sender, System.EventArgs eArgs)
		{
			configureDisplay();
		}
		/// <summary>
		/// Same width-change check as mainWindow; only two layouts here, portrait and everything
		/// else.
		/// </summary>
		private void configureDisplay()
		{
            // The width is checked, not the orientation. A resize that leaves the width unchanged,
            // such as 240 before and after, applies no layout and skips results.resized.
            if (system.displayWidth() != currentWidth)
            {
                currentWidth = system.displayWidth();
            	// Anything not portrait, square included, takes the 1.33 layout below.
            	if (system.isPortrait())
				{
		            /**
		            * Aspect Ratio 0.75
		            */
                	{
                    	// Suspending layout batches the moves below. ResumeLayout(false) does not
                    	// force an immediate layout pass. okButton and playerCombo keep the sizes
                    	// set in InitializeComponent.
                    	this.SuspendLayout();
                    	this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
                    	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
						wordScore.Location = new System.Drawing.Point(20, 222);
						wordScore.Size = new System.Drawing.Size(240, 16);
						letterScore.Location = new System.Drawing.Point(20, 238);
						letterScore.Size = new System.Drawing.Size(240, 16);
						newGameButton.Location = new System.Drawing.Point(8, 276);
						newGameButton.Size = new System.Drawing.Size(112, 16);
						replayButton.Location = new System.Drawing.Point(128, 276);
						replayButton.Size = new System.Drawing.Size(104, 16);
						boardScrollBar.Location = new System.Drawing.Point(216, 22);
						boardScrollBar.Size = new System.Drawing.Size(16, 176);
						highScoresButton.Location = new System.Drawing.Point(8, 254);
						highScoresButton.Size = new System.Drawing.Size(112, 16);
						okButton.Location = new System.Drawing.Point(216, 264);
		                playerCombo.Location = new System.Drawing.Point(136, 0);
                    	gameBoard.Location = new System.Drawing.Point(16, 22);
						gameBoard.Size = new System.Drawing.Size(200, 200);
						defineButton.Location = new System.Drawing.Point(128, 254);
		                defineButton.Size = new System.Drawing.Size(104, 16);
                    	this.ResumeLayout(false);
                	}
	    		}
	    		else
	    		{
		            /**
		            * Aspect Ratio 1.33
		            */
                	{
                    	this.SuspendLayout();
                    	this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
                    	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		                // Non-portrait layout stacks the scores under a shorter 220x140 board on
		                // the left and puts the buttons in a column from x 161.
		                wordScore.Location = new System.Drawing.Point(0, 166);
		                // Each score row is 16 pixels tall, so rows start at 166 and 182.
		                // defineButton and replayButton sit in the right column on those same
		                // rows.
		                wordScore.Size = new System.Drawing.Size(160, 16);
		                letterScore.Location = new System.Drawing.Point(0, 182);
		                letterScore.Size = new System.Drawing.Size(160, 16);
		                // The right column runs 161 + 79 = 240 wide, the full width of the initial
		                // client area. New Game takes the 198 row, level with High Score on the
		                // left.
		                newGameButton.Location = new System.Drawing.Point(161, 198);
		                newGameButton.Size = new System.Drawing.Size(79, 16);
		                replayButton.Location = new System.Drawing.Point(161, 182);
		                replayButton.Size = new System.Drawing.Size(79, 16);
		                // Scroll bar height 141 matches the board's 140 height plus its one-pixel
		                // lower offset (y 23 vs 22).
		                boardScrollBar.Location = new System.Drawing.Point(223, 22);
		                boardScrollBar.Size = new System.Drawing.Size(16, 141);
		                highScoresButton.Location = new System.Drawing.Point(0, 198);
						highScoresButton.Size = new System.Drawing.Size(136, 16);
		                okButton.Location = new System.Drawing.Point(216, 186);
		                // Moved 7 pixels right of its portrait position, matching the scroll bar's
		                // shift from 216 to 223.
		                playerCombo.Location = new System.Drawing.Point(143, 0);
		                gameBoard.Location = new System.Drawing.Point(0, 23);
						gameBoard.Size = new System.Drawing.Size(220, 140);
						defineButton.Location = new System.Drawing.Point(161, 166);
		                defineButton.Size = new System.Drawing.Size(79, 16);
						this.ResumeLayout(false);
					}
				}

	            // Called after the new positions are set so results can redraw the board in its
	            // new size.
	            results.resized();
	        }
		}
	} //end of class DalbeTro.resultsForm
}
