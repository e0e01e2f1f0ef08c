/*
 * Shows a fixed-size registration dialog that collects an owner name and a registration code. Its
 * Register and Trial clicks, and the form's closing, are passed on to the static registration
 * handlers. The license-type combo chooses between "PC only" and "PC with PocketPC" and writes
 * that choice to common.platform. The combo can only be changed when ceRAPI.present() reports a
 * device; in PocketPC mode the owner name comes from the device's registry and cannot be edited.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalbeTro
{
	/// <summary>
	/// 	Registration form, where users can input their registration code
	///		or click on the trial button
	/// </summary>
	
	public class registrationForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label title;
		public System.Windows.Forms.Label mainText;
		public System.Windows.Forms.Label ownerNameLabel;
		public System.Windows.Forms.Label regCodeLabel;
		public System.Windows.Forms.TextBox ownerNameValue;
		public System.Windows.Forms.TextBox regCode;
		public System.Windows.Forms.Button registerButton;
		public System.Windows.Forms.Button trialButton;
		public System.Windows.Forms.Label subText;
		private System.Windows.Forms.ComboBox licenseTypeCombo;
		public System.Windows.Forms.Label licenseTypeLabel;
		private System.ComponentModel.Container components;
		
		public registrationForm()
		{
			InitializeComponent();
			
			AcceptButton = registerButton;
			
			// The combo is still disabled at this point, so the SelectedIndexChanged this causes
			// does not reach setLicenseType.
			if (common.platform.PConly)
			{
				this.licenseTypeCombo.SelectedIndex = 0;
			}
			else
			{
				this.licenseTypeCombo.SelectedIndex = 1;
			}
			
		}
		
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(registrationForm));
			this.title = new System.Windows.Forms.Label();
			this.mainText = new System.Windows.Forms.Label();
			this.ownerNameLabel = new System.Windows.Forms.Label();
			this.regCodeLabel = new System.Windows.Forms.Label();
			this.ownerNameValue = new System.Windows.Forms.TextBox();
			this.regCode = new System.Windows.Forms.TextBox();
			this.registerButton = new System.Windows.Forms.Button();
			this.trialButton = new System.Windows.Forms.Button();
			this.subText = new System.Windows.Forms.Label();
			this.licenseTypeLabel = new System.Windows.Forms.Label();
			this.licenseTypeCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();

			// 
			// title
			// 
			this.title.Font = new Font(
						"Microsoft Sans Serif", 
						15.75f, 
						FontStyle.Bold, 
						GraphicsUnit.Point, 
						((byte)(0))
					);
			this.title.Location = new System.Drawing.Point(0, 16);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(480, 32);
			this.title.TabIndex = 0;
			this.title.Text = "Your PC is not properly registered.";
			this.title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// 
			// mainText
			// 
			this.mainText.Location = new System.Drawing.Point(16, 48);
			this.mainText.Name = "mainText";
			this.mainText.Size = new System.Drawing.Size(448, 160);
			this.mainText.TabIndex = 1;
			this.mainText.Text = resources.GetString("mainText.Text");
			this.mainText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			//
			// licenseTypeLabel
			//
			this.licenseTypeLabel.Font = new Font(
											"Microsoft Sans Serif", 
											12, 
											FontStyle.Regular,
									 		GraphicsUnit.Point, 
											((Byte)(0))
										);
			this.licenseTypeLabel.Location = new System.Drawing.Point(19, 319);
			this.licenseTypeLabel.Name = "licenseTypeLabel";
			this.licenseTypeLabel.Size = new System.Drawing.Size(173, 24);
			this.licenseTypeLabel.TabIndex = 9;
			this.licenseTypeLabel.Text = "License Type";
			this.licenseTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			// 
			// ownerNameLabel
			// 
			this.ownerNameLabel.Font = new Font(
										"Microsoft Sans Serif", 
										12, 
										FontStyle.Regular,
										GraphicsUnit.Point, 
										((Byte)(0))
									);
			this.ownerNameLabel.Location = new System.Drawing.Point(27, 227);
			this.ownerNameLabel.Name = "ownerNameLabel";
			this.ownerNameLabel.Size = new System.Drawing.Size(165, 32);
			this.ownerNameLabel.TabIndex = 2;
			this.ownerNameLabel.Text = "Owner Name";
			this.ownerNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			// 
			// regCodeLabel
			// 
			this.regCodeLabel.Font = new Font(
										"Microsoft Sans Serif", 
										12, 
										FontStyle.Regular, 
										GraphicsUnit.Point, 
										((Byte)(0))
									);
			this.regCodeLabel.Location = new System.Drawing.Point(23, 271);
			this.regCodeLabel.Name = "regCodeLabel";
			this.regCodeLabel.Size = new System.Drawing.Size(169, 34);
			this.regCodeLabel.TabIndex = 3;
			this.regCodeLabel.Text = "Registration Code";
			this.regCodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			// 
			// ownerNameValue
			// 
			this.ownerNameValue.Font = new Font(
											"Microsoft Sans Serif", 
											12, 
											FontStyle.Regular, 
											GraphicsUnit.Point, 
											((Byte)(0))
										);
			this.ownerNameValue.Location = new System.Drawing.Point(198, 230);
			this.ownerNameValue.Name = "ownerNameValue";
			this.ownerNameValue.Size = new System.Drawing.Size(266, 26);
			this.ownerNameValue.TabIndex = 4;
			 
			// 
			// regCode
			// 
			this.regCode.Font = new Font(
									"Microsoft Sans Serif", 
									12, 
									FontStyle.Regular, 
									GraphicsUnit.Point, 
									((Byte)(0))
								);
			this.regCode.Location = new System.Drawing.Point(198, 275);
			this.regCode.Name = "regCode";
			this.regCode.Size = new System.Drawing.Size(266, 26);
			this.regCode.TabIndex = 5;

			//
			// licenseTypeCombo
			//
			this.licenseTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.licenseTypeCombo.Items.AddRange(new object[]{"PC only", "PC with PocketPC"});
			this.licenseTypeCombo.Enabled = false;
			this.licenseTypeCombo.Location = new System.Drawing.Point(198, 320);
			this.licenseTypeCombo.Name = "licenseTypeCombo";
			this.licenseTypeCombo.Size = new System.Drawing.Size(266, 21);
			this.licenseTypeCombo.TabIndex = 10;
			this.licenseTypeCombo.SelectedIndexChanged += 
				new System.EventHandler(this.licenseTypeComboChanged);

			// 
			// registerButton
			// 
			this.registerButton.Font = new Font(
											"Microsoft Sans Serif", 
											12, 
											FontStyle.Bold, 
											GraphicsUnit.Point, 
											((Byte)(0))
										);
			this.registerButton.Location = new System.Drawing.Point(19, 367);
			this.registerButton.Name = "registerButton";
			this.registerButton.Size = new System.Drawing.Size(112, 32);
			this.registerButton.TabIndex = 6;
			this.registerButton.Text = "Register";
			this.registerButton.Click += 
				new System.EventHandler(this.registerButton_Click);
			
			// 
			// trialButton
			// 
			this.trialButton.Font = new Font(
										"Microsoft Sans Serif", 
										12, 
										FontStyle.Bold, 
										GraphicsUnit.Point, 
										((Byte)(0))
									);
			this.trialButton.Location = 
				new System.Drawing.Point(352, 367);
			this.trialButton.Name = "trialButton";
			this.trialButton.Size = new System.Drawing.Size(112, 32);
			this.trialButton.TabIndex = 7;
			this.trialButton.Text = "Trial";
			this.trialButton.Click += new System.EventHandler(this.trialButton_Click);
			
			// 
			// subText
			// 
			this.subText.Location = new System.Drawing.Point(2, 402);
			this.subText.Name = "subText";
			this.subText.Size = new System.Drawing.Size(478, 64);
			this.subText.TabIndex = 8;
			this.subText.Text = "If you do not have a registration code or you wish to purchase a PC-only "
				+ "version of this game, refer to the README.RTF file in the installation kit for instructions "
				+ "on where you can purchase a copy.";
			this.subText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			// 
			// RegistrationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(482, 596);
			this.Controls.Add(this.licenseTypeCombo);
			this.Controls.Add(this.licenseTypeLabel);
			this.Controls.Add(this.subText);
			this.Controls.Add(this.trialButton);
			this.Controls.Add(this.registerButton);
			this.Controls.Add(this.regCode);
			this.Controls.Add(this.ownerNameValue);
			this.Controls.Add(this.regCodeLabel);
			this.Controls.Add(this.ownerNameLabel);
			this.Controls.Add(this.mainText);
			this.Controls.Add(this.title);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximumSize = new System.Drawing.Size(488, 622);
			this.MinimumSize = new System.Drawing.Size(488, 622);
			this.Name = "registrationForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "DalbeTro Registration";
			this.Load += new System.EventHandler(this.formLoad);
			this.Closing += new CancelEventHandler(this.registrationFormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		
		private void registerButton_Click(object sender, System.EventArgs e)
		{
			registration.registerButton();
		}
		
		
		private void trialButton_Click(object sender, System.EventArgs e)
		{
			registration.trialButton();
		}
		
		
		private void registrationFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			registration.closing();
		}
		
		
		private void licenseTypeComboChanged(object sender, System.EventArgs e)
		{
			// Changes made while the combo is disabled, such as the index set in the constructor
			// and at the start of formLoad, are ignored here, so common.platform is not replaced
			// before formLoad has decided whether the combo is enabled.
			if (this.licenseTypeCombo.Enabled)
			{
				setLicenseType();
			}
		}
		

		private void formLoad(object sender, System.EventArgs e)
		{
			// Syncs the combo with the current platform before any enabling, so the guard in
			// licenseTypeComboChanged skips this change.
			this.licenseTypeCombo.SelectedIndex = (common.platform.PConly ? 0 : 1);
			if (ceRAPI.present())
			{
				this.licenseTypeCombo.Enabled = true;
			}
			else
			{
				this.licenseTypeCombo.Enabled = false;
			}
			
			// Called directly because the index changes above were skipped by the disabled-combo
			// guard.
			setLicenseType();
		}
		
		
		private void setLicenseType()
		{
			// Index 0 is "PC only" and index 1 is "PC with PocketPC", following the order of the
			// Items added in InitializeComponent.
			if (this.licenseTypeCombo.SelectedIndex == 0)
			{
				common.platform = new platforms(platforms.types.PConly);
				this.ownerNameValue.Text = "";
				this.ownerNameValue.Enabled = true;
			}
			else
			{
				common.platform = new platforms(platforms.types.PCwithPDA);
				this.ownerNameValue.Enabled = false;
				// The owner name is read from the device's ControlPanel\Owner registry value, and
				// the disabled field keeps it from being edited.
				this.ownerNameValue.Text = ceRAPI.getRegValue("ControlPanel\\Owner", "Owner");
			}
		}
	}
}
