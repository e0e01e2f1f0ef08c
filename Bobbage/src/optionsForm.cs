/*
 * Lays out the options dialog's labelled drop-down lists, check boxes and buttons, and exposes
 * them so the options code can fill, select and read them. Its Activated event hides the main
 * window through options.activated. Its Closing event runs options.okClick and cancels the close
 * when that returns false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalbeTro
{
	/// <summary>
	/// Bobbage's options dialog (the Pocket PC form: OK is hidden and closing the form is OK).
	/// </summary>
	public class optionsForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ComboBox gameTypeCombo;
		public System.Windows.Forms.ComboBox gameModeCombo;
		public System.Windows.Forms.ComboBox gameTimeCombo;
		public System.Windows.Forms.ComboBox dictionaryCombo;
		public System.Windows.Forms.ComboBox numberOfLettersCombo;
		public System.Windows.Forms.ComboBox minVowelsCombo;
		public System.Windows.Forms.ComboBox maxVowelsCombo;
		public System.Windows.Forms.ComboBox minLetterValuesCombo;
		public System.Windows.Forms.ComboBox maxLetterValuesCombo;
		private System.Windows.Forms.Label gameTypeLabel;
		private System.Windows.Forms.Label gameModeLabel;
		private System.Windows.Forms.Label gameTimeLabel;
		private System.Windows.Forms.Label dictionaryLabel;
		private System.Windows.Forms.Label numberOfLettersLabel;
		private System.Windows.Forms.Label minVowelsLabel;
		private System.Windows.Forms.Label maxVowelsLabel;
		private System.Windows.Forms.Label minLetterValuesLabel;
		private System.Windows.Forms.Label maxLetterValuesLabel;
		public System.Windows.Forms.CheckBox enterBoardOption;
		public System.Windows.Forms.CheckBox soundsOption;
		public System.Windows.Forms.CheckBox showAnimationOption;
		public System.Windows.Forms.Button okButton;
		public System.Windows.Forms.Button defaultButton;
		public System.Windows.Forms.Button colorsButton;
		public System.Windows.Forms.Button cancelButton;

		public optionsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Every list is a DropDownList, so only the entries options.ask added can be chosen;
		/// okClick depends on that when it parses the chosen text.
		/// </summary>
		private void InitializeComponent()
		{
			this.gameTypeCombo = new System.Windows.Forms.ComboBox();
			this.gameTypeLabel = new System.Windows.Forms.Label();
			this.gameModeCombo = new System.Windows.Forms.ComboBox();
			this.gameModeLabel = new System.Windows.Forms.Label();
			this.gameTimeCombo = new System.Windows.Forms.ComboBox();
			this.gameTimeLabel = new System.Windows.Forms.Label();
			this.dictionaryCombo = new System.Windows.Forms.ComboBox();
			this.dictionaryLabel = new System.Windows.Forms.Label();
			this.numberOfLettersCombo = new System.Windows.Forms.ComboBox();
			this.numberOfLettersLabel = new System.Windows.Forms.Label();
			this.minVowelsCombo = new System.Windows.Forms.ComboBox();
			this.minVowelsLabel = new System.Windows.Forms.Label();
			this.maxVowelsCombo = new System.Windows.Forms.ComboBox();
			this.maxVowelsLabel = new System.Windows.Forms.Label();
			this.minLetterValuesCombo = new System.Windows.Forms.ComboBox();
			this.minLetterValuesLabel = new System.Windows.Forms.Label();
			this.maxLetterValuesCombo = new System.Windows.Forms.ComboBox();
			this.maxLetterValuesLabel = new System.Windows.Forms.Label();
			this.enterBoardOption = new System.Windows.Forms.CheckBox();
			this.soundsOption = new System.Windows.Forms.CheckBox();
			this.showAnimationOption = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.defaultButton = new System.Windows.Forms.Button();
			this.colorsButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// gameType
			// 
			this.gameTypeLabel.Location = new System.Drawing.Point(8, 8);
			this.gameTypeLabel.Name = "gameTypeLabel";
			this.gameTypeLabel.Size = new System.Drawing.Size(96, 18);
			this.gameTypeLabel.Text = "Game Type";
			this.gameTypeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.gameTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gameTypeCombo.Location = new System.Drawing.Point(108, 6);
			this.gameTypeCombo.Name = "gameTypeCombo";
			this.gameTypeCombo.Size = new System.Drawing.Size(120, 22);
			// 
			// gameMode
			// 
			this.gameModeLabel.Location = new System.Drawing.Point(8, 30);
			this.gameModeLabel.Name = "gameModeLabel";
			this.gameModeLabel.Size = new System.Drawing.Size(96, 18);
			this.gameModeLabel.Text = "Game Mode";
			this.gameModeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.gameModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gameModeCombo.Location = new System.Drawing.Point(108, 28);
			this.gameModeCombo.Name = "gameModeCombo";
			this.gameModeCombo.Size = new System.Drawing.Size(120, 22);
			// 
			// gameTime
			// 
			this.gameTimeLabel.Location = new System.Drawing.Point(8, 52);
			this.gameTimeLabel.Name = "gameTimeLabel";
			this.gameTimeLabel.Size = new System.Drawing.Size(96, 18);
			this.gameTimeLabel.Text = "Time";
			this.gameTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.gameTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gameTimeCombo.Location = new System.Drawing.Point(108, 50);
			this.gameTimeCombo.Name = "gameTimeCombo";
			this.gameTimeCombo.Size = new System.Drawing.Size(120, 22);
			// 
			// dictionary
			// 
			this.dictionaryLabel.Location = new System.Drawing.Point(8, 74);
			this.dictionaryLabel.Name = "dictionaryLabel";
			this.dictionaryLabel.Size = new System.Drawing.Size(96, 18);
			this.dictionaryLabel.Text = "Dictionary";
			this.dictionaryLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.dictionaryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dictionaryCombo.Location = new System.Drawing.Point(108, 72);
			this.dictionaryCombo.Name = "dictionaryCombo";
			this.dictionaryCombo.Size = new System.Drawing.Size(120, 22);
			// 
			// numberOfLetters
			// 
			this.numberOfLettersLabel.Location = new System.Drawing.Point(8, 96);
			this.numberOfLettersLabel.Name = "numberOfLettersLabel";
			this.numberOfLettersLabel.Size = new System.Drawing.Size(96, 18);
			this.numberOfLettersLabel.Text = "Letters";
			this.numberOfLettersLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.numberOfLettersCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.numberOfLettersCombo.Location = new System.Drawing.Point(108, 94);
			this.numberOfLettersCombo.Name = "numberOfLettersCombo";
			this.numberOfLettersCombo.Size = new System.Drawing.Size(120, 22);
			// 
			// minVowels
			// 
			this.minVowelsLabel.Location = new System.Drawing.Point(8, 118);
			this.minVowelsLabel.Name = "minVowelsLabel";
			this.minVowelsLabel.Size = new System.Drawing.Size(96, 18);
			this.minVowelsLabel.Text = "Min Vowels";
			this.minVowelsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.minVowelsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.minVowelsCombo.Location = new System.Drawing.Point(108, 116);
			this.minVowelsCombo.Name = "minVowelsCombo";
			this.minVowelsCombo.Size = new System.Drawing.Size(120, 22);
			// 
			// maxVowels
			// 
			this.maxVowelsLabel.Location = new System.Drawing.Point(8, 140);
			this.maxVowelsLabel.Name = "maxVowelsLabel";
			this.maxVowelsLabel.Size = new System.Drawing.Size(96, 18);
			this.maxVowelsLabel.Text = "Max Vowels";
			this.maxVowelsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.maxVowelsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.maxVowelsCombo.Location = new System.Drawing.Point(108, 138);
			this.maxVowelsCombo.Name = "maxVowelsCombo";
			this.maxVowelsCombo.Size = new System.Drawing.Size(120, 22);
			// 
			// minLetterValues
			// 
			this.minLetterValuesLabel.Location = new System.Drawing.Point(8, 162);
			this.minLetterValuesLabel.Name = "minLetterValuesLabel";
			this.minLetterValuesLabel.Size = new System.Drawing.Size(96, 18);
			this.minLetterValuesLabel.Text = "Min Value";
			this.minLetterValuesLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.minLetterValuesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.minLetterValuesCombo.Location = new System.Drawing.Point(108, 160);
			this.minLetterValuesCombo.Name = "minLetterValuesCombo";
			this.minLetterValuesCombo.Size = new System.Drawing.Size(120, 22);
			// 
			// maxLetterValues
			// 
			this.maxLetterValuesLabel.Location = new System.Drawing.Point(8, 184);
			this.maxLetterValuesLabel.Name = "maxLetterValuesLabel";
			this.maxLetterValuesLabel.Size = new System.Drawing.Size(96, 18);
			this.maxLetterValuesLabel.Text = "Max Value";
			this.maxLetterValuesLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.maxLetterValuesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.maxLetterValuesCombo.Location = new System.Drawing.Point(108, 182);
			this.maxLetterValuesCombo.Name = "maxLetterValuesCombo";
			this.maxLetterValuesCombo.Size = new System.Drawing.Size(120, 22);
			// 
			// enterBoardOption
			// 
			this.enterBoardOption.Location = new System.Drawing.Point(8, 206);
			this.enterBoardOption.Name = "enterBoardOption";
			this.enterBoardOption.Size = new System.Drawing.Size(112, 18);
			this.enterBoardOption.Text = "Enter Board";
			// 
			// soundsOption
			// 
			this.soundsOption.Location = new System.Drawing.Point(120, 206);
			this.soundsOption.Name = "soundsOption";
			this.soundsOption.Size = new System.Drawing.Size(112, 18);
			this.soundsOption.Text = "Sounds";
			// 
			// showAnimationOption
			// 
			this.showAnimationOption.Location = new System.Drawing.Point(8, 224);
			this.showAnimationOption.Name = "showAnimationOption";
			this.showAnimationOption.Size = new System.Drawing.Size(112, 18);
			this.showAnimationOption.Text = "Show Animation";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(200, 224);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(32, 18);
			this.okButton.Text = "OK";
			this.okButton.Visible = false;
			// 
			// defaultButton
			// 
			this.defaultButton.Location = new System.Drawing.Point(8, 246);
			this.defaultButton.Name = "defaultButton";
			this.defaultButton.Size = new System.Drawing.Size(64, 22);
			this.defaultButton.Text = "Default";
			// 
			// colorsButton
			// 
			this.colorsButton.Location = new System.Drawing.Point(88, 246);
			this.colorsButton.Name = "colorsButton";
			this.colorsButton.Size = new System.Drawing.Size(64, 22);
			this.colorsButton.Text = "Colors";
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(168, 246);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(64, 22);
			this.cancelButton.Text = "Cancel";
			// 
			// optionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.gameTypeLabel);
			this.Controls.Add(this.gameTypeCombo);
			this.Controls.Add(this.gameModeLabel);
			this.Controls.Add(this.gameModeCombo);
			this.Controls.Add(this.gameTimeLabel);
			this.Controls.Add(this.gameTimeCombo);
			this.Controls.Add(this.dictionaryLabel);
			this.Controls.Add(this.dictionaryCombo);
			this.Controls.Add(this.numberOfLettersLabel);
			this.Controls.Add(this.numberOfLettersCombo);
			this.Controls.Add(this.minVowelsLabel);
			this.Controls.Add(this.minVowelsCombo);
			this.Controls.Add(this.maxVowelsLabel);
			this.Controls.Add(this.maxVowelsCombo);
			this.Controls.Add(this.minLetterValuesLabel);
			this.Controls.Add(this.minLetterValuesCombo);
			this.Controls.Add(this.maxLetterValuesLabel);
			this.Controls.Add(this.maxLetterValuesCombo);
			this.Controls.Add(this.enterBoardOption);
			this.Controls.Add(this.soundsOption);
			this.Controls.Add(this.showAnimationOption);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.defaultButton);
			this.Controls.Add(this.colorsButton);
			this.Controls.Add(this.cancelButton);
			this.Name = "optionsForm";
			this.Text = "Bobbage Options";
			this.Activated += new System.EventHandler(this.activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.optionsFormClosing);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Closing the form by any route runs the OK handling; it stays open when a running game
		/// is not to be ended.
		/// </summary>
		private void optionsFormClosing(object sender, CancelEventArgs e)
		{
			// Cancel, OK and the window's close box all end here; cancelClick sets its flag first,
			// so okClick returns true without applying anything.
			e.Cancel = !options.okClick(sender);
		}

		private void activated(object sender, EventArgs e)
		{
			options.activated();
		}
	}
}
