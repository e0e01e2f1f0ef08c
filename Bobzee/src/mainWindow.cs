/*
 * A Windows Forms window for Bobzee holds the dice picture box, a hidden status label over it, the
 * score sheet, the grand total and the Roll Dice button. The score sheet is a caption label and a
 * value label for each row, in two columns. Closing, loading, activation and deactivation go to
 * common. Mouse positions on the dice area go to game. Resizes reach game only once common.loading
 * is clear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro
{
	/// <summary>
	/// Bobzee's main window: the dice board (three rows of seven dice: the rolled row and the two
	/// word rows), the score sheet and the Roll Dice button.
	/// </summary>
	public class mainWindow : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// A 231 by 99 pixel picture box; its mouse handlers pass pixel positions relative to it,
		/// not to the window.
		/// </summary>
		public System.Windows.Forms.PictureBox letters;
		/// <summary>
		/// Starts hidden and sits at (40, 40), over the dice area.
		/// </summary>
		public System.Windows.Forms.Label status;
		/// <summary>
		/// The left column puts these value labels at x 78, rows 16 pixels apart, from y 104 for
		/// two letters to y 168 for six. Subtotal, bonus and leftTotal follow at 184, 200 and 216.
		/// </summary>
		public System.Windows.Forms.Label letters2;
		public System.Windows.Forms.Label letters3;
		public System.Windows.Forms.Label letters4;
		public System.Windows.Forms.Label letters5;
		public System.Windows.Forms.Label letters6;
		public System.Windows.Forms.Label subtotal;
		public System.Windows.Forms.Label bonus;
		public System.Windows.Forms.Label leftTotal;
		/// <summary>
		/// The right column puts word1, words2, words3, consonants, vowels, bobzee, chance and
		/// rightTotal at x 192, on the same rows from y 104 to 216.
		/// </summary>
		public System.Windows.Forms.Label word1;
		public System.Windows.Forms.Label words2;
		public System.Windows.Forms.Label words3;
		public System.Windows.Forms.Label consonants;
		public System.Windows.Forms.Label vowels;
		public System.Windows.Forms.Label bobzee;
		public System.Windows.Forms.Label chance;
		public System.Windows.Forms.Label rightTotal;
		/// <summary>
		/// Grand total sits below both columns at y 236, with its caption in bold like the value.
		/// </summary>
		public System.Windows.Forms.Label grandTotal;
		public System.Windows.Forms.Label grandTotalLabel;
		/// <summary>
		/// The caption labels are private and their text is fixed at set-up; only the value labels
		/// above are public.
		/// </summary>
		private System.Windows.Forms.Label letters2Label;
		private System.Windows.Forms.Label letters3Label;
		private System.Windows.Forms.Label letters4Label;
		private System.Windows.Forms.Label letters5Label;
		private System.Windows.Forms.Label letters6Label;
		private System.Windows.Forms.Label subtotalLabel;
		private System.Windows.Forms.Label bonusLabel;
		private System.Windows.Forms.Label topTotalLabel;
		private System.Windows.Forms.Label word1Label;
		private System.Windows.Forms.Label words2Label;
		private System.Windows.Forms.Label words3Label;
		private System.Windows.Forms.Label allConsonantsLabel;
		private System.Windows.Forms.Label allVowelsLabel;
		private System.Windows.Forms.Label bobzeeLabel;
		private System.Windows.Forms.Label chanceLabel;
		private System.Windows.Forms.Label lowerTotalLabel;
		/// <summary>
		/// The button sits at (124, 232), beside the grand total, 100 by 22 pixels.
		/// </summary>
		public System.Windows.Forms.Button rollDiceButton;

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
			this.letters = new System.Windows.Forms.PictureBox();
			this.status = new System.Windows.Forms.Label();
			this.letters2 = new System.Windows.Forms.Label();
			this.letters3 = new System.Windows.Forms.Label();
			this.letters4 = new System.Windows.Forms.Label();
			this.letters5 = new System.Windows.Forms.Label();
			this.letters6 = new System.Windows.Forms.Label();
			this.subtotal = new System.Windows.Forms.Label();
			this.bonus = new System.Windows.Forms.Label();
			this.leftTotal = new System.Windows.Forms.Label();
			this.word1 = new System.Windows.Forms.Label();
			this.words2 = new System.Windows.Forms.Label();
			this.words3 = new System.Windows.Forms.Label();
			this.consonants = new System.Windows.Forms.Label();
			this.vowels = new System.Windows.Forms.Label();
			this.bobzee = new System.Windows.Forms.Label();
			this.chance = new System.Windows.Forms.Label();
			this.rightTotal = new System.Windows.Forms.Label();
			this.grandTotal = new System.Windows.Forms.Label();
			this.grandTotalLabel = new System.Windows.Forms.Label();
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
			this.rollDiceButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// letters
			// 
			this.letters.Location = new System.Drawing.Point(4, 2);
			this.letters.Name = "letters";
			this.letters.Size = new System.Drawing.Size(231, 99);
			this.letters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lettersMouseDown);
			this.letters.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lettersMouseMove);
			this.letters.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lettersMouseUp);
			// 
			// status
			// 
			this.status.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.status.Location = new System.Drawing.Point(40, 40);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(160, 24);
			this.status.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.status.Visible = false;
			// 
			// letters2Label
			// 
			this.letters2Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.letters2Label.Location = new System.Drawing.Point(0, 104);
			this.letters2Label.Name = "letters2Label";
			this.letters2Label.Size = new System.Drawing.Size(76, 16);
			this.letters2Label.Text = "2 letter word";
			this.letters2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// letters2
			// 
			this.letters2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.letters2.Location = new System.Drawing.Point(78, 104);
			this.letters2.Name = "letters2";
			this.letters2.Size = new System.Drawing.Size(34, 16);
			this.letters2.Text = "0";
			this.letters2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// letters3Label
			// 
			this.letters3Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.letters3Label.Location = new System.Drawing.Point(0, 120);
			this.letters3Label.Name = "letters3Label";
			this.letters3Label.Size = new System.Drawing.Size(76, 16);
			this.letters3Label.Text = "3 letter word";
			this.letters3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// letters3
			// 
			this.letters3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.letters3.Location = new System.Drawing.Point(78, 120);
			this.letters3.Name = "letters3";
			this.letters3.Size = new System.Drawing.Size(34, 16);
			this.letters3.Text = "0";
			this.letters3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// letters4Label
			// 
			this.letters4Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.letters4Label.Location = new System.Drawing.Point(0, 136);
			this.letters4Label.Name = "letters4Label";
			this.letters4Label.Size = new System.Drawing.Size(76, 16);
			this.letters4Label.Text = "4 letter word";
			this.letters4Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// letters4
			// 
			this.letters4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.letters4.Location = new System.Drawing.Point(78, 136);
			this.letters4.Name = "letters4";
			this.letters4.Size = new System.Drawing.Size(34, 16);
			this.letters4.Text = "0";
			this.letters4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// letters5Label
			// 
			this.letters5Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.letters5Label.Location = new System.Drawing.Point(0, 152);
			this.letters5Label.Name = "letters5Label";
			this.letters5Label.Size = new System.Drawing.Size(76, 16);
			this.letters5Label.Text = "5 letter word";
			this.letters5Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// letters5
			// 
			this.letters5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.letters5.Location = new System.Drawing.Point(78, 152);
			this.letters5.Name = "letters5";
			this.letters5.Size = new System.Drawing.Size(34, 16);
			this.letters5.Text = "0";
			this.letters5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// letters6Label
			// 
			this.letters6Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.letters6Label.Location = new System.Drawing.Point(0, 168);
			this.letters6Label.Name = "letters6Label";
			this.letters6Label.Size = new System.Drawing.Size(76, 16);
			this.letters6Label.Text = "6 letter word";
			this.letters6Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// letters6
			// 
			this.letters6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.letters6.Location = new System.Drawing.Point(78, 168);
			this.letters6.Name = "letters6";
			this.letters6.Size = new System.Drawing.Size(34, 16);
			this.letters6.Text = "0";
			this.letters6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// subtotalLabel
			// 
			this.subtotalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.subtotalLabel.Location = new System.Drawing.Point(0, 184);
			this.subtotalLabel.Name = "subtotalLabel";
			this.subtotalLabel.Size = new System.Drawing.Size(76, 16);
			this.subtotalLabel.Text = "subtotal";
			this.subtotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// subtotal
			// 
			this.subtotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.subtotal.Location = new System.Drawing.Point(78, 184);
			this.subtotal.Name = "subtotal";
			this.subtotal.Size = new System.Drawing.Size(34, 16);
			this.subtotal.Text = "0";
			this.subtotal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// bonusLabel
			// 
			this.bonusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.bonusLabel.Location = new System.Drawing.Point(0, 200);
			this.bonusLabel.Name = "bonusLabel";
			this.bonusLabel.Size = new System.Drawing.Size(76, 16);
			this.bonusLabel.Text = "bonus";
			this.bonusLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bonus
			// 
			this.bonus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.bonus.Location = new System.Drawing.Point(78, 200);
			this.bonus.Name = "bonus";
			this.bonus.Size = new System.Drawing.Size(34, 16);
			this.bonus.Text = "0";
			this.bonus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// topTotalLabel
			// 
			this.topTotalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.topTotalLabel.Location = new System.Drawing.Point(0, 216);
			this.topTotalLabel.Name = "topTotalLabel";
			this.topTotalLabel.Size = new System.Drawing.Size(76, 16);
			this.topTotalLabel.Text = "top total";
			this.topTotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// leftTotal
			// 
			this.leftTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.leftTotal.Location = new System.Drawing.Point(78, 216);
			this.leftTotal.Name = "leftTotal";
			this.leftTotal.Size = new System.Drawing.Size(34, 16);
			this.leftTotal.Text = "0";
			this.leftTotal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// word1Label
			// 
			this.word1Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.word1Label.Location = new System.Drawing.Point(114, 104);
			this.word1Label.Name = "word1Label";
			this.word1Label.Size = new System.Drawing.Size(76, 16);
			this.word1Label.Text = "1 word";
			this.word1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// word1
			// 
			this.word1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.word1.Location = new System.Drawing.Point(192, 104);
			this.word1.Name = "word1";
			this.word1.Size = new System.Drawing.Size(34, 16);
			this.word1.Text = "0";
			this.word1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// words2Label
			// 
			this.words2Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.words2Label.Location = new System.Drawing.Point(114, 120);
			this.words2Label.Name = "words2Label";
			this.words2Label.Size = new System.Drawing.Size(76, 16);
			this.words2Label.Text = "2 words";
			this.words2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// words2
			// 
			this.words2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.words2.Location = new System.Drawing.Point(192, 120);
			this.words2.Name = "words2";
			this.words2.Size = new System.Drawing.Size(34, 16);
			this.words2.Text = "0";
			this.words2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// words3Label
			// 
			this.words3Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.words3Label.Location = new System.Drawing.Point(114, 136);
			this.words3Label.Name = "words3Label";
			this.words3Label.Size = new System.Drawing.Size(76, 16);
			this.words3Label.Text = "3 words";
			this.words3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// words3
			// 
			this.words3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.words3.Location = new System.Drawing.Point(192, 136);
			this.words3.Name = "words3";
			this.words3.Size = new System.Drawing.Size(34, 16);
			this.words3.Text = "0";
			this.words3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// allConsonantsLabel
			// 
			this.allConsonantsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.allConsonantsLabel.Location = new System.Drawing.Point(114, 152);
			this.allConsonantsLabel.Name = "allConsonantsLabel";
			this.allConsonantsLabel.Size = new System.Drawing.Size(76, 16);
			this.allConsonantsLabel.Text = "all consonants";
			this.allConsonantsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// consonants
			// 
			this.consonants.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.consonants.Location = new System.Drawing.Point(192, 152);
			this.consonants.Name = "consonants";
			this.consonants.Size = new System.Drawing.Size(34, 16);
			this.consonants.Text = "0";
			this.consonants.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// allVowelsLabel
			// 
			this.allVowelsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.allVowelsLabel.Location = new System.Drawing.Point(114, 168);
			this.allVowelsLabel.Name = "allVowelsLabel";
			this.allVowelsLabel.Size = new System.Drawing.Size(76, 16);
			this.allVowelsLabel.Text = "all vowels";
			this.allVowelsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// vowels
			// 
			this.vowels.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.vowels.Location = new System.Drawing.Point(192, 168);
			this.vowels.Name = "vowels";
			this.vowels.Size = new System.Drawing.Size(34, 16);
			this.vowels.Text = "0";
			this.vowels.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// bobzeeLabel
			// 
			this.bobzeeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.bobzeeLabel.Location = new System.Drawing.Point(114, 184);
			this.bobzeeLabel.Name = "bobzeeLabel";
			this.bobzeeLabel.Size = new System.Drawing.Size(76, 16);
			this.bobzeeLabel.Text = "Bobzee";
			this.bobzeeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bobzee
			// 
			this.bobzee.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.bobzee.Location = new System.Drawing.Point(192, 184);
			this.bobzee.Name = "bobzee";
			this.bobzee.Size = new System.Drawing.Size(34, 16);
			this.bobzee.Text = "0";
			this.bobzee.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// chanceLabel
			// 
			this.chanceLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.chanceLabel.Location = new System.Drawing.Point(114, 200);
			this.chanceLabel.Name = "chanceLabel";
			this.chanceLabel.Size = new System.Drawing.Size(76, 16);
			this.chanceLabel.Text = "chance";
			this.chanceLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chance
			// 
			this.chance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.chance.Location = new System.Drawing.Point(192, 200);
			this.chance.Name = "chance";
			this.chance.Size = new System.Drawing.Size(34, 16);
			this.chance.Text = "0";
			this.chance.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lowerTotalLabel
			// 
			this.lowerTotalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.lowerTotalLabel.Location = new System.Drawing.Point(114, 216);
			this.lowerTotalLabel.Name = "lowerTotalLabel";
			this.lowerTotalLabel.Size = new System.Drawing.Size(76, 16);
			this.lowerTotalLabel.Text = "lower total";
			this.lowerTotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// rightTotal
			// 
			this.rightTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.rightTotal.Location = new System.Drawing.Point(192, 216);
			this.rightTotal.Name = "rightTotal";
			this.rightTotal.Size = new System.Drawing.Size(34, 16);
			this.rightTotal.Text = "0";
			this.rightTotal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// grandTotalLabel
			// 
			this.grandTotalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.grandTotalLabel.Location = new System.Drawing.Point(0, 236);
			this.grandTotalLabel.Name = "grandTotalLabel";
			this.grandTotalLabel.Size = new System.Drawing.Size(88, 16);
			this.grandTotalLabel.Text = "grand total";
			this.grandTotalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// grandTotal
			// 
			this.grandTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.grandTotal.Location = new System.Drawing.Point(90, 236);
			this.grandTotal.Name = "grandTotal";
			this.grandTotal.Size = new System.Drawing.Size(32, 16);
			this.grandTotal.Text = "0";
			this.grandTotal.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// rollDiceButton
			// 
			this.rollDiceButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.rollDiceButton.Location = new System.Drawing.Point(124, 232);
			this.rollDiceButton.Name = "rollDiceButton";
			this.rollDiceButton.Size = new System.Drawing.Size(100, 22);
			this.rollDiceButton.Text = "Roll Dice";
			// 
			// mainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.status);
			this.Controls.Add(this.letters);
			this.Controls.Add(this.letters2Label);
			this.Controls.Add(this.letters3Label);
			this.Controls.Add(this.letters4Label);
			this.Controls.Add(this.letters5Label);
			this.Controls.Add(this.letters6Label);
			this.Controls.Add(this.subtotalLabel);
			this.Controls.Add(this.bonusLabel);
			this.Controls.Add(this.topTotalLabel);
			this.Controls.Add(this.word1Label);
			this.Controls.Add(this.words2Label);
			this.Controls.Add(this.words3Label);
			this.Controls.Add(this.allConsonantsLabel);
			this.Controls.Add(this.allVowelsLabel);
			this.Controls.Add(this.bobzeeLabel);
			this.Controls.Add(this.chanceLabel);
			this.Controls.Add(this.lowerTotalLabel);
			this.Controls.Add(this.letters2);
			this.Controls.Add(this.letters3);
			this.Controls.Add(this.letters4);
			this.Controls.Add(this.letters5);
			this.Controls.Add(this.letters6);
			this.Controls.Add(this.subtotal);
			this.Controls.Add(this.bonus);
			this.Controls.Add(this.leftTotal);
			this.Controls.Add(this.word1);
			this.Controls.Add(this.words2);
			this.Controls.Add(this.words3);
			this.Controls.Add(this.consonants);
			this.Controls.Add(this.vowels);
			this.Controls.Add(this.bobzee);
			this.Controls.Add(this.chance);
			this.Controls.Add(this.rightTotal);
			this.Controls.Add(this.grandTotal);
			this.Controls.Add(this.grandTotalLabel);
			this.Controls.Add(this.rollDiceButton);
			this.Name = "mainWindow";
			this.Text = "DalbeTro Bobzee";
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
			// Each window lifecycle event is passed on unchanged, with no arguments, to the
			// matching method of common.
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
		/// The game's buttons exist once game.displayInitialize has run, before the window loads;
		/// resizes while it loads change nothing.
		/// </summary>
		private void mainWindowResized(object sender, System.EventArgs e)
		{
			if (!common.loading)
				game.mainWindowResized();
		}

		private void lettersMouseDown(object sender, MouseEventArgs e)
		{
			// Press, move and release on the dice area all reach game as pixel positions inside
			// the picture box.
			game.lettersMouseDown(e.X, e.Y);
		}

		private void lettersMouseMove(object sender, MouseEventArgs e)
		{
			game.lettersMouseMove(e.X, e.Y);
		}

		private void lettersMouseUp(object sender, MouseEventArgs e)
		{
			game.lettersMouseUp(e.X, e.Y);
		}

		private static void Main()
		{
			// Entry point; start-up is left to common.MainRun.
			common.MainRun();
		}
	}
}
