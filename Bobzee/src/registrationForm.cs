/*
 * A registration prompt that shows the owner name in a disabled box, takes a registration code and
 * offers Register and Trial buttons. The soft input panel is switched on only while the code box
 * has focus. Each button click and the form's Closing event first hides that panel and then hands
 * control to a static method on registration, which does the actual work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DalbeTro {

	/// <summary>
	/// Summary description for registrationForm.
	/// </summary>
	public class registrationForm : System.Windows.Forms.Form {
		public System.Windows.Forms.Label	title;
		public System.Windows.Forms.Label	mainText;
		public System.Windows.Forms.Label	ownerNameLabel;
		public System.Windows.Forms.TextBox	ownerNameValue;
		public Microsoft.WindowsCE.Forms.InputPanel	inputPanel;
		public System.Windows.Forms.Label	regCodeLabel;
		public System.Windows.Forms.TextBox	regCode;
		public System.Windows.Forms.Button	registerButton;
		public System.Windows.Forms.Button	trialButton;
		private System.Windows.Forms.ToolBar toolBar1;
		public  System.Windows.Forms.Label	subText;

		public registrationForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Handlers are attached only after InitializeComponent, because the controls do not
			// exist before it runs.
			regCode.LostFocus+= new System.EventHandler(this.regCodeLostFocus);
			regCode.GotFocus+= new System.EventHandler(this.regCodeGotFocus);
			registerButton.Click+= new System.EventHandler(this.registerButton_Click);
			trialButton.Click+= new System.EventHandler(this.trialButton_Click);
			// InitializeComponent turns AutoScroll on, so this overrides it in portrait only.
			if( system.isPortrait() ){
				this.AutoScroll= false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.title = new System.Windows.Forms.Label();
			this.mainText = new System.Windows.Forms.Label();
			this.ownerNameLabel = new System.Windows.Forms.Label();
			this.ownerNameValue = new System.Windows.Forms.TextBox();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
			this.regCodeLabel = new System.Windows.Forms.Label();
			this.regCode = new System.Windows.Forms.TextBox();
			this.registerButton = new System.Windows.Forms.Button();
			this.trialButton = new System.Windows.Forms.Button();
			this.subText = new System.Windows.Forms.Label();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.SuspendLayout();
			// 
			// title
			// 
			this.title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.title.Location = new System.Drawing.Point(8, 8);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(207, 16);
			this.title.Text = "Your device is not registered.";
			this.title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mainText
			// 
			this.mainText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.mainText.Location = new System.Drawing.Point(8, 105);
			this.mainText.Name = "mainText";
			this.mainText.Size = new System.Drawing.Size(207, 80);
			this.mainText.Text = "To use the full version of this game, you must enter the Registration Code you received for your PocketPC.  Otherwise, you may use this software in \'trial\' mode, with limited capabilities.";
			// 
			// ownerNameLabel
			// 
			this.ownerNameLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.ownerNameLabel.Location = new System.Drawing.Point(8, 33);
			this.ownerNameLabel.Name = "ownerNameLabel";
			this.ownerNameLabel.Size = new System.Drawing.Size(88, 16);
			this.ownerNameLabel.Text = "Owner Name";
			// 
			// ownerNameValue
			// 
			this.ownerNameValue.Enabled = false;
			this.ownerNameValue.Location = new System.Drawing.Point(96, 31);
			this.ownerNameValue.Name = "ownerNameValue";
			this.ownerNameValue.Size = new System.Drawing.Size(119, 21);
			this.ownerNameValue.TabIndex = 5;
			// 
			// regCodeLabel
			// 
			this.regCodeLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.regCodeLabel.Location = new System.Drawing.Point(8, 57);
			this.regCodeLabel.Name = "regCodeLabel";
			this.regCodeLabel.Size = new System.Drawing.Size(120, 17);
			this.regCodeLabel.Text = "Registration Code";
			// 
			// regCode
			// 
			this.regCode.Location = new System.Drawing.Point(127, 55);
			this.regCode.Name = "regCode";
			this.regCode.Size = new System.Drawing.Size(88, 21);
			this.regCode.TabIndex = 3;
			// 
			// registerButton
			// 
			this.registerButton.Location = new System.Drawing.Point(8, 81);
			this.registerButton.Name = "registerButton";
			this.registerButton.Size = new System.Drawing.Size(88, 22);
			this.registerButton.TabIndex = 2;
			this.registerButton.Text = "Register";
			// 
			// trialButton
			// 
			this.trialButton.Location = new System.Drawing.Point(127, 81);
			this.trialButton.Name = "trialButton";
			this.trialButton.Size = new System.Drawing.Size(88, 22);
			this.trialButton.TabIndex = 1;
			this.trialButton.Text = "Trial";
			// 
			// subText
			// 
			this.subText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.subText.Location = new System.Drawing.Point(8, 184);
			this.subText.Name = "subText";
			this.subText.Size = new System.Drawing.Size(207, 72);
			this.subText.Text = "If you do not have a registration code or you wish to purchase a PC-only version of this game, refer to the README.RTF file in the installation kit for instructions on where you can purchase a copy.";
			// 
			// toolBar1
			// 
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolBar1.Name = "toolBar1";
			// 
			// registrationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.subText);
			this.Controls.Add(this.trialButton);
			this.Controls.Add(this.registerButton);
			this.Controls.Add(this.regCode);
			this.Controls.Add(this.regCodeLabel);
			this.Controls.Add(this.ownerNameValue);
			this.Controls.Add(this.ownerNameLabel);
			this.Controls.Add(this.mainText);
			this.Controls.Add(this.title);
			this.Name = "registrationForm";
			this.Text = "DalbeTro Registration";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.registrationFormClosing);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void registerButton_Click(object sender, System.EventArgs e) {
			// Hides the soft keyboard before registration.registerButton runs, so it is closed
			// whatever that call does next.
			if( inputPanel.Enabled ){
				inputPanel.Enabled= false;
			}
			registration.registerButton();
		}

		private void trialButton_Click(object sender, System.EventArgs e) {
			if( inputPanel.Enabled ){
				inputPanel.Enabled= false;
			}
			registration.trialButton();
		}

		/// <summary>
		/// The panel follows regCode's focus alone; ownerNameValue is disabled and can never get
		/// focus to raise it.
		/// </summary>
		private void regCodeGotFocus(object sender, System.EventArgs e) {
			if( ! inputPanel.Enabled ){
				inputPanel.Enabled= true;
			}
		}

		private void regCodeLostFocus(object sender, System.EventArgs e) {
			if( inputPanel.Enabled ){
				inputPanel.Enabled= false;
			}
		}

		/// <summary>
		/// Wired in InitializeComponent rather than the constructor; e.Cancel is left untouched
		/// here.
		/// </summary>
		private void registrationFormClosing(object sender, System.ComponentModel.CancelEventArgs e) {
			if( inputPanel.Enabled ){
				inputPanel.Enabled= false;
			}
			registration.closing();
		}
	}
}
