using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#if COMMON
  #else
namespace DalbeTro
  {
  #endif
  
  public class colorsPrompt : Form
    {
    private IContainer components;
    private MainMenu mainMenu1;
    private Label label1;
    private Label label2;
    public ComboBox backColorCombo;
    public ComboBox foreColorCombo;
    private Label label3;
    public ComboBox buttonBackCombo;
    private Label label4;
    public ComboBox buttonForeCombo;
    private Label label5;
    public ComboBox buttonOutlineCombo;
    private Label label6;
    public Button defaultButton;
    public Button okButton;
    public Button cancelButton;
    public ComboBox themeCombo;
    private Label label7;
    public ComboBox dieBackCombo;
    public Label dieBackLabel;
    public ComboBox dieForeCombo;
    public Label label8;

    public colorsPrompt()
      {
      InitializeComponent();
      }
    //---------------------------
    
    private void backColorCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
      colors.backColorChanged(sender);
      }
    //---------------------------
    
    private void foreColorCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
      colors.foreColorChanged(sender);
      }
    //---------------------------
    
    private void buttonBackCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
      colors.buttonBackChanged(sender);
      }
    //---------------------------
    
    private void buttonForeCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
      colors.buttonForeChanged(sender);
      }
    //---------------------------
    
    private void buttonOutlineCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
      colors.buttonOutlineChanged(sender);
      }
    //---------------------------  
    
    private void defaultButton_Click(object sender, EventArgs e)
      {
      colors.defaultClicked(sender);
      }
    //----------------------------------
    
    private void cancelButton_Click(object sender, EventArgs e)
      {
      colors.cancelClicked(sender);
      }
    //------------------------------
    
    private void formClosing(object sender, System.ComponentModel.CancelEventArgs e)
      {
      colors.OKClicked(sender);
      }
    //----------------------------------
    
    private void themeCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
      colors.themeChanged(sender);
      }
    //---------------------------
    
    private void dieBackCombo_SelectedIndexChanged(object sender, EventArgs e)
      {
      colors.dieBackChanged(sender);
      }
    //---------------------------
    
    private void dieForeColor_SelectedIndexChanged(object sender, EventArgs e)
      {
      colors.dieForeChanged(sender);
      }
    //------------------------------
    
    protected override void Dispose(bool disposing)
      {
      if( disposing && (components != null) )
        {
      components.Dispose();
      }
      base.Dispose(disposing);
      }
    
    #region Windows Form Designer generated code
    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
      {
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.backColorCombo = new System.Windows.Forms.ComboBox();
      this.foreColorCombo = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.buttonBackCombo = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.buttonForeCombo = new System.Windows.Forms.ComboBox();
      this.label5 = new System.Windows.Forms.Label();
      this.buttonOutlineCombo = new System.Windows.Forms.ComboBox();
      this.label6 = new System.Windows.Forms.Label();
      this.defaultButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.okButton = new System.Windows.Forms.Button();
      this.themeCombo = new System.Windows.Forms.ComboBox();
      this.label7 = new System.Windows.Forms.Label();
      this.dieBackCombo = new System.Windows.Forms.ComboBox();
      this.dieBackLabel = new System.Windows.Forms.Label();
      this.dieForeCombo = new System.Windows.Forms.ComboBox();
      this.label8 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(0, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(100, 20);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(6, 32);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(102, 21);
      this.label2.Text = "Background Color";
      this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // backColorCombo
      // 
      this.backColorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.backColorCombo.Location = new System.Drawing.Point(112, 31);
      this.backColorCombo.Name = "backColorCombo";
      this.backColorCombo.Size = new System.Drawing.Size(104, 22);
      this.backColorCombo.TabIndex = 1;
      this.backColorCombo.SelectedIndexChanged += new System.EventHandler(this.backColorCombo_SelectedIndexChanged);
      // 
      // foreColorCombo
      // 
      this.foreColorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.foreColorCombo.Location = new System.Drawing.Point(112, 59);
      this.foreColorCombo.Name = "foreColorCombo";
      this.foreColorCombo.Size = new System.Drawing.Size(104, 22);
      this.foreColorCombo.TabIndex = 3;
      this.foreColorCombo.SelectedIndexChanged += new System.EventHandler(this.foreColorCombo_SelectedIndexChanged);
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(6, 60);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(102, 21);
      this.label3.Text = "Text Color";
      this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // buttonBackCombo
      // 
      this.buttonBackCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.buttonBackCombo.Location = new System.Drawing.Point(112, 87);
      this.buttonBackCombo.Name = "buttonBackCombo";
      this.buttonBackCombo.Size = new System.Drawing.Size(104, 22);
      this.buttonBackCombo.TabIndex = 6;
      this.buttonBackCombo.SelectedIndexChanged += new System.EventHandler(this.buttonBackCombo_SelectedIndexChanged);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(6, 88);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(102, 21);
      this.label4.Text = "Btn Background";
      this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // buttonForeCombo
      // 
      this.buttonForeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.buttonForeCombo.Location = new System.Drawing.Point(112, 115);
      this.buttonForeCombo.Name = "buttonForeCombo";
      this.buttonForeCombo.Size = new System.Drawing.Size(104, 22);
      this.buttonForeCombo.TabIndex = 9;
      this.buttonForeCombo.SelectedIndexChanged += new System.EventHandler(this.buttonForeCombo_SelectedIndexChanged);
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(6, 116);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(102, 21);
      this.label5.Text = "Button Text";
      this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // buttonOutlineCombo
      // 
      this.buttonOutlineCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.buttonOutlineCombo.Location = new System.Drawing.Point(112, 143);
      this.buttonOutlineCombo.Name = "buttonOutlineCombo";
      this.buttonOutlineCombo.Size = new System.Drawing.Size(104, 22);
      this.buttonOutlineCombo.TabIndex = 12;
      this.buttonOutlineCombo.SelectedIndexChanged += new System.EventHandler(this.buttonOutlineCombo_SelectedIndexChanged);
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(6, 144);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(102, 21);
      this.label6.Text = "Button Outline";
      this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // defaultButton
      // 
      this.defaultButton.Location = new System.Drawing.Point(6, 228);
      this.defaultButton.Name = "defaultButton";
      this.defaultButton.Size = new System.Drawing.Size(75, 25);
      this.defaultButton.TabIndex = 14;
      this.defaultButton.Text = "Default";
      this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Location = new System.Drawing.Point(141, 228);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 25);
      this.cancelButton.TabIndex = 16;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // okButton
      // 
      this.okButton.Location = new System.Drawing.Point(87, 228);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(27, 25);
      this.okButton.TabIndex = 17;
      this.okButton.Text = "dummy";
      this.okButton.Visible = false;
      // 
      // themeCombo
      // 
      this.themeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.themeCombo.Location = new System.Drawing.Point(112, 3);
      this.themeCombo.Name = "themeCombo";
      this.themeCombo.Size = new System.Drawing.Size(104, 22);
      this.themeCombo.TabIndex = 24;
      this.themeCombo.SelectedIndexChanged += new System.EventHandler(this.themeCombo_SelectedIndexChanged);
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(6, 4);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(102, 21);
      this.label7.Text = "Theme";
      this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // dieBackCombo
      // 
      this.dieBackCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.dieBackCombo.Location = new System.Drawing.Point(112, 171);
      this.dieBackCombo.Name = "dieBackCombo";
      this.dieBackCombo.Size = new System.Drawing.Size(104, 22);
      this.dieBackCombo.TabIndex = 32;
      this.dieBackCombo.SelectedIndexChanged += new System.EventHandler(this.dieBackCombo_SelectedIndexChanged);
      // 
      // dieBackLabel
      // 
      this.dieBackLabel.Location = new System.Drawing.Point(6, 172);
      this.dieBackLabel.Name = "dieBackLabel";
      this.dieBackLabel.Size = new System.Drawing.Size(102, 21);
      this.dieBackLabel.Text = "Die Background";
      this.dieBackLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // dieForeCombo
      // 
      this.dieForeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.dieForeCombo.Location = new System.Drawing.Point(112, 200);
      this.dieForeCombo.Name = "dieForeCombo";
      this.dieForeCombo.Size = new System.Drawing.Size(104, 22);
      this.dieForeCombo.TabIndex = 41;
      this.dieForeCombo.SelectedIndexChanged += new System.EventHandler(this.dieForeColor_SelectedIndexChanged);
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(6, 201);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(102, 21);
      this.label8.Text = "Die Foreground";
      this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // colorsPrompt
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(240, 294);
      this.Controls.Add(this.dieForeCombo);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.dieBackCombo);
      this.Controls.Add(this.dieBackLabel);
      this.Controls.Add(this.themeCombo);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.defaultButton);
      this.Controls.Add(this.buttonOutlineCombo);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.buttonForeCombo);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.buttonBackCombo);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.foreColorCombo);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.backColorCombo);
      this.Controls.Add(this.label2);
      this.ForeColor = System.Drawing.SystemColors.WindowText;
      this.Name = "colorsPrompt";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.formClosing);
      this.ResumeLayout(false);

      }
    #endregion
}
  #if COMMON
  #else
}
  #endif
