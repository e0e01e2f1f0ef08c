/*
 * Builds a dialog that shows a word, a drop-down of definitions, the chosen definition's text and
 * a synonym drop-down, and passes each user event to static methods of wordNet. Selection changes,
 * activation and closing each call a matching wordNet method. Resizing redoes the control layout
 * only when system reports a display width different from the one cached in the static
 * currentWidth.
 */
namespace DalbeTro
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	
	/*
	** This module defines all controls and logic associated with
	** wordNet dialog form.
	*/
	public class wordNetForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ComboBox definitions;
		public System.Windows.Forms.Label word;
		public System.Windows.Forms.ComboBox synonyms;
		public System.Windows.Forms.Button backButton;
		public System.Windows.Forms.Label synLabel;
		public System.Windows.Forms.TextBox definition;
		public System.Windows.Forms.Button okButton;
		public wordNetForm()
		{
			// Setting the shared cached width back to -1 means the first width check after
			// construction never matches a real width, so the layout always runs at least once.
			currentWidth = -1;
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		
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
			this.definitions.SelectedIndexChanged += new System.EventHandler(definitions_SelectedIndexChanged);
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
			this.synonyms.SelectedIndexChanged += new System.EventHandler(synonyms_SelectedIndexChanged);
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
			this.definition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(definitionKeyPress);
			// 
			// wordNetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 288);
			this.Controls.Add(definition);
			this.Controls.Add(synLabel);
			this.Controls.Add(backButton);
			this.Controls.Add(synonyms);
			this.Controls.Add(okButton);
			this.Controls.Add(word);
			this.Controls.Add(definitions);
			this.Name = "wordNetForm";
			this.Text = "DalbeTro";
			this.Activated += new System.EventHandler(activated);
			this.Resize += new System.EventHandler(resized);
			this.Closing += new System.ComponentModel.CancelEventHandler(formClosing);
			this.ResumeLayout(false);
		}
		
		private void definitions_SelectedIndexChanged(object sender, EventArgs e)
		{
			wordNet.definitions_indexChanged();
		}
		private void synonyms_SelectedIndexChanged(object sender, EventArgs e)
		{
			wordNet.synonyms_indexChanged();
		}
		private void definitionKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Marking every key press as handled stops typed characters from being inserted, so
			// the definition text cannot be typed over.
			e.Handled = true;
		}
		private void activated(object sender, EventArgs e)
		{
			wordNet.activated();
		}
		private void formClosing(object sender, CancelEventArgs e)
		{
			// Closing is sent to the same wordNet handler as an OK click, with the form as sender.
			// The close is not cancelled here.
			wordNet.okButton_click(sender);
		}
		private void resized(object sender, EventArgs e)
		{
			configureDisplay();
		}
		private void configureDisplay()
		{
			// A resize that changes only the height keeps the cached width, so the layout is left
			// as it is.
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
				// This test runs after the square one, so when both pass, the landscape sizes are
				// applied last. The three widths fill 320 pixels minus equal margins: a Left of 8
				// gives 320 - 16 = 304.
				if (system.isLandscape())
				{
					this.SuspendLayout();
					this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
					this.synonyms.Location = new System.Drawing.Point(48, 190);
					this.backButton.Location = new System.Drawing.Point(184, 188);
					this.synLabel.Location = new System.Drawing.Point(8, 192);
					this.definition.Size = new System.Drawing.Size(224, 120);
					word.Width         = 320 - 2*word.Left;
					definitions.Width  = 320 - 2*definitions.Left;
					definition.Width   = 320 - 2*definition.Left;
					this.ResumeLayout(false);
				}
				if (system.isPortrait())
				{
					this.SuspendLayout();
					this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
					this.synonyms.Location = new System.Drawing.Point(48, 260);
					this.backButton.Location = new System.Drawing.Point(184, 258);
					this.synLabel.Location = new System.Drawing.Point(8, 262);
					this.definition.Size = new System.Drawing.Size(224, 192);
					word.Width         = 224;
					definitions.Width  = 224;
					definition.Width   = 224;
					this.ResumeLayout(false);
				}
				// wordNet is told about the resize only after a width change, once the controls
				// are already in place.
				wordNet.resized();
			}
		}
		static private int currentWidth = -1;
	}
}
