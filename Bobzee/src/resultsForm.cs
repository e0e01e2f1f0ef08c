/*
 * A score sheet laid out as a grid: 17 right-aligned row captions down the left, four numbered
 * player column headers across the top, and New Game and High Scores buttons. The form's only
 * logic is its Activated event, which passes each activation to results.activated. No click
 * handlers are attached to the buttons in this file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro
{
	/// <summary>
	/// Summary description for resultsForm.
	/// </summary>
	public class resultsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rows sit 16 px apart from y = 16 ("2 letter word") to y = 272 ("grand total"), ending at
		/// 288 within the 304 px client height.
		/// </summary>
		public System.Windows.Forms.Label	letters2Label;
		public System.Windows.Forms.Label	letters3Label;
		public System.Windows.Forms.Label	letters4Label;
		public System.Windows.Forms.Label	letters5Label;
		public System.Windows.Forms.Label	letters6Label;
		public System.Windows.Forms.Label	subtotalLabel;
		public System.Windows.Forms.Label	bonusLabel;
		public System.Windows.Forms.Label	topTotalLabel;
		public System.Windows.Forms.Label	word1Label;
		public System.Windows.Forms.Label	words2Label;
		public System.Windows.Forms.Label	words3Label;
		public System.Windows.Forms.Label	allConsonantsLabel;
		public System.Windows.Forms.Label	allVowelsLabel;
		public System.Windows.Forms.Label	bobzeeLabel;
		public System.Windows.Forms.Label	chanceLabel;
		public System.Windows.Forms.Label	lowerTotalLabel;
		public System.Windows.Forms.Label	grandTotalLabel;
		/// <summary>
		/// Columns start at x = 88, where the 88 px captions end, and step by 32: 88, 120, 152,
		/// 184, so the last ends at 216.
		/// </summary>
		public System.Windows.Forms.Label	player1;
		public System.Windows.Forms.Label	player2;
		public System.Windows.Forms.Label	player3;
		public System.Windows.Forms.Label	player4;
		public System.Windows.Forms.Button	okButton;
		public System.Windows.Forms.Button	newGameButton;
		public System.Windows.Forms.Button	highScoresButton;

		public resultsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.letters2Label = new System.Windows.Forms.Label();
			this.letters3Label = new System.Windows.Forms.Label();
			this.letters4Label = new System.Windows.Forms.Label();
			this.letters5Label = new System.Windows.Forms.Label();
			this.letters6Label = new System.Windows.Forms.Label();
			this.subtotalLabel = new System.Windows.Forms.Label();
			this.bonusLabel = new System.Windows.Forms.Label();
			this.topTotalLabel = new System.Windows.Forms.Label();
			this.word1Label = new System.Windows.Forms.Label();
			this.words2Label = new System.Windows.Forms.Label();
			this.words3Label = new System.Windows.Forms.Label();
			this.allConsonantsLabel = new System.Windows.Forms.Label();
			this.allVowelsLabel = new System.Windows.Forms.Label();
			this.bobzeeLabel = new System.Windows.Forms.Label();
			this.chanceLabel = new System.Windows.Forms.Label();
			this.lowerTotalLabel = new System.Windows.Forms.Label();
			this.grandTotalLabel = new System.Windows.Forms.Label();
			this.player1 = new System.Windows.Forms.Label();
			this.player2 = new System.Windows.Forms.Label();
			this.player3 = new System.Windows.Forms.Label();
			this.player4 = new System.Windows.Forms.Label();
			this.highScoresButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.newGameButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// letters2Label
			// 
			this.letters2Label.Location = new System.Drawing.Point(0, 16);
			this.letters2Label.Name = "letters2Label";
			this.letters2Label.Size = new System.Drawing.Size(88, 16);
			this.letters2Label.Text = "2 letter word";
			this.letters2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// letters3Label
			// 
			this.letters3Label.Location = new System.Drawing.Point(0, 32);
			this.letters3Label.Name = "letters3Label";
			this.letters3Label.Size = new System.Drawing.Size(88, 16);
			this.letters3Label.Text = "3 letter word";
			this.letters3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// letters4Label
			// 
			this.letters4Label.Location = new System.Drawing.Point(0, 48);
			this.letters4Label.Name = "letters4Label";
			this.letters4Label.Size = new System.Drawing.Size(88, 16);
			this.letters4Label.Text = "4 letter word";
			this.letters4Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// letters5Label
			// 
			this.letters5Label.Location = new System.Drawing.Point(0, 64);
			this.letters5Label.Name = "letters5Label";
			this.letters5Label.Size = new System.Drawing.Size(88, 16);
			this.letters5Label.Text = "5 letter word";
			this.letters5Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// letters6Label
			// 
			this.letters6Label.Location = new System.Drawing.Point(0, 80);
			this.letters6Label.Name = "letters6Label";
			this.letters6Label.Size = new System.Drawing.Size(88, 16);
			this.letters6Label.Text = "6 letter word";
			this.letters6Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// subtotalLabel
			// 
			this.subtotalLabel.Location = new System.Drawing.Point(0, 96);
			this.subtotalLabel.Name = "subtotalLabel";
			this.subtotalLabel.Size = new System.Drawing.Size(88, 16);
			this.subtotalLabel.Text = "subtotal";
			this.subtotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bonusLabel
			// 
			this.bonusLabel.Location = new System.Drawing.Point(0, 112);
			this.bonusLabel.Name = "bonusLabel";
			this.bonusLabel.Size = new System.Drawing.Size(88, 16);
			this.bonusLabel.Text = "bonus";
			this.bonusLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// topTotalLabel
			// 
			this.topTotalLabel.Location = new System.Drawing.Point(0, 128);
			this.topTotalLabel.Name = "topTotalLabel";
			this.topTotalLabel.Size = new System.Drawing.Size(88, 16);
			this.topTotalLabel.Text = "top total";
			this.topTotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// word1Label
			// 
			this.word1Label.Location = new System.Drawing.Point(0, 144);
			this.word1Label.Name = "word1Label";
			this.word1Label.Size = new System.Drawing.Size(88, 16);
			this.word1Label.Text = "1 word";
			this.word1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// words2Label
			// 
			this.words2Label.Location = new System.Drawing.Point(0, 160);
			this.words2Label.Name = "words2Label";
			this.words2Label.Size = new System.Drawing.Size(88, 16);
			this.words2Label.Text = "2 words";
			this.words2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// words3Label
			// 
			this.words3Label.Location = new System.Drawing.Point(0, 176);
			this.words3Label.Name = "words3Label";
			this.words3Label.Size = new System.Drawing.Size(88, 16);
			this.words3Label.Text = "3 words";
			this.words3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// allConsonantsLabel
			// 
			this.allConsonantsLabel.Location = new System.Drawing.Point(0, 192);
			this.allConsonantsLabel.Name = "allConsonantsLabel";
			this.allConsonantsLabel.Size = new System.Drawing.Size(88, 16);
			this.allConsonantsLabel.Text = "all consonants";
			this.allConsonantsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// allVowelsLabel
			// 
			this.allVowelsLabel.Location = new System.Drawing.Point(0, 208);
			this.allVowelsLabel.Name = "allVowelsLabel";
			this.allVowelsLabel.Size = new System.Drawing.Size(88, 16);
			this.allVowelsLabel.Text = "all vowels";
			this.allVowelsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bobzeeLabel
			// 
			this.bobzeeLabel.Location = new System.Drawing.Point(0, 224);
			this.bobzeeLabel.Name = "bobzeeLabel";
			this.bobzeeLabel.Size = new System.Drawing.Size(88, 16);
			this.bobzeeLabel.Text = "Bobzee";
			this.bobzeeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chanceLabel
			// 
			this.chanceLabel.Location = new System.Drawing.Point(0, 240);
			this.chanceLabel.Name = "chanceLabel";
			this.chanceLabel.Size = new System.Drawing.Size(88, 16);
			this.chanceLabel.Text = "chance";
			this.chanceLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lowerTotalLabel
			// 
			this.lowerTotalLabel.Location = new System.Drawing.Point(0, 256);
			this.lowerTotalLabel.Name = "lowerTotalLabel";
			this.lowerTotalLabel.Size = new System.Drawing.Size(88, 16);
			this.lowerTotalLabel.Text = "lower total";
			this.lowerTotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// grandTotalLabel
			// 
			this.grandTotalLabel.Location = new System.Drawing.Point(0, 272);
			this.grandTotalLabel.Name = "grandTotalLabel";
			this.grandTotalLabel.Size = new System.Drawing.Size(88, 16);
			this.grandTotalLabel.Text = "grand total";
			this.grandTotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// player1
			// 
			this.player1.Location = new System.Drawing.Point(88, 0);
			this.player1.Name = "player1";
			this.player1.Size = new System.Drawing.Size(32, 16);
			this.player1.Text = "1";
			this.player1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// player2
			// 
			this.player2.Location = new System.Drawing.Point(120, 0);
			this.player2.Name = "player2";
			this.player2.Size = new System.Drawing.Size(32, 16);
			this.player2.Text = "2";
			this.player2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// player3
			// 
			this.player3.Location = new System.Drawing.Point(152, 0);
			this.player3.Name = "player3";
			this.player3.Size = new System.Drawing.Size(32, 16);
			this.player3.Text = "3";
			this.player3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// player4
			// 
			this.player4.Location = new System.Drawing.Point(184, 0);
			this.player4.Name = "player4";
			this.player4.Size = new System.Drawing.Size(32, 16);
			this.player4.Text = "4";
			this.player4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// highScoresButton
			// 
			this.highScoresButton.Location = new System.Drawing.Point(120, 264);
			this.highScoresButton.Name = "highScoresButton";
			this.highScoresButton.Size = new System.Drawing.Size(104, 24);
			this.highScoresButton.TabIndex = 2;
			this.highScoresButton.Text = "High Scores";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(192, 224);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(32, 32);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "dummy";
			// 
			// newGameButton
			// 
			this.newGameButton.Location = new System.Drawing.Point(0, 0);
			this.newGameButton.Name = "newGameButton";
			this.newGameButton.Size = new System.Drawing.Size(88, 16);
			this.newGameButton.TabIndex = 0;
			this.newGameButton.Text = "New Game";
			// 
			// resultsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 304);
			this.Controls.Add(this.newGameButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.highScoresButton);
			this.Controls.Add(this.player4);
			this.Controls.Add(this.player3);
			this.Controls.Add(this.player2);
			this.Controls.Add(this.player1);
			this.Controls.Add(this.grandTotalLabel);
			this.Controls.Add(this.lowerTotalLabel);
			this.Controls.Add(this.chanceLabel);
			this.Controls.Add(this.bobzeeLabel);
			this.Controls.Add(this.allVowelsLabel);
			this.Controls.Add(this.allConsonantsLabel);
			this.Controls.Add(this.words3Label);
			this.Controls.Add(this.words2Label);
			this.Controls.Add(this.word1Label);
			this.Controls.Add(this.topTotalLabel);
			this.Controls.Add(this.bonusLabel);
			this.Controls.Add(this.subtotalLabel);
			this.Controls.Add(this.letters6Label);
			this.Controls.Add(this.letters5Label);
			this.Controls.Add(this.letters4Label);
			this.Controls.Add(this.letters3Label);
			this.Controls.Add(this.letters2Label);
			this.Name = "resultsForm";
			this.Text = "Bobzee Results";
			this.Activated += new System.EventHandler(this.activated);
			this.ResumeLayout(false);

		}
		#endregion

		private void activated(object sender, System.EventArgs e)
		{
			// Runs on every activation, including each return to this form, not only the first
			// showing.
			results.activated();
		}
	}
}
