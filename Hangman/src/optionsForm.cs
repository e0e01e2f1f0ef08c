/*
 * Builds the Hangman options dialog: labelled drop-down lists for game type, mode, time, word size
 * range, difficulty, scoring, input style and dictionary, plus two check boxes and Default, Colors
 * and Cancel buttons. The form keeps no option logic of its own. Its three event handlers pass
 * game-type selection changes, activation and closing on to the static options class.
 */
namespace DalbeTro
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	
	/*
	** This module defines all controls and logic associated with
	** options dialog form.
	*/
	public class optionsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.ComboBox gameTypeCombo;
		public System.Windows.Forms.ComboBox gameModeCombo;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.ComboBox gameTimeCombo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.ComboBox dictionaryCombo;
		private System.Windows.Forms.Label label7;
		public System.Windows.Forms.CheckBox showAnimationOption;
		public System.Windows.Forms.CheckBox soundsOption;
		private System.Windows.Forms.Label label8;

		public System.Windows.Forms.Button defaultButton;
		/// <summary>
		/// The minimum and maximum word size combos share one row, split by the "to" label, and
		/// together give the allowed word length range.
		/// </summary>
		public System.Windows.Forms.ComboBox minWordSizeCombo;
		public System.Windows.Forms.ComboBox maxWordSizeCombo;
		public System.Windows.Forms.ComboBox inputStyleCombo;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// The OK button is hidden and never shown; it only exists so other code can refer to it.
		/// </summary>
		public System.Windows.Forms.Button okButton;
		public System.Windows.Forms.ComboBox scoringCombo;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.ComboBox difficultyCombo;
		private System.Windows.Forms.Label label9;
		public System.Windows.Forms.Button colorsButton;
		public System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// Public combos and buttons are filled and read by options, which owns all option logic.
		/// </summary>
		public optionsForm()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Every combo uses DropDownList, so users can only pick listed items. Only the game type
		/// combo gets a SelectedIndexChanged handler, so it is the one selection change reported
		/// while the dialog is open.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.gameTypeCombo = new System.Windows.Forms.ComboBox();
			this.gameModeCombo = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.gameTimeCombo = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.minWordSizeCombo = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dictionaryCombo = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.showAnimationOption = new System.Windows.Forms.CheckBox();
			this.soundsOption = new System.Windows.Forms.CheckBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.maxWordSizeCombo = new System.Windows.Forms.ComboBox();
			this.defaultButton = new System.Windows.Forms.Button();
			this.inputStyleCombo = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.scoringCombo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.difficultyCombo = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.colorsButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.Text = "Game Type";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// gameTypeCombo
			// 
			this.gameTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gameTypeCombo.Location = new System.Drawing.Point(104, 16);
			this.gameTypeCombo.Name = "gameTypeCombo";
			this.gameTypeCombo.Size = new System.Drawing.Size(120, 22);
			this.gameTypeCombo.TabIndex =  21;
			this.gameTypeCombo.SelectedIndexChanged += new System.EventHandler(gameTypeChanged);
			// 
			// gameModeCombo
			// 
			this.gameModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gameModeCombo.Location = new System.Drawing.Point(104, 40);
			this.gameModeCombo.Name = "gameModeCombo";
			this.gameModeCombo.Size = new System.Drawing.Size(120, 22);
			this.gameModeCombo.TabIndex = 19;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.Text = "Game Mode";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// gameTimeCombo
			// 
			this.gameTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gameTimeCombo.Location = new System.Drawing.Point(104, 64);
			this.gameTimeCombo.Name = "gameTimeCombo";
			this.gameTimeCombo.Size = new System.Drawing.Size(120, 22);
			this.gameTimeCombo.TabIndex = 17;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 67);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.Text = "Game Time";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// minWordSizeCombo
			// 
			this.minWordSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.minWordSizeCombo.Location = new System.Drawing.Point(104, 88);
			this.minWordSizeCombo.Name = "minWordSizeCombo";
			this.minWordSizeCombo.Size = new System.Drawing.Size(48, 22);
			this.minWordSizeCombo.TabIndex = 15;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 91);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 16);
			this.label5.Text = "Word Size";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// dictionaryCombo
			// 
			this.dictionaryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dictionaryCombo.Location = new System.Drawing.Point(104, 184);
			this.dictionaryCombo.Name = "dictionaryCombo";
			this.dictionaryCombo.Size = new System.Drawing.Size(120, 22);
			this.dictionaryCombo.TabIndex = 13;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(0, 187);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 16);
			this.label7.Text = "Dictionary";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// showAnimationOption
			// 
			this.showAnimationOption.Location = new System.Drawing.Point(16, 216);
			this.showAnimationOption.Name = "showAnimationOption";
			this.showAnimationOption.Size = new System.Drawing.Size(120, 16);
			this.showAnimationOption.TabIndex = 12;
			this.showAnimationOption.Text = "Show Animation";
			// 
			// soundsOption
			// 
			this.soundsOption.Location = new System.Drawing.Point(16, 240);
			this.soundsOption.Name = "soundsOption";
			this.soundsOption.Size = new System.Drawing.Size(120, 16);
			this.soundsOption.TabIndex = 11;
			this.soundsOption.Text = "Play Sounds";
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(152, 256);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(72, 24);
			this.cancelButton.TabIndex = 10;
			this.cancelButton.Text = "Cancel";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(154, 91);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(16, 16);
			this.label8.Text = "to";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// maxWordSizeCombo
			// 
			this.maxWordSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.maxWordSizeCombo.Location = new System.Drawing.Point(176, 88);
			this.maxWordSizeCombo.Name = "maxWordSizeCombo";
			this.maxWordSizeCombo.Size = new System.Drawing.Size(48, 22);
			this.maxWordSizeCombo.TabIndex = 8;
			// 
			// defaultButton
			// 
			this.defaultButton.Location = new System.Drawing.Point(152, 216);
			this.defaultButton.Name = "defaultButton";
			this.defaultButton.Size = new System.Drawing.Size(72, 24);
			this.defaultButton.TabIndex = 7;
			this.defaultButton.Text = "Default";
			// 
			// inputStyleCombo
			// 
			this.inputStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.inputStyleCombo.Location = new System.Drawing.Point(104, 160);
			this.inputStyleCombo.Name = "inputStyleCombo";
			this.inputStyleCombo.Size = new System.Drawing.Size(120, 22);
			this.inputStyleCombo.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 163);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.Text = "Input Style";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(8, 272);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(32, 16);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "dummy";
			this.okButton.Visible = false;
			// 
			// scoringCombo
			// 
			this.scoringCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.scoringCombo.Location = new System.Drawing.Point(104, 136);
			this.scoringCombo.Name = "scoringCombo";
			this.scoringCombo.Size = new System.Drawing.Size(120, 22);
			this.scoringCombo.TabIndex = 2;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(0, 139);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 16);
			this.label6.Text = "Scoring";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// difficultyCombo
			// 
			this.difficultyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.difficultyCombo.Location = new System.Drawing.Point(104, 112);
			this.difficultyCombo.Name = "difficultyCombo";
			this.difficultyCombo.Size = new System.Drawing.Size(120, 22);
			this.difficultyCombo.TabIndex = 0;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(0, 115);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(96, 16);
			this.label9.Text = "Difficulty";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// colorsButton
			// 
			this.colorsButton.Location = new System.Drawing.Point(16, 256);
			this.colorsButton.Name = "colorsButton";
			this.colorsButton.Size = new System.Drawing.Size(72, 24);
			this.colorsButton.TabIndex = 23;
			this.colorsButton.Text = "Colors";
			// 
			// optionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll  = true;
			this.ClientSize = new System.Drawing.Size(240, 288);
			this.Controls.Add(colorsButton);
			this.Controls.Add(difficultyCombo);
			this.Controls.Add(label9);
			this.Controls.Add(scoringCombo);
			this.Controls.Add(label6);
			this.Controls.Add(okButton);
			this.Controls.Add(inputStyleCombo);
			this.Controls.Add(label4);
			this.Controls.Add(defaultButton);
			this.Controls.Add(maxWordSizeCombo);
			this.Controls.Add(label8);
			this.Controls.Add(cancelButton);
			this.Controls.Add(soundsOption);
			this.Controls.Add(showAnimationOption);
			this.Controls.Add(dictionaryCombo);
			this.Controls.Add(label7);
			this.Controls.Add(minWordSizeCombo);
			this.Controls.Add(label5);
			this.Controls.Add(gameTimeCombo);
			this.Controls.Add(label3);
			this.Controls.Add(gameModeCombo);
			this.Controls.Add(label2);
			this.Controls.Add(gameTypeCombo);
			this.Controls.Add(label1);
			this.Name = "optionsForm";
			this.Text = "Hangman Options";
			this.Activated += new System.EventHandler(activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(optionsFormClosing);
			this.ResumeLayout(false);
		}
		
		private void optionsFormClosing(object sender, CancelEventArgs e)
		{
			// Closing the form by any route, not only a button, runs the OK handling, so settings
			// are applied whenever the dialog is dismissed.
			options.okClick(sender);
		}
		/// <summary>
		/// Sender and event arguments are dropped, so options.gameTypeChanged receives nothing but
		/// the call.
		/// </summary>
		private void gameTypeChanged(object sender, EventArgs e)
		{
			options.gameTypeChanged();
		}
		private void activated(object sender, EventArgs e)
		{
			// Activation is forwarded each time the form regains focus, so the option controls can
			// be refilled from current settings.
			options.activated();
		}
	}
}
