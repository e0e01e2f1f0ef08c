/*
 * Builds a Windows CE form for editing a word list and hands almost every user action to methods
 * of dictionary: menus, buttons, the Enter key, typing, list expand and select, and activation.
 * Square and landscape screens get a shorter layout. When the on-screen keyboard opens over the
 * text box, the list shrinks and the text box and dictionary's button positions rise by the
 * keyboard's height, then move back when it closes. Menu exit and window close both end in
 * dictionary.menuExit_Click, guarded by the static isClosing flag, and a half-second timer keeps
 * focus in the text box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Microsoft.WindowsCE.Forms;

namespace DalbeTro {
    public class dictionaryEditor : System.Windows.Forms.Form {
        public TextBox newWord;
        public Button addButton;
        public Button removeButton;
        public Label wordCount;
        public MainMenu mainMenu;
        public MenuItem menuFile;
        public MenuItem menuClear;
        public MenuItem menuMerge;
        public MenuItem menuDecreaseMaxWordSize;
        public MenuItem menuIncreaseMaxWordSize;
        public MenuItem menuSaveAs;
        public MenuItem menuExit;
        public ProgressBar progressBar;
        public TreeView wordList;
        public Label statusWord;
        public Label statusAction;
        public MenuItem menuExport;
        public MenuItem menuUseDictionary;
        public MenuItem menuSave;
        public Label dictionaryName;
        public Button defineButton;
        InputPanel inputPanel;
        public ContextMenu contextMenu;
        public MenuItem menuItemDefine;
        public Timer focusTimer;
        /// <summary>
        /// Keyboard height, read once on the first enable and reused for every shift and restore; 0
        /// means not yet read.
        /// </summary>
        int inputPanelHeight;
        // Set while the controls are moved up for the keyboard.
        bool movedForInputPanel;

        /// <summary>
        /// Static, so shared by all editors; true only while an exit call to
        /// dictionary.menuExit_Click is running.
        /// </summary>
        static bool isClosing = false;

        public dictionaryEditor() {
            InitializeComponent();

            // Each lower control moves up 78 pixels from its InitializeComponent place (newWord
            // 240 to 162), and the list loses 78 (224 to 146 high), keeping the 8-pixel gap above
            // the text box; the landscape branch sets the same values.
            if (system.isSquare()) {
                this.SuspendLayout();
                this.AutoScaleDimensions = new System.Drawing.SizeF(96,96);
                this.AutoScaleMode = AutoScaleMode.Dpi;
                this.wordList.Size = new System.Drawing.Size(136, 146);
                this.newWord.Location = new System.Drawing.Point(8, 162);
                this.addButton.Location = new System.Drawing.Point(152, 162);
                this.removeButton.Location = new System.Drawing.Point(152, 130);
                this.progressBar.Location = new System.Drawing.Point(0, 170);
                this.defineButton.Location = new System.Drawing.Point(152, 98);
                this.ResumeLayout();
            }
            if (system.isLandscape()) {
                this.SuspendLayout();
                this.AutoScaleDimensions = new System.Drawing.SizeF(96,96);
                this.AutoScaleMode = AutoScaleMode.Dpi;
                this.wordList.Size = new System.Drawing.Size(136, 146);
                this.newWord.Location = new System.Drawing.Point(8, 162);
                this.addButton.Location = new System.Drawing.Point(152, 162);
                this.removeButton.Location = new System.Drawing.Point(152, 130);
                this.progressBar.Location = new System.Drawing.Point(0, 170);
                this.defineButton.Location = new System.Drawing.Point(152, 98);
                this.ResumeLayout();
            }
            newWord.KeyUp += new System.Windows.Forms.KeyEventHandler(keyUp);
            menuClear.Click += new EventHandler(menuClear_Click);
            menuMerge.Click += new EventHandler(menuMerge_Click);
            menuSaveAs.Click += new EventHandler(menuSaveAs_Click);
            menuDecreaseMaxWordSize.Click += new EventHandler(menuDecreaseMaxWordSize_Click);
            menuIncreaseMaxWordSize.Click += new EventHandler(menuIncreaseMaxWordSize_Click);
            menuExit.Click += new EventHandler(menuExit_Click);
            addButton.Click += new EventHandler(add_Click);
            removeButton.Click += new EventHandler(remove_Click);
            inputPanel.EnabledChanged +=new EventHandler(inputPanelEnabledChanged);
            inputPanelHeight = 0;
            // The text box takes the form's bold 11.25 Tahoma font.
            this.newWord.Font = this.Font;
        }

        protected override void Dispose(bool disposing) {
            // The keyboard outlives the form, so it must not call back into its controls.
            if (disposing) {
                inputPanel.EnabledChanged -= new EventHandler(inputPanelEnabledChanged);
                inputPanel.Dispose();
            }
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Creates and places the controls for a 240 by 268 client area and starts the 500 ms focus
        /// timer before the form is shown.
        /// </summary>
        private void InitializeComponent() {
            this.wordList = new System.Windows.Forms.TreeView();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemDefine = new System.Windows.Forms.MenuItem();
            this.newWord = new System.Windows.Forms.TextBox();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.wordCount = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuUseDictionary = new System.Windows.Forms.MenuItem();
            this.menuClear = new System.Windows.Forms.MenuItem();
            this.menuMerge = new System.Windows.Forms.MenuItem();
            this.menuDecreaseMaxWordSize = new System.Windows.Forms.MenuItem();
            this.menuIncreaseMaxWordSize = new System.Windows.Forms.MenuItem();
            this.menuSave = new System.Windows.Forms.MenuItem();
            this.menuSaveAs = new System.Windows.Forms.MenuItem();
            this.menuExport = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusWord = new System.Windows.Forms.Label();
            this.statusAction = new System.Windows.Forms.Label();
            this.dictionaryName = new System.Windows.Forms.Label();
            this.defineButton = new System.Windows.Forms.Button();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.focusTimer = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            //
            // wordList
            //
            this.wordList.ContextMenu = this.contextMenu;
            this.wordList.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.wordList.Indent = 20;
            this.wordList.Location = new System.Drawing.Point(8, 8);
            this.wordList.Name = "wordList";
            this.wordList.Size = new System.Drawing.Size(136, 224);
            this.wordList.TabIndex = 8;
            this.wordList.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.wordListBeforeExpand);
            this.wordList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.wordListAfterSelect);
            //
            // contextMenu
            //
            this.contextMenu.MenuItems.Add(this.menuItemDefine);
            //
            // menuItemDefine
            //
            this.menuItemDefine.Text = "Lookup Definition";
            this.menuItemDefine.Click += new System.EventHandler(this.menuDefineClick);
            //
            // newWord
            //
            this.newWord.Location = new System.Drawing.Point(8, 240);
            this.newWord.Name = "newWord";
            this.newWord.Size = new System.Drawing.Size(136, 21);
            this.newWord.TabIndex = 0;
            this.newWord.TextChanged += new System.EventHandler(this.newWord_TextChanged);
            //
            // addButton
            //
            this.addButton.Location = new System.Drawing.Point(152, 240);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(80, 24);
            this.addButton.TabIndex = 6;
            this.addButton.Text = "Add";
            //
            // removeButton
            //
            this.removeButton.Location = new System.Drawing.Point(152, 208);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(80, 24);
            this.removeButton.TabIndex = 5;
            this.removeButton.Text = "Remove";
            //
            // wordCount
            //
            this.wordCount.Location = new System.Drawing.Point(144, 24);
            this.wordCount.Name = "wordCount";
            this.wordCount.Size = new System.Drawing.Size(96, 40);
            this.wordCount.Text = "WordCount";
            this.wordCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // mainMenu
            //
            this.mainMenu.MenuItems.Add(this.menuFile);
            this.menuFile.MenuItems.Add(this.menuUseDictionary);
            this.menuFile.MenuItems.Add(this.menuClear);
            this.menuFile.MenuItems.Add(this.menuMerge);
            this.menuFile.MenuItems.Add(this.menuDecreaseMaxWordSize);
            this.menuFile.MenuItems.Add(this.menuIncreaseMaxWordSize);
            this.menuFile.MenuItems.Add(this.menuSave);
            this.menuFile.MenuItems.Add(this.menuSaveAs);
            this.menuFile.MenuItems.Add(this.menuExport);
            this.menuFile.MenuItems.Add(this.menuExit);
            this.menuFile.Text = "File";
            // 
            // menuUseDictionary
            // 
            this.menuUseDictionary.Text = "Use Dictionary";
            //
            // menuClear
            //
            this.menuClear.Text = "Clear Dictionary";
            //
            // menuMerge
            //
            this.menuMerge.Text = "Merge Words...";
            //
            // menuDecreaseMaxWordSize
            //
            this.menuDecreaseMaxWordSize.Text = "Decrease Max Word Size";
            //
            // menuIncreaseMaxWordSize
            //
            this.menuIncreaseMaxWordSize.Text = "Increase Max Word Size";
            // 
            // menuSave
            // 
            this.menuSave.Text = "Save Dictionary";
            this.menuSave.Click +=new EventHandler(menuSave_Click);
            //
            // menuSaveAs
            //
            this.menuSaveAs.Text = "Save Dictionary As...";
            //
            // menuExport
            //
            this.menuExport.Text = "Export Words...";
            this.menuExport.Click +=new EventHandler(menuExport_Click);
            //
            // menuExit
            //
            this.menuExit.Text = "Exit";
            //
            // progressBar
            //
            this.progressBar.Location = new System.Drawing.Point(0, 248);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(232, 8);
            this.progressBar.Visible = false;
            //
            // statusWord
            //
            this.statusWord.Location = new System.Drawing.Point(144, 64);
            this.statusWord.Name = "statusWord";
            this.statusWord.Size = new System.Drawing.Size(96, 16);
            this.statusWord.Text = "statusWord";
            this.statusWord.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // statusAction
            //
            this.statusAction.Location = new System.Drawing.Point(144, 80);
            this.statusAction.Name = "statusAction";
            this.statusAction.Size = new System.Drawing.Size(96, 16);
            this.statusAction.Text = "statusAction";
            this.statusAction.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // dictionaryName
            //
            this.dictionaryName.Location = new System.Drawing.Point(144, 8);
            this.dictionaryName.Name = "dictionaryName";
            this.dictionaryName.Size = new System.Drawing.Size(96, 16);
            this.dictionaryName.Text = "dictionary";
            this.dictionaryName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // defineButton
            //
            this.defineButton.Location = new System.Drawing.Point(152, 176);
            this.defineButton.Name = "defineButton";
            this.defineButton.Size = new System.Drawing.Size(80, 24);
            this.defineButton.TabIndex = 7;
            this.defineButton.Text = "Lookup Def";
            this.defineButton.Click += new EventHandler(this.defineButton_Click);
            //
            // focusTimer
            //
            this.focusTimer.Enabled = true;
            this.focusTimer.Interval = 500;
            this.focusTimer.Tick += new System.EventHandler(this.focusTimerTick);
            //
            // dictionaryEditor
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.defineButton);
            this.Controls.Add(this.dictionaryName);
            this.Controls.Add(this.statusAction);
            this.Controls.Add(this.statusWord);
            this.Controls.Add(this.wordCount);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.newWord);
            this.Controls.Add(this.wordList);
            this.Controls.Add(this.progressBar);
            this.Font = new System.Drawing.Font("Tahoma", 11.25F, FontStyle.Bold);
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "dictionaryEditor";
            this.Text = "Dictionary Editor";
            this.Closed +=new EventHandler(this.dictionaryEditorClosed);
            this.Activated +=new EventHandler(this.activated);
            this.Closing +=new System.ComponentModel.CancelEventHandler(this.dictionaryEditorClosing);
            this.ResumeLayout(false);

        }
        void wordListBeforeExpand (object sender, TreeViewCancelEventArgs e) {
            dictionary.wordListBeforeExpand(e);
        }

        void menuClear_Click (object sender, EventArgs e) {
            dictionary.menuClear_Click();
        }

        void menuMerge_Click (object sender, EventArgs e) {
            dictionary.menuMerge_Click();
        }


        void menuDecreaseMaxWordSize_Click (object sender, EventArgs e) {
            dictionary.menuDecreaseMaxWordSize_Click();
        }

        void menuIncreaseMaxWordSize_Click (object sender, EventArgs e) {
            dictionary.menuIncreaseMaxWordSize_Click();
        }

        void menuSaveAs_Click (object sender, EventArgs e) {
            dictionary.menuSaveAs_Click();
        }

        void menuExit_Click (object sender, EventArgs e) {
            // If dictionary.menuExit_Click closes this form, dictionaryEditorClosing runs inside
            // it, sees the flag and skips its own call; clearing the flag afterwards lets a later
            // close work.
            isClosing = true;
            dictionary.menuExit_Click();
            // Stopped so focusTimerTick no longer pulls focus back to the text box.
            this.focusTimer.Enabled = false;
            isClosing = false;
        }

        void add_Click (object sender, EventArgs e) {
            dictionary.add_Click (sender);
        }

        void remove_Click (object sender, EventArgs e) {
            dictionary.remove_Click (sender);
        }

        void wordListAfterSelect (object sender, TreeViewEventArgs e) {
            dictionary.wordListAfterSelect(e);
        }

        void keyUp (object sender, KeyEventArgs e) {
            // Key value 13 is Enter, which adds the typed word like the Add button does, though
            // the text box is passed as sender.
            if (e.KeyValue == 13) {
                dictionary.add_Click(sender);
            }
        }

        /// <summary>
        /// With an 80-pixel keyboard, the list goes from 224 to 144 high and newWord from 240 to
        /// 160, then back by the same 80 when it closes; nothing is restored unless this shift took
        /// place.
        /// </summary>
        void inputPanelEnabledChanged (object sender, EventArgs e) {
            // remember the height of the input panel.
            if (this.inputPanel.Enabled) {
                // dictionaryScreen is active
                if (this.inputPanelHeight == 0) {
                    this.inputPanelHeight = this.inputPanel.Bounds.Height;
                }
                // Shift only when the text box's bottom lies below the desktop area the keyboard
                // leaves visible; otherwise nothing moves.
                if (this.newWord.Bottom > this.inputPanel.VisibleDesktop.Bottom) {
                    movedForInputPanel = true;
                    this.wordList.Height -= this.inputPanelHeight;
                    this.newWord.Top -= this.inputPanelHeight;
                    dictionary.addButton.top -= this.inputPanelHeight;
                    dictionary.removeButton.top -= this.inputPanelHeight;
                    dictionary.defineButton.top -= this.inputPanelHeight;
                }
            } else if (movedForInputPanel) {
                // restore sizes and locations
                movedForInputPanel = false;
                this.wordList.Height += this.inputPanelHeight;
                this.newWord.Top += this.inputPanelHeight;
                dictionary.addButton.top += this.inputPanelHeight;
                dictionary.removeButton.top += this.inputPanelHeight;
                dictionary.defineButton.top += this.inputPanelHeight;
            }
            // Either way, focus returns to the text box with the caret after its last character.
            this.newWord.Focus();
            this.newWord.SelectionStart = this.newWord.Text.Length;
        }

        void dictionaryEditorClosing (object sender, System.ComponentModel.CancelEventArgs e) {
            // if the form is closing, disable the input panel, otherwise it
            // takes control away from the parent.
            if (this.inputPanel.Enabled) {
                this.inputPanel.Enabled = false;
            }
            // the file or exit menu called dictionary.menuExit_Click() and that
            // routine closes this screen.  So if menuExit_Click is not closing
            // the screen, do it here.
            if (!isClosing) {
                // Set before the call so a Closing raised from within dictionary.menuExit_Click
                // does not enter this block again.
                isClosing = true;
                dictionary.menuExit_Click();
                this.focusTimer.Enabled = false;
                isClosing = false;
            }

        }

        void newWord_TextChanged (object sender, EventArgs e) {
            dictionary.newWordChanged();
        }

        void menuExport_Click(object sender, EventArgs e) {
            dictionary.menuExport();
        }

        void menuSave_Click (object sender, EventArgs e) {
            dictionary.menuSave();
        }

        void defineButton_Click (object sender, EventArgs e) {
            dictionary.define_Click(sender);
        }

        /// <summary>
        /// Hides the keyboard if it is showing and does nothing otherwise.
        /// </summary>
        public void disableInputPanel () {
            if (this.inputPanel.Enabled) {
                this.inputPanel.Enabled = false;
            }
        }

        /// <summary>
        /// The list's Lookup Definition menu item and the Lookup Def button both reach
        /// dictionary.define_Click, each passing itself as sender.
        /// </summary>
        void menuDefineClick (object sender, EventArgs e) {
            dictionary.define_Click (sender);
        }

        /// <summary>
        /// Every 500 ms while the form is visible, focus returns to the text box, so focus left on
        /// the list or a button comes back within half a second.
        /// </summary>
        void focusTimerTick (object sender, EventArgs e) {
            if (this.Visible && !this.newWord.Focused) {
                this.newWord.Focus();
            }
        }

        void dictionaryEditorClosed (object sender, EventArgs e) {
            this.mainMenu.Dispose();
        }

        void activated (object sender, EventArgs e) {
            dictionary.activated();
        }
    }
}
