/*
 * Holds shared pieces of a Windows CE hangman game: a letter record that rebuilds a word from an
 * array of letters, a per-player record of words and scores, a small text-entry form whose Cancel,
 * Enter and closing events go to textPrompt, and static helpers for screen shape, message boxes
 * and sound through the coredll PlaySound import.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace DalbeTro
{
// globals ==================================================================================

public struct letterStruct
{
	public char value;
	public int x, y, width, height;
	public PictureBox pictureBox;

	public static string getWord (ref letterStruct[] letters)
	{
		string word = "";
		// GetUpperBound(0) is the last index, so the loop includes it; values are joined in array
		// order, and an empty array yields "".
		for (int i = 0; i <= letters.GetUpperBound (0); i++)
			word += letters[i].value.ToString ();

		return word;
	}
}

// globals ==================================================================================

public class players
{
	public int numWords;
	public string[] words;
	public string[] guessedLetters;
	public string[] badLetters;
	public int[] wordScores;
	public int score;

	public players ()
	{
		numWords = 0;
		// Each per-word array has a fixed length of 100, so valid indexes run from 0 to 99.
		words = new string[100];
		guessedLetters = new string[100];
		badLetters = new string[100];
		wordScores = new int[100];
		score = 0;
	}
}

public class textPromptForm : System.Windows.Forms.Form
{
	public Label label;
	public TextBox textBox;
	public Button okButton;
	Microsoft.WindowsCE.Forms.InputPanel inputPanel;
	ToolBar toolBar1;
	public Button cancelButton;

	public textPromptForm ()
	{
		InitializeComponent ();
	}

	// overridden methods __________________________________

	protected override void Dispose( bool disposing )
	{
		base.Dispose (disposing);
	}

	private void InitializeComponent()
	{
		this.label = new System.Windows.Forms.Label();
		this.textBox = new System.Windows.Forms.TextBox();
		this.cancelButton = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
		this.toolBar1 = new System.Windows.Forms.ToolBar();
		this.SuspendLayout();

		this.label.Location = new System.Drawing.Point(16, 16);
		this.label.Name = "label";
		this.label.Size = new System.Drawing.Size(216, 24);
		this.label.Text = "label1";

		this.textBox.Location = new System.Drawing.Point(16, 43);
		this.textBox.Name = "textBox";
		this.textBox.Size = new System.Drawing.Size(216, 21);
		this.textBox.TabIndex = 2;
		this.textBox.Text = "textBox1";
		this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.keyPress);

		this.cancelButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular);
		this.cancelButton.Location = new System.Drawing.Point(80, 70);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(80, 32);
		this.cancelButton.TabIndex = 1;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.Click += new System.EventHandler (this.cancelButton_Click);

		this.okButton.Enabled = false;
		this.okButton.Location = new System.Drawing.Point (179, 112);
		this.okButton.Name = "okButton";
		this.okButton.Size = new System.Drawing.Size(32, 24);
		this.okButton.TabIndex = 0;
		this.okButton.Text = "dummy button";
		this.okButton.Visible = false;

		this.inputPanel.Enabled = true;
		this.toolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.toolBar1.Name = "toolBar1";

		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(240, 268);
		this.Controls.Add (this.toolBar1);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.textBox);
		this.Controls.Add(this.label);
		this.Name = "textPromptForm";
		this.Text = "DalbeTro";
		this.Closing += new System.ComponentModel.CancelEventHandler(this.closing);
		this.ResumeLayout(false);
	}

	// event handlers ____________________________________________


	private void cancelButton_Click (object sender, System.EventArgs e)
	{
		this.inputPanel.Enabled = false;
		textPrompt.cancel (sender);
	}

	private void closing (object sender, System.ComponentModel.CancelEventArgs e)
	{
		// The soft input panel is hidden before control passes to textPrompt, as in the Cancel and
		// Enter paths.
		this.inputPanel.Enabled = false;
		textPrompt.OK (sender);
	}

	private void keyPress (object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
		// Character code 13 is the carriage return sent by Enter; other keys reach the text box
		// unchanged.
		if (e.KeyChar == 13)
		{
			this.inputPanel.Enabled = false;
			textPrompt.OK (sender);
		}
	}
}

// __________________________________________________________________

struct system
{
	[Flags]
	public enum playSoundFlags : int
	{
		SND_SYNC = 0x0000,
		SND_ASYNC = 0x0001,
		SND_NODEFAULT = 0x0002,
		SND_MEMORY = 0x0004,
		SND_LOOP = 0x0008,
		SND_NOSTOP = 0x0010,
		SND_NOWAIT = 0x00002000,
		SND_ALIAS = 0x00010000,
		SND_ALIAS_ID = 0x00110000,
		SND_FILENAME = 0x00020000,
		SND_RESOURCE = 0x00040004
	}

	[DllImport ("coredll", EntryPoint = "PlaySound")]
	public static extern bool PlaySound (string szSound, IntPtr hMod, playSoundFlags flags);

	public static string decryptOwnerName (string ownerName)
	{
		return (ownerName);
	}

	public static string encryptOwnerName (string ownerName)
	{
		return (ownerName);
	}

	public static void initializeToolBar (ToolBar toolBar)
	{
		// The device shows the toolbar in the bar at the bottom of the screen.
		toolBar.Dock = DockStyle.Bottom;
	}

	public static int displayHeight ()
	{
		return (Screen.PrimaryScreen.Bounds.Height);
	}

	public static int displayWidth ()
	{
		return (Screen.PrimaryScreen.Bounds.Width);
	}

	public static bool isLandscape ()
	{
		return (displayWidth () > displayHeight () && isSquare () == false);
	}

	public static bool isPortrait ()
	{
		return (displayWidth () < displayHeight () && isSquare () == false);
	}

	public static bool isSquare ()
	{
		// The screen counts as square when its sides differ by less than a quarter of the longer
		// side: 240x320 differs by 80, which is not below 320/4 = 80, so it is portrait; 300x320
		// differs by 20, so it is square, and then neither isLandscape nor isPortrait is true.
		return (Math.Abs (displayWidth () - displayHeight ()) < Math.Max (displayWidth (), displayHeight ()) / 4);
	}

	public static DialogResult messageBoxShow (Form parent, string question, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton button)
	{
		// The parent form is not passed on to MessageBox.Show.
		return (MessageBox.Show (question, caption, buttons, icon, button));
	}

	public static void playSound (string soundFile)
	{
		// SND_FILENAME makes soundFile a file path, and SND_ASYNC returns before playback ends;
		// the bool result is dropped.
		PlaySound (soundFile, IntPtr.Zero, playSoundFlags.SND_ASYNC | playSoundFlags.SND_FILENAME);
	}

	public static void setPlatform()
	{
		// Sets the shared common.platform to the PDA type.
		common.platform = new platforms (platforms.types.PDA);
	}

	public static void restoreScreenSettings ()
	{}

	public static void saveScreenSettings ()
	{}
}

// __________________________________________________________________

struct ceRAPI
{
	public static string getRegValue(string registry, string name)
	{
		return (null);
	}
}
}
