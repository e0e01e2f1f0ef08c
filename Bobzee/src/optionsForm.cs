/*
 * Lays out the options dialog with two drop-down lists, two check boxes and four buttons, leaving
 * the controls public for options to fill and read. Activation and closing are handed to options,
 * so closing the form is what applies and saves the chosen settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DalbeTro;

namespace DalbeTro
{
  /// <summary>
  /// Options dialog. The controls are public so options can fill and read them.
  /// </summary>
  public class optionsForm : System.Windows.Forms.Form
  {
    public ComboBox gameModeCombo;
    private Label label2;
    public ComboBox dictionaryCombo;
    private Label label7;
    public CheckBox showAnimationOption;
    public CheckBox soundsOption;
    public Button defaultButton;
    /// <summary>
    /// Hidden and labelled only as a placeholder; options gives it a click handler on PC alone.
    /// </summary>
    public Button okButton;
    public Button colorsButton;
    public Button cancelButton;

    public optionsForm()
    {
      //
      // InitializeComponent call;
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
      this.gameModeCombo = new ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.dictionaryCombo = new ComboBox();
      this.label7 = new System.Windows.Forms.Label();
      this.showAnimationOption = new CheckBox();
      this.soundsOption = new CheckBox();
      this.cancelButton = new System.Windows.Forms.Button();
      this.defaultButton = new System.Windows.Forms.Button();
      this.okButton = new System.Windows.Forms.Button();
      this.colorsButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      // gameModeCombo
      //
      this.gameModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.gameModeCombo.Location = new System.Drawing.Point(112, 16);
      this.gameModeCombo.Name = "gameModeCombo";
      this.gameModeCombo.Size = new System.Drawing.Size(120, 22);
      this.gameModeCombo.TabIndex = 7;
      //
      // label2
      //
      this.label2.Location = new System.Drawing.Point(8, 16);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(96, 16);
      this.label2.Text = "Game Mode";
      this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
      //
      // dictionaryCombo
      //
      this.dictionaryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.dictionaryCombo.Location = new System.Drawing.Point(112, 48);
      this.dictionaryCombo.Name = "dictionaryCombo";
      this.dictionaryCombo.Size = new System.Drawing.Size(120, 22);
      this.dictionaryCombo.TabIndex = 5;
      //
      // label7
      //
      this.label7.Location = new System.Drawing.Point(8, 48);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(96, 16);
      this.label7.Text = "Dictionary";
      this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
      //
      // showAnimationOption
      //
      this.showAnimationOption.Location = new System.Drawing.Point(112, 80);
      this.showAnimationOption.Name = "showAnimationOption";
      this.showAnimationOption.Size = new System.Drawing.Size(120, 16);
      this.showAnimationOption.TabIndex = 4;
      this.showAnimationOption.Text = "Show Animation";
      //
      // soundsOption
      //
      this.soundsOption.Location = new System.Drawing.Point(112, 104);
      this.soundsOption.Name = "soundsOption";
      this.soundsOption.Size = new System.Drawing.Size(120, 16);
      this.soundsOption.TabIndex = 3;
      this.soundsOption.Text = "Play Sounds";
      //
      // cancelButton
      //
      this.cancelButton.Location = new System.Drawing.Point(160, 126);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(72, 24);
      this.cancelButton.TabIndex = 2;
      this.cancelButton.Text = "Cancel";
      //
      // defaultButton
      //
      this.defaultButton.Location = new System.Drawing.Point(82, 126);
      this.defaultButton.Name = "defaultButton";
      this.defaultButton.Size = new System.Drawing.Size(72, 24);
      this.defaultButton.TabIndex = 1;
      this.defaultButton.Text = "Default";
      //
      // okButton
      //
      this.okButton.Location = new System.Drawing.Point(8, 134);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(32, 16);
      this.okButton.TabIndex = 0;
      this.okButton.Text = "dummy";
      this.okButton.Visible = false;
      //
      // colorsButton
      //
      this.colorsButton.Location = new System.Drawing.Point(4, 126);
      this.colorsButton.Name = "colorsButton";
      this.colorsButton.Size = new System.Drawing.Size(72, 24);
      this.colorsButton.TabIndex = 9;
      this.colorsButton.Text = "Colors";
      //
      // optionsForm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 294);
      this.Controls.Add(this.colorsButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.defaultButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.soundsOption);
      this.Controls.Add(this.showAnimationOption);
      this.Controls.Add(this.dictionaryCombo);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.gameModeCombo);
      this.Controls.Add(this.label2);
      this.Name = "optionsForm";
      this.Text = "Bobzee Options";
      this.Activated += new System.EventHandler(this.activated);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.optionsFormClosing);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Every close, however triggered, is handled as OK by options.okClick.
    /// </summary>
    private void optionsFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // After Cancel this call returns at once, because cancelRequested is already set.
      options.okClick(sender);
    }

    /// <summary>
    /// Activated fires each time the form becomes active, not only the first time.
    /// </summary>
    private void activated(object sender, System.EventArgs e)
    {
      // Hides the main game window while this dialog is active.
      options.activated();
    }

  }
}
