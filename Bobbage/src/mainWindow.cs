/*
 * A Windows Forms window for Bobbage holds the time and score labels, the board picture box, a
 * hidden 24-pixel animation box, a clock and four buttons. Closing, loading, activation and
 * deactivation go to common. Clock ticks and mouse positions on the board go to game. On resize
 * the four buttons are first centred in equal quarters of the client width. The game then lays out
 * the board again, but only once common.loading is clear. Main hands all start-up to
 * common.MainRun.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro
{
	/// <summary>
	/// Bobbage's main window: the time and score, the game board with the dice tray, and the
	/// New board, Redraw, Check and Done buttons in a row below it.
	/// </summary>
	public class mainWindow : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

		public System.Windows.Forms.Label timeLeft;
		public System.Windows.Forms.Label score;
		public System.Windows.Forms.PictureBox gameBoard;
		public System.Windows.Forms.PictureBox animation;
		/// <summary>
		/// The clock starts disabled with a 1000 ms interval, so each tick that reaches
		/// game.clockTick marks one second.
		/// </summary>
		public System.Windows.Forms.Timer gameClock;
		public System.Windows.Forms.Button newBoardButton;
		public System.Windows.Forms.Button redrawButton;
		public System.Windows.Forms.Button checkButton;
		public System.Windows.Forms.Button doneButton;

		public mainWindow()
		{
			InitializeComponent();
		}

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
			this.timeLeft = new System.Windows.Forms.Label();
			this.score = new System.Windows.Forms.Label();
			this.gameBoard = new System.Windows.Forms.PictureBox();
			this.animation = new System.Windows.Forms.PictureBox();
			this.gameClock = new System.Windows.Forms.Timer();
			this.newBoardButton = new System.Windows.Forms.Button();
			this.redrawButton = new System.Windows.Forms.Button();
			this.checkButton = new System.Windows.Forms.Button();
			this.doneButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// timeLeft
			// 
			this.timeLeft.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.timeLeft.Location = new System.Drawing.Point(0, 0);
			this.timeLeft.Name = "timeLeft";
			this.timeLeft.Size = new System.Drawing.Size(100, 18);
			this.timeLeft.Text = "0:00";
			this.timeLeft.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// score
			// 
			this.score.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.score.Location = new System.Drawing.Point(104, 0);
			this.score.Name = "score";
			this.score.Size = new System.Drawing.Size(128, 18);
			this.score.Text = "0";
			this.score.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// gameBoard
			// 
			this.gameBoard.Location = new System.Drawing.Point(4, 20);
			this.gameBoard.Name = "gameBoard";
			this.gameBoard.Size = new System.Drawing.Size(226, 226);
			this.gameBoard.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gameBoardMouseDown);
			this.gameBoard.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gameBoardMouseMove);
			this.gameBoard.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gameBoardMouseUp);
			// 
			// animation
			// 
			this.animation.Location = new System.Drawing.Point(0, 20);
			this.animation.Name = "animation";
			this.animation.Size = new System.Drawing.Size(24, 24);
			this.animation.Visible = false;
			// 
			// gameClock
			// 
			this.gameClock.Enabled = false;
			this.gameClock.Interval = 1000;
			this.gameClock.Tick += new System.EventHandler(this.gameClockTick);
			// 
			// newBoardButton
			// 
			this.newBoardButton.Location = new System.Drawing.Point(24, 248);
			this.newBoardButton.Name = "newBoardButton";
			this.newBoardButton.Size = new System.Drawing.Size(24, 24);
			// 
			// redrawButton
			// 
			this.redrawButton.Location = new System.Drawing.Point(80, 248);
			this.redrawButton.Name = "redrawButton";
			this.redrawButton.Size = new System.Drawing.Size(24, 24);
			// 
			// checkButton
			// 
			this.checkButton.Location = new System.Drawing.Point(136, 248);
			this.checkButton.Name = "checkButton";
			this.checkButton.Size = new System.Drawing.Size(24, 24);
			// 
			// doneButton
			// 
			this.doneButton.Location = new System.Drawing.Point(192, 248);
			this.doneButton.Name = "doneButton";
			this.doneButton.Size = new System.Drawing.Size(24, 24);
			// 
			// mainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.animation);
			this.Controls.Add(this.gameBoard);
			this.Controls.Add(this.timeLeft);
			this.Controls.Add(this.score);
			this.Controls.Add(this.newBoardButton);
			this.Controls.Add(this.redrawButton);
			this.Controls.Add(this.checkButton);
			this.Controls.Add(this.doneButton);
			this.Name = "mainWindow";
			this.Text = "DalbeTro Bobbage";
			this.Deactivate += new System.EventHandler(this.mainWindowDeactivated);
			this.Resize += new System.EventHandler(this.mainWindowResized);
			this.Activated += new System.EventHandler(this.mainWindowActivated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.mainWindowClosing);
			this.Load += new System.EventHandler(this.mainWindowLoading);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

		private void mainWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			common.mainWindowClosing();
		}

		private void mainWindowLoading(object sender, System.EventArgs e)
		{
			common.mainWindowLoading();
		}

		private void mainWindowActivated(object sender, System.EventArgs e)
		{
			common.mainWindowActivated();
		}

		private void mainWindowDeactivated(object sender, System.EventArgs e)
		{
			common.mainWindowDeactivated();
		}

		/// <summary>
		/// Centres the button row under the window, then lets the game lay the board out again;
		/// the game's board exists (setBoardSize divides by its size) only once the window has
		/// loaded.
		/// </summary>
		private void mainWindowResized(object sender, System.EventArgs e)
		{
			// Worked example: a client width of 240 gives a spacing of 60, so 24-pixel buttons
			// land at 18, 78, 138 and 198, each centred in its quarter.
			int spacing = ClientSize.Width / 4;
			newBoardButton.Left = (spacing - newBoardButton.Width) / 2;
			redrawButton.Left = spacing + (spacing - redrawButton.Width) / 2;
			checkButton.Left = 2 * spacing + (spacing - checkButton.Width) / 2;
			doneButton.Left = 3 * spacing + (spacing - doneButton.Width) / 2;
			if (!common.loading)
				game.mainWindowResized();
		}

		private void gameClockTick(object sender, System.EventArgs e)
		{
			game.clockTick();
		}

		private void gameBoardMouseDown(object sender, MouseEventArgs e)
		{
			// e.X and e.Y are pixels relative to the board picture box, not to the window.
			game.gameBoardMouseDown(e.X, e.Y);
		}

		private void gameBoardMouseMove(object sender, MouseEventArgs e)
		{
			// Move events arrive whether or not a button is held, so game receives every pointer
			// position over the board.
			game.gameBoardMouseMove(e.X, e.Y);
		}

		private void gameBoardMouseUp(object sender, MouseEventArgs e)
		{
			game.gameBoardMouseUp(e.X, e.Y);
		}

		private static void Main()
		{
			// The only entry point; window creation and the message loop are left to
			// common.MainRun.
			common.MainRun();
		}
	}
}
