/*
 * Lays out a fixed high-score screen and exposes most of its labels as public fields to be filled
 * in from outside. The screen has five date and score rows, best, average and worst rows, a scroll
 * bar and a clear button. Each event handler forwards to a static method on highScores, passing at
 * most the sender. The static closing flag lets the Closing event call okClick only once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro
{
	public class highScoresForm : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label date1;
        public System.Windows.Forms.Label score1;
        public System.Windows.Forms.Label score2;
        public System.Windows.Forms.Label date2;
        public System.Windows.Forms.Label score3;
        public System.Windows.Forms.Label date3;
        public System.Windows.Forms.Label score4;
        public System.Windows.Forms.Label date4;
        public System.Windows.Forms.Label score5;
        public System.Windows.Forms.Label date5;
        public System.Windows.Forms.Label bestScore;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label averageScore;
        private System.Windows.Forms.Label bestLabel;
        public System.Windows.Forms.Label worstScore;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.VScrollBar scrollBar;
        public System.Windows.Forms.Label title;
        public System.Windows.Forms.Button okButton;
        public System.Windows.Forms.Button clearHighScoresButton;
        /// <summary>
        /// Static, so every instance of the form shares it. Only highScoresFormClosing sets it and
        /// nothing in this class clears it, so after the first Closing event every later one skips
        /// okClick.
        /// </summary>
        private static bool closing;

		public highScoresForm()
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
			this.label1 = new System.Windows.Forms.Label();
			this.title = new System.Windows.Forms.Label();
			this.date1 = new System.Windows.Forms.Label();
			this.score1 = new System.Windows.Forms.Label();
			this.score2 = new System.Windows.Forms.Label();
			this.date2 = new System.Windows.Forms.Label();
			this.score3 = new System.Windows.Forms.Label();
			this.date3 = new System.Windows.Forms.Label();
			this.score4 = new System.Windows.Forms.Label();
			this.date4 = new System.Windows.Forms.Label();
			this.score5 = new System.Windows.Forms.Label();
			this.date5 = new System.Windows.Forms.Label();
			this.bestScore = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.averageScore = new System.Windows.Forms.Label();
			this.bestLabel = new System.Windows.Forms.Label();
			this.worstScore = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.clearHighScoresButton = new System.Windows.Forms.Button();
			this.scrollBar = new System.Windows.Forms.VScrollBar();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 24);
			this.label1.Text = "High Scores";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// title
			// 
			this.title.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.title.Location = new System.Drawing.Point(8, 24);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(200, 24);
			this.title.Text = "Title";
			this.title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// date1
			// 
			this.date1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.date1.Location = new System.Drawing.Point(8, 48);
			this.date1.Name = "date1";
			this.date1.Size = new System.Drawing.Size(112, 24);
			this.date1.Text = "mm/dd/yy";
			// 
			// score1
			// 
			this.score1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.score1.Location = new System.Drawing.Point(128, 48);
			this.score1.Name = "score1";
			this.score1.Size = new System.Drawing.Size(60, 24);
			this.score1.Text = "nnn";
			this.score1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// score2
			// 
			this.score2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.score2.Location = new System.Drawing.Point(128, 72);
			this.score2.Name = "score2";
			this.score2.Size = new System.Drawing.Size(60, 24);
			this.score2.Text = "nnn";
			this.score2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// date2
			// 
			this.date2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.date2.Location = new System.Drawing.Point(8, 72);
			this.date2.Name = "date2";
			this.date2.Size = new System.Drawing.Size(112, 24);
			this.date2.Text = "mm/dd/yy";
			// 
			// score3
			// 
			this.score3.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.score3.Location = new System.Drawing.Point(128, 96);
			this.score3.Name = "score3";
			this.score3.Size = new System.Drawing.Size(60, 24);
			this.score3.Text = "nnn";
			this.score3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// date3
			// 
			this.date3.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.date3.Location = new System.Drawing.Point(8, 96);
			this.date3.Name = "date3";
			this.date3.Size = new System.Drawing.Size(112, 24);
			this.date3.Text = "mm/dd/yy";
			// 
			// score4
			// 
			this.score4.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.score4.Location = new System.Drawing.Point(128, 120);
			this.score4.Name = "score4";
			this.score4.Size = new System.Drawing.Size(60, 24);
			this.score4.Text = "nnn";
			this.score4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// date4
			// 
			this.date4.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.date4.Location = new System.Drawing.Point(8, 120);
			this.date4.Name = "date4";
			this.date4.Size = new System.Drawing.Size(112, 24);
			this.date4.Text = "mm/dd/yy";
			// 
			// score5
			// 
			this.score5.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.score5.Location = new System.Drawing.Point(128, 144);
			this.score5.Name = "score5";
			this.score5.Size = new System.Drawing.Size(60, 24);
			this.score5.Text = "nnn";
			this.score5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// date5
			// 
			this.date5.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.date5.Location = new System.Drawing.Point(8, 144);
			this.date5.Name = "date5";
			this.date5.Size = new System.Drawing.Size(112, 24);
			this.date5.Text = "mm/dd/yy";
			// 
			// bestScore
			// 
			this.bestScore.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.bestScore.Location = new System.Drawing.Point(128, 176);
			this.bestScore.Name = "bestScore";
			this.bestScore.Size = new System.Drawing.Size(60, 24);
			this.bestScore.Text = "nnn";
			this.bestScore.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(8, 176);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 24);
			this.label4.Text = "Best";
			// 
			// averageScore
			// 
			this.averageScore.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.averageScore.Location = new System.Drawing.Point(128, 200);
			this.averageScore.Name = "averageScore";
			this.averageScore.Size = new System.Drawing.Size(60, 24);
			this.averageScore.Text = "nnn";
			this.averageScore.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bestLabel
			// 
			this.bestLabel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.bestLabel.Location = new System.Drawing.Point(8, 200);
			this.bestLabel.Name = "bestLabel";
			this.bestLabel.Size = new System.Drawing.Size(112, 24);
			this.bestLabel.Text = "Average";
			// 
			// worstScore
			// 
			this.worstScore.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.worstScore.Location = new System.Drawing.Point(128, 224);
			this.worstScore.Name = "worstScore";
			this.worstScore.Size = new System.Drawing.Size(60, 24);
			this.worstScore.Text = "nnn";
			this.worstScore.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.label8.Location = new System.Drawing.Point(8, 224);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(112, 24);
			this.label8.Text = "Worst";
			// 
			// clearHighScoresButton
			// 
			this.clearHighScoresButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.clearHighScoresButton.Location = new System.Drawing.Point(8, 256);
			this.clearHighScoresButton.Name = "clearHighScoresButton";
			this.clearHighScoresButton.Size = new System.Drawing.Size(204, 32);
			this.clearHighScoresButton.TabIndex = 2;
			this.clearHighScoresButton.Text = "Clear High Scores";
			this.clearHighScoresButton.Click += new System.EventHandler(this.clearHighScoresButton_Click);
			// 
			// scrollBar
			// 
			this.scrollBar.LargeChange = 1;
			this.scrollBar.Location = new System.Drawing.Point(196, 24);
			this.scrollBar.Maximum = 91;
			this.scrollBar.Name = "scrollBar";
			this.scrollBar.Size = new System.Drawing.Size(16, 216);
			this.scrollBar.TabIndex = 1;
			this.scrollBar.ValueChanged += new System.EventHandler(this.scrollBar_ValueChanged);
			// 
			// okButton
			// 
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(188, 3);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(24, 24);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "dummy button";
			this.okButton.Visible = false;
			// 
			// highScoresForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 288);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.scrollBar);
			this.Controls.Add(this.clearHighScoresButton);
			this.Controls.Add(this.worstScore);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.averageScore);
			this.Controls.Add(this.bestLabel);
			this.Controls.Add(this.bestScore);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.score5);
			this.Controls.Add(this.date5);
			this.Controls.Add(this.score4);
			this.Controls.Add(this.date4);
			this.Controls.Add(this.score3);
			this.Controls.Add(this.date3);
			this.Controls.Add(this.score2);
			this.Controls.Add(this.date2);
			this.Controls.Add(this.score1);
			this.Controls.Add(this.date1);
			this.Controls.Add(this.title);
			this.Controls.Add(this.label1);
			this.Name = "highScoresForm";
			this.Text = "High Scores";
			this.Activated += new System.EventHandler(this.activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.highScoresFormClosing);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

        /// <summary>
        /// The scroll bar runs from 0 to 91 in steps of 1, and only the notification is passed on,
        /// not the new value.
        /// </summary>
        private void scrollBar_ValueChanged( object sender, System.EventArgs e )
        {
            highScores.scrollBarValueChanged();
        }


        private void clearHighScoresButton_Click( object sender, System.EventArgs e )
        {
            highScores.clearHighScoresClick( sender );
        }


        private void highScoresFormClosing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // The flag is set before okClick runs, so a Closing event raised again during that
            // call does not re-enter it. The close itself is never cancelled here.
            if (!closing)
            {
                closing = true;
                highScores.okClick( sender );
            }
        }


        private void activated( object sender, System.EventArgs e )
        {
            highScores.activated();
        }
	}
}
