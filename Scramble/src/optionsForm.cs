/*
 * Lays out a fixed set of option controls in InitializeComponent and sends their events to the
 * static options logic, which reads and sets these controls directly. The game type, word-size and
 * word-count lists each report a selection change, activation reports itself, and every close
 * calls options.okClick with the form as sender. No handler is wired here for the default, cancel
 * or colours buttons, nor for the time, mode or dictionary lists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

#pragma warning disable 1591

namespace DalbeTro {
    /// <summary>
    /// Options screen; its handlers forward each change to the static options logic.
    /// </summary>
    public class optionsForm : System.Windows.Forms.Form {
        /// <summary>
        /// Controls the options logic works with are public; the labels stay private. This button
        /// is created hidden, so the user never sees it.
        /// </summary>
        public System.Windows.Forms.Button okButton;
        public System.Windows.Forms.Button defaultButton;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.Button cancelButton;
        public System.Windows.Forms.CheckBox soundsOption;
        public System.Windows.Forms.CheckBox showAnimationOption;
        public System.Windows.Forms.ComboBox dictionaryCombo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox gameTimeCombo;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox gameModeCombo;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox gameTypeCombo;
        public System.Windows.Forms.CheckBox lockLettersOption;
        public System.Windows.Forms.ComboBox maxWordSizeCombo;
        public System.Windows.Forms.ComboBox minWordSizeCombo;
        public System.Windows.Forms.ComboBox wordsCombo;
        public System.Windows.Forms.CheckBox differentEndingsOption;
        public System.Windows.Forms.Button colorsButton;
        private System.Windows.Forms.Label label1;
        public optionsForm() {
            // InitializeComponent has to run first, because it creates the controls and wires the
            // events that call into options.
            InitializeComponent();
        }

        /// <summary>
        /// Only the base class is called; this form keeps no components container of its own.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }


        private void InitializeComponent() {
            this.okButton = new System.Windows.Forms.Button();
            this.defaultButton = new System.Windows.Forms.Button();
            this.lockLettersOption = new System.Windows.Forms.CheckBox();
            this.maxWordSizeCombo = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.soundsOption = new System.Windows.Forms.CheckBox();
            this.showAnimationOption = new System.Windows.Forms.CheckBox();
            this.dictionaryCombo = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.minWordSizeCombo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.wordsCombo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.gameTimeCombo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gameModeCombo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gameTypeCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.differentEndingsOption = new System.Windows.Forms.CheckBox();
            this.colorsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(216, 192);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(16, 16);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "dummy";
            this.okButton.Visible = false;
            // 
            // defaultButton
            // 
            this.defaultButton.Location = new System.Drawing.Point(152, 168);
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.Size = new System.Drawing.Size(72, 24);
            this.defaultButton.TabIndex = 2;
            this.defaultButton.Text = "Default";
            // 
            // lockLettersOption
            // 
            this.lockLettersOption.Location = new System.Drawing.Point(16, 168);
            this.lockLettersOption.Name = "lockLettersOption";
            this.lockLettersOption.Size = new System.Drawing.Size(120, 16);
            this.lockLettersOption.TabIndex = 3;
            this.lockLettersOption.Text = "Lock Letters";
            // 
            // maxWordSizeCombo
            // 
            this.maxWordSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maxWordSizeCombo.Location = new System.Drawing.Point(177, 88);
            this.maxWordSizeCombo.Name = "maxWordSizeCombo";
            this.maxWordSizeCombo.Size = new System.Drawing.Size(48, 22);
            this.maxWordSizeCombo.TabIndex = 4;
            this.maxWordSizeCombo.SelectedIndexChanged += new System.EventHandler(this.maxWordSizeCombo_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(153, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 16);
            this.label8.Text = "to";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(152, 200);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(72, 24);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            // 
            // soundsOption
            // 
            this.soundsOption.Location = new System.Drawing.Point(16, 240);
            this.soundsOption.Name = "soundsOption";
            this.soundsOption.Size = new System.Drawing.Size(120, 16);
            this.soundsOption.TabIndex = 7;
            this.soundsOption.Text = "Play Sounds";
            // 
            // showAnimationOption
            // 
            this.showAnimationOption.Location = new System.Drawing.Point(16, 216);
            this.showAnimationOption.Name = "showAnimationOption";
            this.showAnimationOption.Size = new System.Drawing.Size(120, 16);
            this.showAnimationOption.TabIndex = 8;
            this.showAnimationOption.Text = "Show Animation";
            // 
            // dictionaryCombo
            // 
            this.dictionaryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dictionaryCombo.Location = new System.Drawing.Point(105, 136);
            this.dictionaryCombo.Name = "dictionaryCombo";
            this.dictionaryCombo.Size = new System.Drawing.Size(120, 22);
            this.dictionaryCombo.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(1, 138);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 16);
            this.label7.Text = "Dictionary";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // minWordSizeCombo
            // 
            this.minWordSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.minWordSizeCombo.Location = new System.Drawing.Point(105, 88);
            this.minWordSizeCombo.Name = "minWordSizeCombo";
            this.minWordSizeCombo.Size = new System.Drawing.Size(48, 22);
            this.minWordSizeCombo.TabIndex = 11;
            this.minWordSizeCombo.SelectedIndexChanged += new System.EventHandler(this.minWordSizeCombo_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(1, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 16);
            this.label5.Text = "Word Size";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // wordsCombo
            // 
            this.wordsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wordsCombo.Location = new System.Drawing.Point(105, 112);
            this.wordsCombo.Name = "wordsCombo";
            this.wordsCombo.Size = new System.Drawing.Size(120, 22);
            this.wordsCombo.TabIndex = 13;
            this.wordsCombo.SelectedIndexChanged += new System.EventHandler(this.wordsCombo_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(1, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.Text = "Words";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gameTimeCombo
            // 
            this.gameTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gameTimeCombo.Location = new System.Drawing.Point(105, 63);
            this.gameTimeCombo.Name = "gameTimeCombo";
            this.gameTimeCombo.Size = new System.Drawing.Size(120, 22);
            this.gameTimeCombo.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(1, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 16);
            this.label3.Text = "Game Time";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gameModeCombo
            // 
            this.gameModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gameModeCombo.Location = new System.Drawing.Point(105, 39);
            this.gameModeCombo.Name = "gameModeCombo";
            this.gameModeCombo.Size = new System.Drawing.Size(120, 22);
            this.gameModeCombo.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(1, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.Text = "Game Mode";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gameTypeCombo
            // 
            this.gameTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gameTypeCombo.Location = new System.Drawing.Point(105, 15);
            this.gameTypeCombo.Name = "gameTypeCombo";
            this.gameTypeCombo.Size = new System.Drawing.Size(120, 22);
            this.gameTypeCombo.TabIndex = 19;
            this.gameTypeCombo.SelectedIndexChanged +=new System.EventHandler(this.gameTypeCombo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(1, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.Text = "Game Type";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // differentEndingsOption
            // 
            this.differentEndingsOption.Location = new System.Drawing.Point(16, 192);
            this.differentEndingsOption.Name = "differentEndingsOption";
            this.differentEndingsOption.Size = new System.Drawing.Size(120, 16);
            this.differentEndingsOption.TabIndex = 0;
            this.differentEndingsOption.Text = "Different Endings";
            // 
            // colorsButton
            // 
            this.colorsButton.Location = new System.Drawing.Point(152, 232);
            this.colorsButton.Name = "colorsButton";
            this.colorsButton.Size = new System.Drawing.Size(72, 24);
            this.colorsButton.TabIndex = 21;
            this.colorsButton.Text = "Colors";
            // 
            // optionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.colorsButton);
            this.Controls.Add(this.differentEndingsOption);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.defaultButton);
            this.Controls.Add(this.lockLettersOption);
            this.Controls.Add(this.maxWordSizeCombo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.soundsOption);
            this.Controls.Add(this.showAnimationOption);
            this.Controls.Add(this.dictionaryCombo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.minWordSizeCombo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.wordsCombo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.gameTimeCombo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.gameModeCombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gameTypeCombo);
            this.Controls.Add(this.label1);
            this.Name = "optionsForm";
            this.Text = "Scramble Options";
            this.Activated +=new System.EventHandler(this.activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.optionsFormClosing);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Game type changes are passed on so the other choices can be updated to match.
        /// </summary>
        private void gameTypeCombo_SelectedIndexChanged (object sender, System.EventArgs e) {
    // SelectedIndexChanged also fires when the selection is set from code, so setting this list
    // from options reaches this call too.
    options.gameTypeChanged();
        }

        /// <summary>
        /// Minimum and maximum word size each notify the options logic, which keeps the two in
        /// step.
        /// </summary>
        private void minWordSizeCombo_SelectedIndexChanged (object sender, System.EventArgs e) {
    options.minWordSizeChanged();
        }

        private void maxWordSizeCombo_SelectedIndexChanged (object sender, System.EventArgs e) {
    options.maxWordSizeChanged();
        }

        /// <summary>
        /// Closing the form in any way is treated as OK, so the settings are applied rather than
        /// discarded.
        /// </summary>
        private void optionsFormClosing (object sender, System.ComponentModel.CancelEventArgs e) {
    // e.Cancel is never set, so the close always goes ahead after okClick returns.
    options.okClick(sender);
        }

        /// <summary>
        /// A change in word count is passed on so related choices can be updated.
        /// </summary>
        private void wordsCombo_SelectedIndexChanged (object sender, System.EventArgs e) {
            options.wordsChanged();
        }

        private void activated (object sender, System.EventArgs e) {
    // Activated fires each time the form regains focus, so this can run more than once while the
    // form is open.
    options.activated();
        }
    }
}
