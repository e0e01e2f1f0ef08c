/*
 * Shows a registration screen with the owner name, which the player cannot edit, a registration
 * code box, and Register and Trial buttons. Focus on the code box turns on the soft input panel.
 * Each button and the closing of the form turn the panel off first and then call the matching
 * static method on registration, which does the actual work. On a portrait display the form's
 * scrolling is turned off.
 */
#define INTELLI

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DalbeTro
{
	#region registrationForm
	/// <summary>
	/// Summary description for registrationForm.
	/// </summary>
	public class registrationForm : System.Windows.Forms.Form
	{
		#region variables
		public System.Windows.Forms.Label title;
		public System.Windows.Forms.Label mainText;
		public System.Windows.Forms.Label ownerNameLabel;
		/// <summary>
		/// Disabled at design time, so the player cannot edit it; it is public, so its text can be
		/// set from outside the form.
		/// </summary>
		public System.Windows.Forms.TextBox ownerNameValue;
		/// <summary>
		/// Its Enabled property is the show/hide switch that all four panel handlers toggle.
		/// </summary>
		public InputPanel inputPanel;
		public System.Windows.Forms.Label regCodeLabel;
		public System.Windows.Forms.TextBox regCode;
		public System.Windows.Forms.Button registerButton;
		public System.Windows.Forms.Button trialButton;
		private System.Windows.Forms.ToolBar toolBar1;
		public System.Windows.Forms.Label subText;
		#endregion
		#region constructor
		/// <summary>
		/// The handlers are attached only after InitializeComponent, because the controls are null
		/// until it has created them.
		/// </summary>
		public registrationForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Focus handlers show the soft input panel only while regCode has focus.
			regCode.LostFocus+=new EventHandler(regCodeLostFocus);
			regCode.GotFocus+=new EventHandler(regCodeGotFocus);
			registerButton.Click+=new EventHandler(registerButton_Click);
			trialButton.Click+=new EventHandler(trialButton_Click);
			// turn off the scroll bar for the portrait display
			if (system.isPortrait()) {
			// This overrides the AutoScroll = true that InitializeComponent sets, so the order of
			// these two steps matters.
			AutoScroll = false;
			}
		}
		#endregion
		#region dispose
		protected override void Dispose( bool disposing )
		{
			// This logs the same "statusForm:Dispose" text as the status form, so the two
			// disposals look alike in the log.
			system.registerEvent(-1,"statusForm:Dispose");
			base.Dispose( disposing );
		}
		#endregion
		#region initializeComponent
		private void InitializeComponent()
		{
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
			this.mainText.Text = "To use the full version of this game, you must enter the Registration Code you receive" +
				"d for your PocketPC.  Otherwise, you may use this software in 'trial' mode, with " +
				"limited capabilities.";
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
			this.subText.Text = "If you do not have a registration code or you wish to purchase a PC-only version of" +
				" this game, refer to the README.RTF file in the installation kit for instructions" +
				" on where you can purchase a copy.";
			// 
			// toolBar1
			// 
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolBar1.Name = "toolBar1";
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F,96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// 
			// registrationForm
			// 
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
			this.Closing+=new CancelEventHandler(registrationFormClosing);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Each exit path hides the input panel before handing off to registration, so the panel
		/// does not stay up over the next screen.
		/// </summary>
		private void registerButton_Click(object sender, EventArgs e)
		{
			// just close it if opened
			if (inputPanel.Enabled) {
				inputPanel.Enabled=false;
			}
			registration.registerButton();
		}
		private void trialButton_Click(object sender, EventArgs e)
		{
			// just close it if opened
			if (inputPanel.Enabled) {
				inputPanel.Enabled=false;
			}
			registration.trialButton();
		}
		private void regCodeGotFocus(object sender, EventArgs e)
		{
			if (!inputPanel.Enabled) {
				inputPanel.Enabled=true;
			}
		}
		private void regCodeLostFocus(object sender, EventArgs e)
		{
			// just close it if opened
			if (inputPanel.Enabled) {
				inputPanel.Enabled=false;
			}
		}
		/// <summary>
		/// Closing hides the panel too, then calls registration.closing whichever way the form
		/// closes.
		/// </summary>
		private void registrationFormClosing(object sender, CancelEventArgs e)
		{
			// just close it if opened
			if (inputPanel.Enabled) {
				inputPanel.Enabled=false;
			}
			registration.closing();
		}
	}
	#endregion
}
