    /*
     * Shows a word's definitions and synonyms in a small form whose controls are public fields,
     * and hands every list change, activation, close and resize to static wordNet methods. The
     * controls start in a portrait layout of 240 by 288 client pixels. Each Resize calls
     * configureDisplay, which compares the screen width with the static currentWidth and lays the
     * controls out again only when that width has changed, then calls wordNet.resized. Because
     * currentWidth is shared by all instances, the constructor resets it before building the
     * controls, so a newly opened form is always laid out.
     */
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    namespace DalbeTro
        {
        /// <summary>
        /// Window that shows a word's definitions and synonyms. Events are passed on to the static
        /// wordNet handlers.
        /// </summary>
        public class wordNetForm : Form
            {
            /// <summary>
            /// Static and reset to -1 on each new form, so the first configureDisplay always lays
            /// out the controls.
            /// </summary>
            private static int currentWidth = -1;
            /// <summary>
            /// Public, so code outside the form can set and read the word, the definition list, the
            /// definition text and the synonym list.
            /// </summary>
            public ComboBox definitions;
            public Label word;
            public ComboBox synonyms;
            public Button backButton;
            public Label synLabel;
            public TextBox definition;
            public Button okButton;
    
            public wordNetForm()
                {
                currentWidth = -1;
                InitializeComponent();
                }
    
            protected override void Dispose(bool disposing)
                {
                base.Dispose(disposing);
                }
    
            /// <summary>
            /// The positions set here are the portrait layout, and configureDisplay's portrait
            /// branch repeats the same numbers, so a change to one must be copied to the other.
            /// </summary>
            private void InitializeComponent()
                {
                definitions = new System.Windows.Forms.ComboBox();
                word = new System.Windows.Forms.Label();
                okButton = new System.Windows.Forms.Button();
                synonyms = new System.Windows.Forms.ComboBox();
                backButton = new System.Windows.Forms.Button();
                synLabel = new System.Windows.Forms.Label();
                definition = new System.Windows.Forms.TextBox();
                SuspendLayout();
                // 
                // definitions
                // 
                definitions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                definitions.Location = new System.Drawing.Point(8,32);
                definitions.Name = "definitions";
                definitions.Size = new System.Drawing.Size(224,22);
                definitions.TabIndex = 6;
                definitions.SelectedIndexChanged += new System.EventHandler(definitions_SelectedIndexChanged);
                // 
                // word
                // 
                word.Font = new System.Drawing.Font("Tahoma",11.25f,System.Drawing.FontStyle.Bold);
                word.Location = new System.Drawing.Point(8,8);
                word.Name = "word";
                word.Size = new System.Drawing.Size(224,24);
                word.Text = "label1";
                word.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                // 
                // okButton
                // 
                okButton.Location = new System.Drawing.Point(200,56);
                okButton.Name = "okButton";
                okButton.Size = new System.Drawing.Size(32,32);
                okButton.TabIndex = 4;
                okButton.Text = "dummy";
                okButton.Visible = false;
                // 
                // synonyms
                // 
                synonyms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                synonyms.Location = new System.Drawing.Point(48,260);
                synonyms.Name = "synonyms";
                synonyms.Size = new System.Drawing.Size(128,22);
                synonyms.TabIndex = 3;
                synonyms.SelectedIndexChanged += new System.EventHandler(synonyms_SelectedIndexChanged);
                // 
                // backButton
                // 
                backButton.Location = new System.Drawing.Point(184,258);
                backButton.Name = "backButton";
                backButton.Size = new System.Drawing.Size(40,22);
                backButton.TabIndex = 2;
                backButton.Text = "Back";
                // 
                // synLabel
                // 
                synLabel.Location = new System.Drawing.Point(8,262);
                synLabel.Name = "synLabel";
                synLabel.Size = new System.Drawing.Size(40,16);
                synLabel.Text = "Go to";
                // 
                // definition
                // 
                definition.Font = new System.Drawing.Font("Tahoma",9.75f,System.Drawing.FontStyle.Regular);
                definition.Location = new System.Drawing.Point(8,64);
                definition.Multiline = true;
                definition.Name = "definition";
                definition.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                definition.Size = new System.Drawing.Size(224,192);
                definition.TabIndex = 0;
                definition.Text = "textBox1";
                definition.KeyPress += new KeyPressEventHandler(definitionKeyPress);
                // 
                // wordNetForm
                // 
                AutoScaleDimensions = new System.Drawing.SizeF(96f,96f);
                AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                ClientSize = new System.Drawing.Size(240,288);
                Controls.Add(definition);
                Controls.Add(synLabel);
                Controls.Add(backButton);
                Controls.Add(synonyms);
                Controls.Add(okButton);
                Controls.Add(word);
                Controls.Add(definitions);
                Name = "wordNetForm";
                Text = "DalbeTro";
                Activated += new EventHandler(activated);
                Resize += new EventHandler(resized);
                Closing += formClosing;
                ResumeLayout(false);
                }
    
            private void definitions_SelectedIndexChanged(object sender,EventArgs e)
                {
                wordNet.definitions_indexChanged();
                }
    
            private void synonyms_SelectedIndexChanged(object sender,EventArgs e)
                {
                wordNet.synonyms_indexChanged();
                }
    
            private void definitionKeyPress(object sender,KeyPressEventArgs e)
                {
                // Marking every key as handled makes the definition text box read-only for typing.
                e.Handled = true;
                }
    
            private void activated(object sender,EventArgs e)
                {
                wordNet.activated();
                }
    
            private void formClosing(object sender,CancelEventArgs e)
                {
                // Closing the window runs the same path as the OK button.
                wordNet.okButton_click(sender);
                }
    
            private void resized(object sender,EventArgs e)
                {
                configureDisplay();
                }
    
            /// <summary>
            /// Positions the controls for square, landscape or portrait screens, and only when the
            /// display width has changed. The checks are not exclusive, so if more than one is true
            /// the later layout wins.
            /// </summary>
            private void configureDisplay()
                {
                // If the screen size has not changed, there is no need to do anything
                if (system.displayWidth() != currentWidth)
                    {
                    // Stored before the layout runs, so later Resize events at the same width
                    // return at once.
                    currentWidth = system.displayWidth();
                    if (system.isSquare())
                        {
                        // The square layout shrinks the definition box from 192 to 120 pixels
                        // high, moving its bottom from 64 + 192 = 256 to 184. The Go to, synonyms
                        // and Back row therefore moves up by 70 pixels to sit at 188 to 192.
                        SuspendLayout();
                        AutoScaleDimensions = new SizeF(96f,96f);
                        AutoScaleMode = AutoScaleMode.Dpi;
                        synonyms.Location = new System.Drawing.Point(48,190);
                        backButton.Location = new System.Drawing.Point(184,188);
                        synLabel.Location = new System.Drawing.Point(8,192);
                        definition.Size = new System.Drawing.Size(224,120);
                        ResumeLayout(false);
                        }
                    if (system.isLandscape())
                        {
                        SuspendLayout();
                        AutoScaleDimensions = new SizeF(96f,96f);
                        AutoScaleMode = AutoScaleMode.Dpi;
                        synonyms.Location = new System.Drawing.Point(48,190);
                        backButton.Location = new System.Drawing.Point(184,188);
                        synLabel.Location = new System.Drawing.Point(8,192);
                        definition.Size = new System.Drawing.Size(224,120);
                        // Landscape adds 80 to the 240 base width; subtracting both left margins
                        // keeps the controls centred.
                        word.Width = 240 + 80 - 2 * word.Left;
                        // With a left edge of 8, each of these widths becomes 240 + 80 - 16 = 304.
                        definitions.Width = 240 + 80 - 2 * definitions.Left;
                        definition.Width = 240 + 80 - 2 * definition.Left;
                        ResumeLayout(false);
                        }
                    if (system.isPortrait())
                        {
                        SuspendLayout();
                        AutoScaleDimensions = new SizeF(96f,96f);
                        AutoScaleMode = AutoScaleMode.Dpi;
                        // Portrait puts back the positions from InitializeComponent and sets the
                        // widths to 224 again. This undoes the 304-pixel widths left behind by an
                        // earlier landscape layout.
                        synonyms.Location = new System.Drawing.Point(48,260);
                        backButton.Location = new System.Drawing.Point(184,258);
                        synLabel.Location = new System.Drawing.Point(8,262);
                        definition.Size = new System.Drawing.Size(224,192);
                        word.Width = 224;
                        definitions.Width = 224;
                        definition.Width = 224;
                        ResumeLayout(false);
                        }
                    // Reached only after a new width has been laid out, so wordNet is told about
                    // the change once the controls have their new sizes.
                    wordNet.resized();
                    }
                }
            }
        }
