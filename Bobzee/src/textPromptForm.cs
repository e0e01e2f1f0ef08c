/* textPromptForm.cs
 *  general prompt function that asks the user for information.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using DalbeTro;

namespace DalbeTro
{
  /// <summary>
  /// Text input dialog: Cancel, Enter and closing each hide the soft input panel and then hand
  /// control to textPrompt.
  /// </summary>
  public class textPromptForm : System.Windows.Forms.Form
  {
    public System.Windows.Forms.Label label;
    public System.Windows.Forms.TextBox textBox;
    /// <summary>
    /// Hidden, disabled and given no Click handler, so accepting input goes through Enter or
    /// closing the form.
    /// </summary>
    public System.Windows.Forms.Button okButton;
    /// <summary>
    /// Enabled at creation so the soft keyboard shows; every exit path disables it before calling
    /// textPrompt.
    /// </summary>
    private InputPanel inputPanel;
    private System.Windows.Forms.ToolBar toolBar1;
    public Button cancelButton;

    public textPromptForm()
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
      // The InputPanel and ToolBar are not disposed here; only base.Dispose runs.
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label = new System.Windows.Forms.Label();
      this.textBox = new System.Windows.Forms.TextBox();
      this.cancelButton = new System.Windows.Forms.Button();
      this.okButton = new System.Windows.Forms.Button();
      this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
      this.toolBar1 = new System.Windows.Forms.ToolBar();
      this.SuspendLayout();
      //
      // label
      //
      this.label.Location = new System.Drawing.Point(16, 16);
      this.label.Name = "label";
      this.label.Size = new System.Drawing.Size(216, 24);
      this.label.Text = "label1";
      //
      // textBox
      //
      this.textBox.Location = new System.Drawing.Point(16, 43);
      this.textBox.Name = "textBox";
      this.textBox.Size = new System.Drawing.Size(216, 21);
      this.textBox.TabIndex = 2;
      this.textBox.Text = "textBox1";
      this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.keyPress);
      //
      // cancelButton
      //
      this.cancelButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular);
      this.cancelButton.Location = new System.Drawing.Point(80, 70);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(80, 32);
      this.cancelButton.TabIndex = 1;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      //
      // okButton
      //
      this.okButton.Enabled = false;
      this.okButton.Location = new System.Drawing.Point(179, 112);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(32, 24);
      this.okButton.TabIndex = 0;
      this.okButton.Text = "dummy button";
      this.okButton.Visible = false;
      //
      // inputPanel
      //
      this.inputPanel.Enabled = true;
      //
      // toolBar1
      //
      this.toolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.toolBar1.Name = "toolBar1";
      //
      // textPromptForm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 268);
      this.Controls.Add(this.toolBar1);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.textBox);
      this.Controls.Add(this.label);
      this.Name = "textPromptForm";
      this.Text = "DalbeTro";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.closing);
      this.ResumeLayout(false);
    }

    #endregion

    private void cancelButton_Click(object sender, System.EventArgs e)
    {
      inputPanel.Enabled = false;
      textPrompt.cancel(sender);
    }

    private void closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      inputPanel.Enabled = false;
      // Any close, including one that follows Cancel, calls textPrompt.OK; e.Cancel is never set.
      textPrompt.OK(sender);
    }

    private void keyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Character 13 is carriage return, the Enter key; other keys pass through unchanged.
      if (e.KeyChar == (char) 13)
      {
        inputPanel.Enabled = false;
        textPrompt.OK(sender);
      }
    }
  }
}
