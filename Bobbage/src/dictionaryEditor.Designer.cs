using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalbeTro
{
public class dictionaryEditor : System.Windows.Forms.Form
{
public System.Windows.Forms.TreeView wordList;
public System.Windows.Forms.Button addButton;
public System.Windows.Forms.Label wordCount;
public System.Windows.Forms.Button removeButton;
public System.Windows.Forms.TextBox newWord;
public System.Windows.Forms.MainMenu mainMenu;
public System.Windows.Forms.MenuItem menuFile;
public System.Windows.Forms.MenuItem menuClear;
public System.Windows.Forms.MenuItem menuMerge;
public System.Windows.Forms.MenuItem menuDecreaseMaxWordSize;
public System.Windows.Forms.MenuItem menuIncreaseMaxWordSize;
public System.Windows.Forms.MenuItem menuSaveAs;
public System.Windows.Forms.MenuItem menuExit;
public System.Windows.Forms.ProgressBar progressBar;
public System.Windows.Forms.Label statusWord;
public System.Windows.Forms.Label statusAction;
public System.Windows.Forms.MenuItem menuUseDictionary;
public System.Windows.Forms.MenuItem menuExport;
public System.Windows.Forms.Label dictionaryName;
public System.Windows.Forms.MenuItem menuSave;
public System.Windows.Forms.Button defineButton;
public System.Windows.Forms.Timer focusTimer;
private System.ComponentModel.IContainer components;

public dictionaryEditor()
{
	InitializeComponent();
	
	// Accept return button.
	this.AcceptButton = addButton;
}

//---------------------------------------------------------------------------
#region dictionaryEditor.Designer.cs stuff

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

private void InitializeComponent()
{
	this.components = new System.ComponentModel.Container();
	this.wordList = new System.Windows.Forms.TreeView();
	this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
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
	this.addButton = new System.Windows.Forms.Button();
	this.wordCount = new System.Windows.Forms.Label();
	this.removeButton = new System.Windows.Forms.Button();
	this.newWord = new System.Windows.Forms.TextBox();
	this.progressBar = new System.Windows.Forms.ProgressBar();
	this.statusWord = new System.Windows.Forms.Label();
	this.statusAction = new System.Windows.Forms.Label();
	this.dictionaryName = new System.Windows.Forms.Label();
	this.defineButton = new System.Windows.Forms.Button();
	this.focusTimer = new System.Windows.Forms.Timer(this.components);
	this.SuspendLayout();
	// 
	// wordList
	// 
	this.wordList.Location = new System.Drawing.Point(16, 16);
	this.wordList.Name = "wordList";
	this.wordList.Size = new System.Drawing.Size(272, 448);
	this.wordList.TabIndex = 4;
	this.wordList.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.wordListBeforeExpand);
	this.wordList.DoubleClick += new System.EventHandler(this.wordListDoubleClick);
	this.wordList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.wordListAfterSelect);
	// 
	// mainMenu
	// 
	this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			 this.menuFile});
	// 
	// menuFile
	// 
	this.menuFile.Index = 0;
	this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			 this.menuUseDictionary,
																			 this.menuClear,
																			 this.menuMerge,
																			 this.menuDecreaseMaxWordSize,
																			 this.menuIncreaseMaxWordSize,
																			 this.menuSave,
																			 this.menuSaveAs,
																			 this.menuExport,
																			 this.menuExit});
	this.menuFile.Text = "File";
	// 
	// menuUseDictionary
	// 
	this.menuUseDictionary.Index = 0;
	this.menuUseDictionary.Text = "Use Dictionary";
	// 
	// menuClear
	// 
	this.menuClear.Index = 1;
	this.menuClear.Text = "Clear Dictionary";
	this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
	// 
	// menuMerge
	// 
	this.menuMerge.Index = 2;
	this.menuMerge.Text = "Merge Words...";
	this.menuMerge.Click += new System.EventHandler(this.menuMerge_Click);
	// 
	// menuDecreaseMaxWordSize
	// 
	this.menuDecreaseMaxWordSize.Index = 3;
	this.menuDecreaseMaxWordSize.Text = "Decrease Max Word Size";
	this.menuDecreaseMaxWordSize.Click += new System.EventHandler(this.menuDecreaseMaxWordSize_Click);
	// 
	// menuIncreaseMaxWordSize
	// 
	this.menuIncreaseMaxWordSize.Index = 4;
	this.menuIncreaseMaxWordSize.Text = "Increase Max Word Size";
	this.menuIncreaseMaxWordSize.Click += new System.EventHandler(this.menuIncreaseMaxWordSize_Click);
	// 
	// menuSave
	// 
	this.menuSave.Index = 5;
	this.menuSave.Text = "Save Dictionary";
	this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
	// 
	// menuSaveAs
	// 
	this.menuSaveAs.Index = 6;
	this.menuSaveAs.Text = "Save Dictionary As...";
	this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
	// 
	// menuExport
	// 
	this.menuExport.Index = 7;
	this.menuExport.Text = "Export Words...";
	this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
	// 
	// menuExit
	// 
	this.menuExit.Index = 8;
	this.menuExit.Text = "Exit";
	this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
	// 
	// addButton
	// 
	this.addButton.Location = new System.Drawing.Point(304, 480);
	this.addButton.Name = "addButton";
	this.addButton.Size = new System.Drawing.Size(160, 48);
	this.addButton.TabIndex = 1;
	this.addButton.Text = "Add";
	this.addButton.Click += new System.EventHandler(this.add_Click);
	// 
	// wordCount
	// 
	this.wordCount.Location = new System.Drawing.Point(288, 48);
	this.wordCount.Name = "wordCount";
	this.wordCount.Size = new System.Drawing.Size(192, 80);
	this.wordCount.TabIndex = 2;
	this.wordCount.Text = "WordCount";
	this.wordCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	// 
	// removeButton
	// 
	this.removeButton.Location = new System.Drawing.Point(304, 416);
	this.removeButton.Name = "removeButton";
	this.removeButton.Size = new System.Drawing.Size(160, 48);
	this.removeButton.TabIndex = 3;
	this.removeButton.Text = "Remove";
	this.removeButton.Click += new System.EventHandler(this.remove_Click);
	// 
	// newWord
	// 
	this.newWord.Location = new System.Drawing.Point(16, 480);
	this.newWord.Name = "newWord";
	this.newWord.Size = new System.Drawing.Size(272, 24);
	this.newWord.TabIndex = 0;
	this.newWord.Text = "NewWord";
	this.newWord.TextChanged += new System.EventHandler(this.newWordChanged);
	// 
	// progressBar
	// 
	this.progressBar.Location = new System.Drawing.Point(0, 496);
	this.progressBar.Name = "progressBar";
	this.progressBar.Size = new System.Drawing.Size(464, 16);
	this.progressBar.TabIndex = 5;
	this.progressBar.Visible = false;
	// 
	// statusWord
	// 
	this.statusWord.Location = new System.Drawing.Point(288, 128);
	this.statusWord.Name = "statusWord";
	this.statusWord.Size = new System.Drawing.Size(192, 32);
	this.statusWord.TabIndex = 6;
	this.statusWord.Text = "statusWord";
	this.statusWord.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
	// 
	// statusAction
	// 
	this.statusAction.Location = new System.Drawing.Point(288, 160);
	this.statusAction.Name = "statusAction";
	this.statusAction.Size = new System.Drawing.Size(192, 32);
	this.statusAction.TabIndex = 7;
	this.statusAction.Text = "statusAction";
	this.statusAction.TextAlign = System.Drawing.ContentAlignment.TopCenter;
	// 
	// dictionaryName
	// 
	this.dictionaryName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
	this.dictionaryName.Location = new System.Drawing.Point(288, 16);
	this.dictionaryName.Name = "dictionaryName";
	this.dictionaryName.Size = new System.Drawing.Size(192, 32);
	this.dictionaryName.TabIndex = 8;
	this.dictionaryName.Text = "dictionary";
	this.dictionaryName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	// 
	// defineButton
	// 
	this.defineButton.Location = new System.Drawing.Point(304, 352);
	this.defineButton.Name = "defineButton";
	this.defineButton.Size = new System.Drawing.Size(160, 48);
	this.defineButton.TabIndex = 9;
	this.defineButton.Text = "Lookup Def";
	this.defineButton.Click += new System.EventHandler(this.defineButton_Click);
	// 
	// focusTimer
	// 
	this.focusTimer.Enabled = true;
	this.focusTimer.Interval = 500;
	this.focusTimer.Tick += new System.EventHandler(this.focusTimerTick);
	// 
	// dictionaryEditor
	// 
	this.AutoScaleBaseSize = new System.Drawing.Size(7, 17);
	this.ClientSize = new System.Drawing.Size(478, 571);
	this.Controls.Add(this.defineButton);
	this.Controls.Add(this.dictionaryName);
	this.Controls.Add(this.statusAction);
	this.Controls.Add(this.statusWord);
	this.Controls.Add(this.newWord);
	this.Controls.Add(this.removeButton);
	this.Controls.Add(this.wordCount);
	this.Controls.Add(this.addButton);
	this.Controls.Add(this.wordList);
	this.Controls.Add(this.progressBar);
	this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
	this.MaximumSize = new System.Drawing.Size(488, 622);
	this.Menu = this.mainMenu;
	this.MinimumSize = new System.Drawing.Size(488, 622);
	this.Name = "dictionaryEditor";
	this.ShowInTaskbar = false;
	this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
	this.Text = "DalbeTro Dictionary Editor";
	this.ResumeLayout(false);
	this.PerformLayout();

}
#endregion
//---------------------------------------------------------------------------

private void wordListBeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) { dictionary.wordListBeforeExpand(e); }
private void menuClear_Click(object sender, System.EventArgs e) { dictionary.menuClear_Click(); }
private void menuMerge_Click(object sender, System.EventArgs e) { dictionary.menuMerge_Click(); }
private void menuDecreaseMaxWordSize_Click(object sender, System.EventArgs e)
{ dictionary.menuDecreaseMaxWordSize_Click(); }
private void menuIncreaseMaxWordSize_Click(object sender, System.EventArgs e)
	{ dictionary.menuIncreaseMaxWordSize_Click(); }
private void menuSaveAs_Click(object sender, System.EventArgs e) {dictionary.menuSaveAs_Click();}
private void menuExit_Click(object sender, System.EventArgs e) {dictionary.menuExit_Click();}
private void add_Click(object sender, System.EventArgs e) {dictionary.add_Click(sender);}
private void remove_Click(object sender, System.EventArgs e)
	{dictionary.remove_Click(sender);}
private void wordListAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) 
	{ dictionary.wordListAfterSelect(e); }
private void newWordChanged(object sender, System.EventArgs e)
	{dictionary.newWordChanged();}
private void menuExport_Click(object sender, System.EventArgs e)
	{dictionary.menuExport();}
private void menuSave_Click(object sender, System.EventArgs e)
	{dictionary.menuSave();}
private void defineButton_Click(object sender, System.EventArgs e)
	{dictionary.define_Click(sender);}
public void disableInputPanel()
{
}
private void wordListDoubleClick(object sender, System.EventArgs e)
	{dictionary.define_Click(sender);}

private void focusTimerTick(object sender, System.EventArgs e)
{
	if (!this.newWord.Focused)
	{
		this.newWord.Focus();
	}
}
}//dictionaryEditor
}
