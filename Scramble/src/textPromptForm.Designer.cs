using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro
{
    public class textPromptForm : Form
    {
        public Label label;
        public TextBox textBox;
        public Button okButton;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private ToolBar toolBar1;
        public Button cancelButton;

        public textPromptForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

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

        private void cancelButton_Click(object sender, EventArgs e)
        {
            inputPanel.Enabled = false;
            textPrompt.cancel(sender);
        }

        private void closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            inputPanel.Enabled = false;
            textPrompt.OK(sender);
        }

        private void keyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                inputPanel.Enabled = false;
                textPrompt.OK(sender);
            }
        }
    }
}
