/*
 * Shows a word with a combo of its definitions, a text box for the chosen definition, and a
 * synonym combo beside a Back button. Each form event is passed straight to a static wordNet
 * method, and closing the window is handled the same way as OK. configureDisplay, run on every
 * resize, picks a layout for square, landscape or portrait screens, and the static currentWidth
 * makes it relayout only when the display width changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalbeTro
{
	public class wordNetForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so it is shared by all instances; -1 never equals a real width, so the next
		/// configureDisplay always lays out.
		/// </summary>
		private static int currentWidth = -1;

		public System.Windows.Forms.ComboBox definitions;
		public System.Windows.Forms.Label word;
		public System.Windows.Forms.ComboBox synonyms;
		public System.Windows.Forms.Button backButton;
		public System.Windows.Forms.Label synLabel;
		public System.Windows.Forms.TextBox definition;
		public System.Windows.Forms.Button okButton;

		 /// <summary>
		 /// currentWidth is reset so the first resize of each new form applies a layout.
		 /// </summary>
		 public wordNetForm()
		{
			//
			// Required for Windows Form Designer support
			//
			currentWidth = -1;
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
			this.definitions = new System.Windows.Forms.ComboBox();
			this.word = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.synonyms = new System.Windows.Forms.ComboBox();
			this.backButton = new System.Windows.Forms.Button();
			this.synLabel = new System.Windows.Forms.Label();
			this.definition = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// definitions
			// 
			this.definitions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.definitions.Location = new System.Drawing.Point(8, 32);
			this.definitions.Name = "definitions";
			this.definitions.Size = new System.Drawing.Size(224, 22);
			this.definitions.TabIndex = 6;
			this.definitions.SelectedIndexChanged += new System.EventHandler(this.definitions_SelectedIndexChanged);
			// 
			// word
			// 
			this.word.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.word.Location = new System.Drawing.Point(8, 8);
			this.word.Name = "word";
			this.word.Size = new System.Drawing.Size(224, 24);
			this.word.Text = "label1";
			this.word.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(200, 56);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(32, 32);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "dummy";
			this.okButton.Visible = false;
			// 
			// synonyms
			// 
			this.synonyms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.synonyms.Location = new System.Drawing.Point(48, 260);
			this.synonyms.Name = "synonyms";
			this.synonyms.Size = new System.Drawing.Size(128, 22);
			this.synonyms.TabIndex = 3;
			this.synonyms.SelectedIndexChanged += new System.EventHandler(this.synonyms_SelectedIndexChanged);
			// 
			// backButton
			// 
			this.backButton.Location = new System.Drawing.Point(184, 258);
			this.backButton.Name = "backButton";
			this.backButton.Size = new System.Drawing.Size(40, 22);
			this.backButton.TabIndex = 2;
			this.backButton.Text = "Back";
			// 
			// synLabel
			// 
			this.synLabel.Location = new System.Drawing.Point(8, 262);
			this.synLabel.Name = "synLabel";
			this.synLabel.Size = new System.Drawing.Size(40, 16);
			this.synLabel.Text = "Go to";
			// 
			// definition
			// 
			this.definition.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular);
			this.definition.Location = new System.Drawing.Point(8, 64);
			this.definition.Multiline = true;
			this.definition.Name = "definition";
			this.definition.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.definition.Size = new System.Drawing.Size(224, 192);
			this.definition.TabIndex = 0;
			this.definition.Text = "textBox1";
			this.definition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.definitionKeyPress);
			// 
			// wordNetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 288);
			this.Controls.Add(this.definition);
			this.Controls.Add(this.synLabel);
			this.Controls.Add(this.backButton);
			this.Controls.Add(this.synonyms);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.word);
			this.Controls.Add(this.definitions);
			this.Name = "wordNetForm";
			this.Text = "DalbeTro";
			this.Activated += new System.EventHandler(this.activated);
			this.Resize += new System.EventHandler(this.resized);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.formClosing);
			this.ResumeLayout(false);

		}
		#endregion
		private void definitions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			wordNet.definitions_indexChanged();
		}

		private void synonyms_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			wordNet.synonyms_indexChanged();
		}

		private void definitionKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Marking every key press as handled stops typing from changing the text, while
			// scrolling still works.
			e.Handled = true;
		}

		private void activated(object sender, System.EventArgs e)
		{
			wordNet.activated();
		}

		/// <summary>
		/// Any way of closing the form goes through wordNet.okButton_click.
		/// </summary>
		private void formClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			wordNet.okButton_click(sender);
		}

		private void resized(object sender, System.EventArgs e)
		{
			configureDisplay(); 
		}
		

		/// <summary>
		/// The three checks are separate ifs, not else-ifs, so if more than one is true the later
		/// one's positions and sizes win. Square keeps the current widths, landscape widens to the
		/// 320-pixel layout and portrait restores the designer's layout; wordNet.resized runs only
		/// when the width changed.
		/// </summary>
		private void configureDisplay() 
		{
			if (system.displayWidth() != currentWidth)
			{
				currentWidth = system.displayWidth();
			
				if (system.isSquare()) 
				{
					this.SuspendLayout();
					this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi; 

					this.synonyms.Location = new System.Drawing.Point(48, 190);
					this.backButton.Location = new System.Drawing.Point(184, 188);
					this.synLabel.Location = new System.Drawing.Point(8, 192);
					this.definition.Size = new System.Drawing.Size(224, 120);
					this.ResumeLayout(false);
				}


				if (system.isLandscape()) 
				{
					this.SuspendLayout();
					this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi; 

					this.synonyms.Location = new System.Drawing.Point(48, 190);
					this.backButton.Location = new System.Drawing.Point(184, 188);
					this.synLabel.Location = new System.Drawing.Point(8, 192);
					this.definition.Size = new System.Drawing.Size(224, 120);

					// Keeps equal margins on a 320-pixel width: with Left 8, the width is 320 - 16
					// = 304.
					this.word.Width = 320 - 2 * word.Left;
					this.definitions.Width = 320 - 2 * definitions.Left;
					this.definition.Width = 320 - 2 * definition.Left;

					this.ResumeLayout(false);
				}

				if(system.isPortrait()) 
				{
					this.SuspendLayout();
					this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi; 
					
					this.synonyms.Location = new System.Drawing.Point(48, 260);
					this.backButton.Location = new System.Drawing.Point(184, 258);
					this.synLabel.Location = new System.Drawing.Point(8, 262);
					this.definition.Size = new System.Drawing.Size(224, 192);

					this.word.Width = 224;
					this.definitions.Width = 224;
					this.definition.Width = 224;

					this.ResumeLayout(false);
				}

				wordNet.resized(); 
			}
		}			
	}
}
