using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalbeTro
{
	public class colorsPrompt : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label backColorLabel;
		public System.Windows.Forms.ComboBox backColorCombo;
		public System.Windows.Forms.ComboBox foreColorCombo;
		public System.Windows.Forms.Label foreColorLabel;
		public System.Windows.Forms.Button okButton;
		public System.Windows.Forms.Button defaultButton;
		public System.Windows.Forms.Button cancelButton;
		public System.Windows.Forms.ComboBox buttonBackCombo;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.ComboBox buttonForeCombo;
		public System.Windows.Forms.Label label3;
		public System.Windows.Forms.ComboBox buttonOutlineCombo;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.ComboBox themeCombo;
		public System.Windows.Forms.Label label5;
		public System.Windows.Forms.ComboBox dieBackCombo;
		public System.Windows.Forms.Label dieBackLabel;
		public System.Windows.Forms.ComboBox dieForeCombo;
		public System.Windows.Forms.Label label6;
		
		public colorsPrompt()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		private void backColorCombo_SelectedIndexChanged(object sender, System.EventArgs e)
			{colors.backColorChanged(sender);}
		private void foreColorCombo_SelectedIndexChanged(object sender, System.EventArgs e)
			{colors.foreColorChanged(sender);}
		private void buttonBackCombo_SelectedIndexChanged(object sender, System.EventArgs e)
			{colors.buttonBackChanged(sender);}
		private void buttonForeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
			{colors.buttonForeChanged(sender);}
		private void buttonOutlineCombo_SelectedIndexChanged(object sender, System.EventArgs e)
			{colors.buttonOutlineChanged(sender);}
		private void okButton_Click(object sender, System.EventArgs e)
			{colors.OKClicked(sender);}
		private void defaultButton_Click(object sender, System.EventArgs e)
			{colors.defaultClicked(sender);}
		private void cancelButton_Click(object sender, System.EventArgs e)
			{colors.cancelClicked(sender);}
		private void themeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
			{colors.themeChanged(sender);}
		private void dieBackCombo_SelectedIndexChanged(object sender, System.EventArgs e)
			{colors.dieBackChanged(sender);}
		private void dieForeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
			{colors.dieForeChanged(sender);}

		// Clean up any resources being used
		protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					if(components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.backColorLabel = new System.Windows.Forms.Label();
			this.backColorCombo = new System.Windows.Forms.ComboBox();
			this.foreColorCombo = new System.Windows.Forms.ComboBox();
			this.foreColorLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.defaultButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.buttonBackCombo = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonForeCombo = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonOutlineCombo = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.themeCombo = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dieBackCombo = new System.Windows.Forms.ComboBox();
			this.dieBackLabel = new System.Windows.Forms.Label();
			this.dieForeCombo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			// 
			// backColorLabel
			// 
			this.backColorLabel.AutoSize = true;
			this.backColorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.backColorLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.backColorLabel.Location = new System.Drawing.Point(17, 45);
			this.backColorLabel.Name = "backColorLabel";
			this.backColorLabel.Size = new System.Drawing.Size(129, 18);
			this.backColorLabel.TabIndex = 10;
			this.backColorLabel.Text = "Background Color";
			// 
			// backColorCombo
			// 
			this.backColorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.backColorCombo.FormattingEnabled = true;
			this.backColorCombo.Location = new System.Drawing.Point(152, 46);
			this.backColorCombo.Name = "backColorCombo";
			this.backColorCombo.Size = new System.Drawing.Size(156, 21);
			this.backColorCombo.TabIndex = 1;
			this.backColorCombo.SelectedIndexChanged += new System.EventHandler(this.backColorCombo_SelectedIndexChanged);
			// 
			// foreColorCombo
			// 
			this.foreColorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.foreColorCombo.FormattingEnabled = true;
			this.foreColorCombo.Location = new System.Drawing.Point(152, 78);
			this.foreColorCombo.Name = "foreColorCombo";
			this.foreColorCombo.Size = new System.Drawing.Size(156, 21);
			this.foreColorCombo.TabIndex = 2;
			this.foreColorCombo.SelectedIndexChanged += new System.EventHandler(this.foreColorCombo_SelectedIndexChanged);
			// 
			// foreColorLabel
			// 
			this.foreColorLabel.AutoSize = true;
			this.foreColorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.foreColorLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.foreColorLabel.Location = new System.Drawing.Point(69, 78);
			this.foreColorLabel.Name = "foreColorLabel";
			this.foreColorLabel.Size = new System.Drawing.Size(77, 18);
			this.foreColorLabel.TabIndex = 11;
			this.foreColorLabel.Text = "Text Color";
			// 
			// okButton
			// 
			this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.okButton.Location = new System.Drawing.Point(20, 300);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(92, 41);
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// defaultButton
			// 
			this.defaultButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.defaultButton.Location = new System.Drawing.Point(118, 300);
			this.defaultButton.Name = "defaultButton";
			this.defaultButton.Size = new System.Drawing.Size(92, 41);
			this.defaultButton.TabIndex = 7;
			this.defaultButton.Text = "Default";
			this.defaultButton.UseVisualStyleBackColor = true;
			this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(216, 300);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(92, 41);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// buttonBackCombo
			// 
			this.buttonBackCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.buttonBackCombo.FormattingEnabled = true;
			this.buttonBackCombo.Location = new System.Drawing.Point(152, 115);
			this.buttonBackCombo.Name = "buttonBackCombo";
			this.buttonBackCombo.Size = new System.Drawing.Size(156, 21);
			this.buttonBackCombo.TabIndex = 3;
			this.buttonBackCombo.SelectedIndexChanged += new System.EventHandler(this.buttonBackCombo_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label2.Location = new System.Drawing.Point(16, 114);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(130, 18);
			this.label2.TabIndex = 12;
			this.label2.Text = "Button Back Color";
			// 
			// buttonForeCombo
			// 
			this.buttonForeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.buttonForeCombo.FormattingEnabled = true;
			this.buttonForeCombo.Location = new System.Drawing.Point(152, 152);
			this.buttonForeCombo.Name = "buttonForeCombo";
			this.buttonForeCombo.Size = new System.Drawing.Size(156, 21);
			this.buttonForeCombo.TabIndex = 4;
			this.buttonForeCombo.SelectedIndexChanged += new System.EventHandler(this.buttonForeCombo_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.Location = new System.Drawing.Point(22, 152);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(124, 18);
			this.label3.TabIndex = 13;
			this.label3.Text = "Button Text Color";
			// 
			// buttonOutlineCombo
			// 
			this.buttonOutlineCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.buttonOutlineCombo.FormattingEnabled = true;
			this.buttonOutlineCombo.Location = new System.Drawing.Point(152, 190);
			this.buttonOutlineCombo.Name = "buttonOutlineCombo";
			this.buttonOutlineCombo.Size = new System.Drawing.Size(156, 21);
			this.buttonOutlineCombo.TabIndex = 5;
			this.buttonOutlineCombo.SelectedIndexChanged += new System.EventHandler(this.buttonOutlineCombo_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label4.Location = new System.Drawing.Point(4, 190);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(142, 18);
			this.label4.TabIndex = 14;
			this.label4.Text = "Button Outline Color";
			// 
			// themeCombo
			// 
			this.themeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.themeCombo.FormattingEnabled = true;
			this.themeCombo.Location = new System.Drawing.Point(152, 12);
			this.themeCombo.Name = "themeCombo";
			this.themeCombo.Size = new System.Drawing.Size(156, 21);
			this.themeCombo.TabIndex = 0;
			this.themeCombo.SelectedIndexChanged += new System.EventHandler(this.themeCombo_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label5.Location = new System.Drawing.Point(92, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(54, 18);
			this.label5.TabIndex = 9;
			this.label5.Text = "Theme";
			// 
			// dieBackCombo
			// 
			this.dieBackCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dieBackCombo.FormattingEnabled = true;
			this.dieBackCombo.Location = new System.Drawing.Point(152, 226);
			this.dieBackCombo.Name = "dieBackCombo";
			this.dieBackCombo.Size = new System.Drawing.Size(156, 21);
			this.dieBackCombo.TabIndex = 15;
			this.dieBackCombo.SelectedIndexChanged += new System.EventHandler(this.dieBackCombo_SelectedIndexChanged);
			// 
			// dieBackLabel
			// 
			this.dieBackLabel.AutoSize = true;
			this.dieBackLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dieBackLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.dieBackLabel.Location = new System.Drawing.Point(32, 225);
			this.dieBackLabel.Name = "dieBackLabel";
			this.dieBackLabel.Size = new System.Drawing.Size(114, 18);
			this.dieBackLabel.TabIndex = 16;
			this.dieBackLabel.Text = "Die Background";
			// 
			// dieForeCombo
			// 
			this.dieForeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dieForeCombo.FormattingEnabled = true;
			this.dieForeCombo.Location = new System.Drawing.Point(152, 263);
			this.dieForeCombo.Name = "dieForeCombo";
			this.dieForeCombo.Size = new System.Drawing.Size(156, 21);
			this.dieForeCombo.TabIndex = 17;
			this.dieForeCombo.SelectedIndexChanged += new System.EventHandler(this.dieForeCombo_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label6.Location = new System.Drawing.Point(35, 263);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(111, 18);
			this.label6.TabIndex = 18;
			this.label6.Text = "Die Foreground";
			// 
			// colorsPrompt
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(334, 358);
			this.Controls.Add(this.dieForeCombo);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.dieBackCombo);
			this.Controls.Add(this.dieBackLabel);
			this.Controls.Add(this.themeCombo);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.buttonOutlineCombo);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.buttonForeCombo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonBackCombo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.defaultButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.foreColorCombo);
			this.Controls.Add(this.foreColorLabel);
			this.Controls.Add(this.backColorCombo);
			this.Controls.Add(this.backColorLabel);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "colorsPrompt";
			this.Text = "DalbeTro Colors Options";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
