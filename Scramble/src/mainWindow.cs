/*
 * Main form of the game: Main hands startup to common.MainRun, and the form's load, activate,
 * deactivate and closing events go to common. Mouse down, move and up on the word area go to game
 * as X and Y coordinates. On each resize, configureDisplay compares the display width with the
 * last one it saw and repositions the controls for a square, landscape or portrait display, then
 * notifies game. The static currentWidth is the only state this class keeps between calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;


namespace DalbeTro
{
	public class mainWindow : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

        public System.Windows.Forms.Label timeLeft;
        public System.Windows.Forms.Label scoreLabel;
        public System.Windows.Forms.Label score;
        public System.Windows.Forms.Button buyLetterButton;
        public System.Windows.Forms.Button newRoundButton;
        public System.Windows.Forms.PictureBox wordArea;

		public mainWindow()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Method Dispose can be used to handle <see cref="Dispose()"/>
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainWindow));
			this.timeLeft = new System.Windows.Forms.Label();
			this.scoreLabel = new System.Windows.Forms.Label();
			this.score = new System.Windows.Forms.Label();
			this.wordArea = new System.Windows.Forms.PictureBox();
			this.buyLetterButton = new System.Windows.Forms.Button();
			this.newRoundButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// timeLeft
			// 
			this.timeLeft.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.timeLeft.Location = new System.Drawing.Point(0, 0);
			this.timeLeft.Name = "timeLeft";
			this.timeLeft.Size = new System.Drawing.Size(80, 16);
			this.timeLeft.Text = "00:00";
			this.timeLeft.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// scoreLabel
			// 
			this.scoreLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.scoreLabel.Location = new System.Drawing.Point(88, 0);
			this.scoreLabel.Name = "scoreLabel";
			this.scoreLabel.Size = new System.Drawing.Size(104, 16);
			this.scoreLabel.Text = "Score:";
			this.scoreLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// score
			// 
			this.score.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.score.Location = new System.Drawing.Point(192, 0);
			this.score.Name = "score";
			this.score.Size = new System.Drawing.Size(48, 16);
			this.score.Text = "0000";
			// 
			// wordArea
			// 
			this.wordArea.Location = new System.Drawing.Point(5, 24);
			this.wordArea.Name = "wordArea";
			this.wordArea.Size = new System.Drawing.Size(230, 224);
			this.wordArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wordAreaMouseDown);
			this.wordArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.wordAreaMouseMove);
			this.wordArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.wordAreaMouseUp);
			// 
			// buyLetterButton
			// 
			this.buyLetterButton.Location = new System.Drawing.Point(128, 248);
			this.buyLetterButton.Name = "buyLetterButton";
			this.buyLetterButton.Size = new System.Drawing.Size(104, 19);
			this.buyLetterButton.TabIndex = 1;
			this.buyLetterButton.Text = "Buy Letter";
			// 
			// newRoundButton
			// 
			this.newRoundButton.Location = new System.Drawing.Point(8, 248);
			this.newRoundButton.Name = "newRoundButton";
			this.newRoundButton.Size = new System.Drawing.Size(104, 19);
			this.newRoundButton.TabIndex = 0;
			this.newRoundButton.Text = "New Round";
			// 
			// mainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.newRoundButton);
			this.Controls.Add(this.buyLetterButton);
			this.Controls.Add(this.wordArea);
			this.Controls.Add(this.score);
			this.Controls.Add(this.scoreLabel);
			this.Controls.Add(this.timeLeft);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "mainWindow";
			this.Text = "DalbeTro Scramble";
			this.Deactivate += new System.EventHandler(this.mainWindowDeactivated);
			this.Resize += new System.EventHandler(this.mainWindowsResized);
			this.Activated += new System.EventHandler(this.mainWindowActivated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.mainWindowClosing);
			this.Load += new System.EventHandler(this.mainWindowLoading);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

        /// <summary>
        /// Last display width that configureDisplay laid out for, where -1 means none yet, so the
        /// first call lays out unless displayWidth returns -1.
        /// </summary>
        private static int currentWidth = -1;

        private void mainWindowClosing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            common.mainWindowClosing();
        }

        private void mainWindowLoading( object sender, System.EventArgs e )
        {
            common.mainWindowLoading();
        }

        private void mainWindowActivated( object sender, System.EventArgs e )
        {
            common.mainWindowActivated();
        }

        private void mainWindowDeactivated( object sender, System.EventArgs e )
        {
            common.mainWindowDeactivated();
        }


        /// <summary>
        /// The coordinates come from the word area's own mouse event, so they are relative to that
        /// picture box's top-left corner, not the form's, and the button state is dropped.
        /// </summary>
        private void wordAreaMouseDown( object sender      ,
                                        MouseEventArgs e
                                      )
        {
            game.wordAreaMouseDown( e.X,
                                    e.Y
                                  );
        }


        private void wordAreaMouseMove( object sender,
                                        MouseEventArgs e
                                      )
        {
            game.wordAreaMouseMove( e.X,
                                    e.Y
                                  );
        }


        private void wordAreaMouseUp( object sender,
                                      MouseEventArgs e
                                    )
        {
            game.wordAreaMouseUp( e.X,
                                  e.Y
                                );
        }


        /// <summary>
        /// Does no setup of its own and leaves all startup to common.MainRun.
        /// </summary>
        private static void Main()
        {
            common.MainRun();
        }


        private void mainWindowsResized( object sender, System.EventArgs e )
        {
            configureDisplay();
        }


        /// <summary>
        /// A resize that keeps the same width, such as a height-only change, does nothing here, and
        /// game.mainWindowResized is not called either.
        /// </summary>
        private void configureDisplay()
        {
            if ( system.displayWidth() != currentWidth )
            {
                currentWidth = system.displayWidth();

                // The three checks are separate ifs, not else-if, so if more than one is true the
                // later block's positions win. If none is true, the controls keep their positions
                // while game is still notified.
                if ( system.isSquare() )
                {
                    // This block moves only the word area and the two buttons; the time, score
                    // label and score keep their last positions, so after landscape they stay at x
                    // 40, 128 and 232.
                    SuspendLayout();

                    this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

                    wordArea.Location = new System.Drawing.Point( 5, 16 );
                    wordArea.Size = new System.Drawing.Size( 230, 154 );

                    buyLetterButton.Location = new System.Drawing.Point( 131, 170 );
                    buyLetterButton.Size = new System.Drawing.Size( 104, 14 );

                    newRoundButton.Location = new System.Drawing.Point( 8, 170 );
                    newRoundButton.Size = new System.Drawing.Size( 104, 14 );

                    ResumeLayout();
                }

                if ( system.isLandscape() )
                {
                    SuspendLayout();

                    this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

                    wordArea.Location = new System.Drawing.Point( 5, 16 );
                    // Landscape widens the word area from 230 to 310 and shifts the buttons right
                    // so they stay under it: newRound spans 48 to 152 and buyLetter 171 to 275.
                    wordArea.Size = new System.Drawing.Size( 310, 154 );

                    buyLetterButton.Location = new System.Drawing.Point( 171, 170 );
                    buyLetterButton.Size = new System.Drawing.Size( 104, 14 );

                    newRoundButton.Location = new System.Drawing.Point( 48, 170 );
                    newRoundButton.Size = new System.Drawing.Size( 104, 14 );

                    timeLeft.Location = new System.Drawing.Point( 40, 0 );

                    scoreLabel.Location = new System.Drawing.Point( 128, 0 );

                    score.Location = new System.Drawing.Point( 232, 0 );

                    ResumeLayout();
                }

                if ( system.isPortrait() )
                {
                    // These values equal those set in InitializeComponent, so returning to
                    // portrait restores the designer layout.
                    SuspendLayout();

                    this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

                    wordArea.Location = new System.Drawing.Point( 5, 24 );
                    wordArea.Size = new System.Drawing.Size( 230, 224 );

                    buyLetterButton.Location = new System.Drawing.Point( 128, 248 );
                    buyLetterButton.Size = new System.Drawing.Size( 104, 19 );

                    newRoundButton.Location = new System.Drawing.Point( 8, 248 );
                    newRoundButton.Size = new System.Drawing.Size( 104, 19 );

                    timeLeft.Location = new System.Drawing.Point( 0, 0 );

                    scoreLabel.Location = new System.Drawing.Point( 88, 0 );

                    score.Location = new System.Drawing.Point( 192, 0 );

                    ResumeLayout();
                }

                // Runs after all the moves above and only when the width changed, so game sees the
                // new word area size.
                game.mainWindowResized();
            }
        }
    }
}
