/*
 * Lays out a game window of picture boxes and labels, passes window, timer and mouse events on to
 * the static game and common classes, and moves its controls around when the display width
 * changes. InitializeComponent builds the default 240 by 294 layout and wires every event handler.
 * On each resize, configureDisplay uses system.isSquare, isLandscape and isPortrait to pick
 * positions and fonts, then calls game.mainWindowResized. Main does nothing but call
 * common.MainRun. The form's own state is the static currentWidth, which is shared by all
 * instances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro
{
    public class mainWindow : System.Windows.Forms.Form
    {
		/// <summary>
		/// Starts at -1, which differs from any non-negative width, so the first configureDisplay
		/// call always applies a layout. Being static, it is shared by every instance of the form.
		/// </summary>
		private static int currentWidth = -1;
		/// <summary>
		/// Mouse presses and releases on this box go to game.lettersMouseDown and
		/// game.lettersMouseUp, using coordinates relative to the box.
		/// </summary>
		public System.Windows.Forms.PictureBox letters;
        public System.Windows.Forms.PictureBox word;
        public System.Windows.Forms.PictureBox hangman;
        public System.Windows.Forms.PictureBox badLetters;
        public System.Windows.Forms.Label timeLabel;
        public System.Windows.Forms.Label time;
        public System.Windows.Forms.Label score;
        public System.Windows.Forms.Label scoreLabel;
        public System.Windows.Forms.Label wordNumber;
        public System.Windows.Forms.Label wordNumberLabel;
		/// <summary>
		/// Its Interval is set to 1000 ms in InitializeComponent, and each Tick goes to
		/// game.clockTick. Enabled is never set anywhere in this class.
		/// </summary>
		public System.Windows.Forms.Timer gameClock;

		public mainWindow()
		{
            InitializeComponent();
        }

		/// <summary>
		/// Only calls the base Form's Dispose. No fields are released here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		    base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Its positions, sizes and 12-point fonts match the portrait branch of configureDisplay.
		/// SuspendLayout and ResumeLayout(false) group the changes so layout does not run after
		/// each one. The Resize event is wired to mainWindowResized, which runs configureDisplay.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainWindow));
			this.letters = new System.Windows.Forms.PictureBox();
			this.word = new System.Windows.Forms.PictureBox();
			this.hangman = new System.Windows.Forms.PictureBox();
			this.badLetters = new System.Windows.Forms.PictureBox();
			this.timeLabel = new System.Windows.Forms.Label();
			this.time = new System.Windows.Forms.Label();
			this.score = new System.Windows.Forms.Label();
			this.scoreLabel = new System.Windows.Forms.Label();
			this.wordNumber = new System.Windows.Forms.Label();
			this.wordNumberLabel = new System.Windows.Forms.Label();
			this.gameClock = new System.Windows.Forms.Timer();

			this.SuspendLayout();
			this.letters.Location = new System.Drawing.Point(0, 160);
			this.letters.Name = "letters";
			this.letters.Size = new System.Drawing.Size(240, 104);
			this.letters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lettersMouseDown);
			this.letters.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lettersMouseUp);
			this.word.Location = new System.Drawing.Point(0, 128);
			this.word.Name = "word";
			this.word.Size = new System.Drawing.Size(240, 24);
			this.hangman.Location = new System.Drawing.Point(8, 16);
			this.hangman.Name = "hangman";
			this.hangman.Size = new System.Drawing.Size(72, 96);
			this.badLetters.Location = new System.Drawing.Point(96, 88);
			this.badLetters.Name = "badLetters";
			this.badLetters.Size = new System.Drawing.Size(144, 24);
			this.timeLabel.Font = new System.Drawing.Font("Tahoma", (System.Single)(12), System.Drawing.FontStyle.Regular);
			this.timeLabel.Location = new System.Drawing.Point(80, 16);
			this.timeLabel.Name = "timeLabel";
			this.timeLabel.Size = new System.Drawing.Size(72, 20);
			this.timeLabel.Text = "Time:";
			this.timeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.time.Font = new System.Drawing.Font("Tahoma", (System.Single)(12), System.Drawing.FontStyle.Bold);
			this.time.Location = new System.Drawing.Point(160, 16);
			this.time.Name = "time";
			this.time.Size = new System.Drawing.Size(80, 20);
			this.time.Text = "00:00";
			this.time.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.score.Font = new System.Drawing.Font("Tahoma", (System.Single)(12), System.Drawing.FontStyle.Bold);
			this.score.Location = new System.Drawing.Point(160, 40);
			this.score.Name = "score";
			this.score.Size = new System.Drawing.Size(80, 20);
			this.score.Text = "0";
			this.score.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.scoreLabel.Font = new System.Drawing.Font("Tahoma", (System.Single)(12), System.Drawing.FontStyle.Regular);
			this.scoreLabel.Location = new System.Drawing.Point(80, 40);
			this.scoreLabel.Name = "scoreLabel";
			this.scoreLabel.Size = new System.Drawing.Size(72, 20);
			this.scoreLabel.Text = "Score:";
			this.scoreLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.wordNumber.Font = new System.Drawing.Font("Tahoma", (System.Single)(12), System.Drawing.FontStyle.Bold);
			this.wordNumber.Location = new System.Drawing.Point(160, 64);
			this.wordNumber.Name = "wordNumber";
			this.wordNumber.Size = new System.Drawing.Size(80, 20);
			this.wordNumber.Text = "0";
			this.wordNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.wordNumberLabel.Font = new System.Drawing.Font("Tahoma", (System.Single)(12), System.Drawing.FontStyle.Regular);
			this.wordNumberLabel.Location = new System.Drawing.Point(80, 64);
			this.wordNumberLabel.Name = "wordNumberLabel";
			this.wordNumberLabel.Size = new System.Drawing.Size(72, 20);
			this.wordNumberLabel.Text = "Word #:";
			this.wordNumberLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.gameClock.Interval = 1000;
			this.gameClock.Tick += new System.EventHandler(this.gameClock_Tick);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.wordNumber);
			this.Controls.Add(this.wordNumberLabel);
			this.Controls.Add(this.score);
			this.Controls.Add(this.scoreLabel);
			this.Controls.Add(this.time);
			this.Controls.Add(this.timeLabel);
			this.Controls.Add(this.badLetters);
			this.Controls.Add(this.hangman);
			this.Controls.Add(this.word);
			this.Controls.Add(this.letters);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "mainWindow";
			this.Text = "Hangman";
			this.Deactivate += new System.EventHandler(this.mainWindowDeactivated);
			this.Resize += new System.EventHandler(this.mainWindowResized);
			this.Activated += new System.EventHandler(this.mainWindowActivated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.mainWindowClosing);
			this.Load += new System.EventHandler(this.mainWindowLoading);

			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Runs once per Interval, which is about once a second, whenever the timer is running.
		/// </summary>
		private void gameClock_Tick(Object sender, System.EventArgs eArgs)
		{
            game.clockTick();
		}

		/// <summary>
		/// eArgs.Cancel is never set here, so this handler does not stop the window from closing.
		/// </summary>
		private void mainWindowClosing(Object sender, System.ComponentModel.CancelEventArgs eArgs)
		{
		    common.mainWindowClosing();
		}

		private void mainWindowLoading(Object sender, System.EventArgs eArgs)
		{
		    common.mainWindowLoading();
		}

		private void mainWindowActivated(Object sender, System.EventArgs eArgs)
		{
		    common.mainWindowActivated();
		}

		private void mainWindowDeactivated(Object sender, System.EventArgs eArgs)
		{
		    common.mainWindowDeactivated();
		}

		/// <summary>
		/// eArgs.X and eArgs.Y are relative to the letters picture box, not to the form.
		/// </summary>
		private void lettersMouseDown(Object sender, MouseEventArgs eArgs)
		{
			game.lettersMouseDown(eArgs.X, eArgs.Y);
		}

		private void lettersMouseUp(Object sender, MouseEventArgs eArgs)
		{
			game.lettersMouseUp(eArgs.X, eArgs.Y);
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
        {
			// Main contains no start-up logic of its own; all of it is in common.MainRun.
			common.MainRun();
        }

		/// <summary>
		/// Every Resize event comes here. configureDisplay then decides whether anything actually
		/// needs to change.
		/// </summary>
		private void mainWindowResized(Object sender, System.EventArgs eArgs)
		{
			configureDisplay();
		}
        private void configureDisplay()
        {
            // Only the width is compared. For example, a change from 240x294 to 240x320 keeps the
            // same width, so the controls are not moved and game.mainWindowResized is not called.
            if (system.displayWidth() != currentWidth)
            {
                // The width is stored before the branches run. It is stored even if none of the
                // three shape checks is true and no control moves.
                currentWidth = system.displayWidth();

                // The three shape checks are separate ifs, not else-ifs. If more than one is true,
                // the later branch overwrites the earlier one. If none is true, the controls keep
                // their old layout.
                if (system.isSquare())
                {
                    /**
                    * Aspect Ratio 1.0
                    */
                    this.SuspendLayout();
                    // In the square layout, text drops to 10 point and stats rows move 14 pixels
                    // apart starting at y 0. The hangman box shrinks to 72x69, and the word and
                    // letters boxes rise to y 70 and y 96.
                    this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                    letters.Location = new System.Drawing.Point(0, 96);
                    word.Location = new System.Drawing.Point(0, 70);
                    hangman.Location = new System.Drawing.Point(8, 0);
                    hangman.Size = new System.Drawing.Size(72, 69);
                    badLetters.Location = new System.Drawing.Point(96, 45);
                    timeLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                    timeLabel.Location = new System.Drawing.Point(80, 0);
                    timeLabel.Size = new System.Drawing.Size(72, 14);
                    time.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                    time.Location = new System.Drawing.Point(160, 0);
                    time.Size = new System.Drawing.Size(80, 14);
                    score.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                    score.Location = new System.Drawing.Point(160, 14);
                    score.Size = new System.Drawing.Size(80, 14);
                    scoreLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                    scoreLabel.Location = new System.Drawing.Point(80, 14);
                    scoreLabel.Size = new System.Drawing.Size(72, 14);
                    wordNumber.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                    wordNumber.Location = new System.Drawing.Point(160, 28);
                    wordNumber.Size = new System.Drawing.Size(80, 14);
                    wordNumberLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                    wordNumberLabel.Location = new System.Drawing.Point(80, 28);
                    wordNumberLabel.Size = new System.Drawing.Size(72, 14);
                    this.ResumeLayout();
                }
                if (system.isLandscape())
                {
                    /**
                    * Aspect Ratio 3.2
                    */
                    this.SuspendLayout();
                    // The landscape layout has the same rows and heights as the square one, but
                    // the word and letters boxes move 80 pixels right. This leaves the hangman at
                    // x 0 as a taller 80x110 column on the left. The stats shift to x 160 and x
                    // 240, and wordNumber widens to 160.
                    this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                    letters.Location = new System.Drawing.Point(80, 96);
                    word.Location = new System.Drawing.Point(80, 70);
                    hangman.Location = new System.Drawing.Point(0, 50);
                    hangman.Size = new System.Drawing.Size(80, 110);
                    badLetters.Location = new System.Drawing.Point(176, 45);
                    timeLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                    timeLabel.Location = new System.Drawing.Point(160, 0);
                    timeLabel.Size = new System.Drawing.Size(72, 14);
                    time.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                    time.Location = new System.Drawing.Point(240, 0);
                    time.Size = new System.Drawing.Size(80, 14);
                    score.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                    score.Location = new System.Drawing.Point(240, 14);
                    score.Size = new System.Drawing.Size(80, 14);
                    scoreLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                    scoreLabel.Location = new System.Drawing.Point(160, 14);
                    scoreLabel.Size = new System.Drawing.Size(72, 14);
                    wordNumber.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                    wordNumber.Location = new System.Drawing.Point(240, 28);
                    wordNumber.Size = new System.Drawing.Size(160, 14);
                    wordNumberLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                    wordNumberLabel.Location = new System.Drawing.Point(160, 28);
                    wordNumberLabel.Size = new System.Drawing.Size(72, 14);
                    this.ResumeLayout();
                }
                if (system.isPortrait())
                {
                    /**
                    * Aspect Ratio 0.75
                    */
                    this.SuspendLayout();
                    // Uses the same values as InitializeComponent. Returning to portrait therefore
                    // restores the starting layout and the 12-point fonts.
                    this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                    letters.Location = new System.Drawing.Point(0, 160);
                    word.Location = new System.Drawing.Point(0, 128);
                    hangman.Location = new System.Drawing.Point(8, 16);
                    hangman.Size = new System.Drawing.Size(72, 96);
                    badLetters.Location = new System.Drawing.Point(96, 88);
                    timeLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                    timeLabel.Location = new System.Drawing.Point(80, 16);
                    timeLabel.Size = new System.Drawing.Size(72, 20);
                    time.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
                    time.Location = new System.Drawing.Point(160, 16);
                    time.Size = new System.Drawing.Size(80, 20);
                    score.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
                    score.Location = new System.Drawing.Point(160, 40);
                    score.Size = new System.Drawing.Size(80, 20);
                    scoreLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                    scoreLabel.Location = new System.Drawing.Point(80, 40);
                    scoreLabel.Size = new System.Drawing.Size(72, 20);
                    wordNumber.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
                    wordNumber.Location = new System.Drawing.Point(160, 64);
                    wordNumber.Size = new System.Drawing.Size(80, 20);
                    wordNumberLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                    wordNumberLabel.Location = new System.Drawing.Point(80, 64);
                    wordNumberLabel.Size = new System.Drawing.Size(72, 20);
                    this.ResumeLayout();
                }
                // Called after the controls have been placed, so any positions or sizes it reads
                // are the new ones. It only runs when the width has changed.
                game.mainWindowResized();
            }
        }
    } //end of class DalbeTro.mainWindow
}
