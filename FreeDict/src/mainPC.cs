/*
 * Runs a small Windows Forms word-lookup program for PC and handheld devices, with a shared
 * startup and utility layer and a line-based save file. MainRun sets the platform, builds the
 * status and main windows, initializes the other modules in a fixed order and then enters
 * Application.Run; the form's Load event calls mainWindowLoading, which shows the main window and
 * closes the status window. The main form's handlers pass almost every user action on to the
 * static game routines, adjusting only layout and the on-screen keyboard themselves. bufferedBlock
 * gives byte-by-index access to one region of a reader stream held by wordNet, through a
 * 10000-byte window that reloads when an index falls outside it. Static fields of common
 * (gameMainWindow, platform, gameFolder, gameName) are shared state read by all the other code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;

namespace DalbeTro
{
	////////////////////////////////////////////////////////////////////////////////////////////////
	// Input file stuff                                                                           //
	////////////////////////////////////////////////////////////////////////////////////////////////
	public class bufferedBlock
	{
		/// <summary>
		/// Window size in bytes; each bufferedBlock allocates its own array of this length.
		/// </summary>
		static private int bufferSize=10000;
		private byte[] buffer;
		private int bufferLength;
		public long blockFileOffset;  // Where dictionary data begins
		public int blockFileSize;
		/// <summary>
		/// Block-relative index of buffer[0]. It starts at -1 so the first access always reads from
		/// the file.
		/// </summary>
		private int currentIndex;
		
		public bufferedBlock() {
			buffer = new byte[bufferSize];
			currentIndex = -1;
		}
		
		/// <summary>
		/// Indexes are relative to blockFileOffset. A hit needs currentIndex &lt;= index &lt;
		/// currentIndex + bufferLength. After a full read at index 5000, indexes 5000 to 14999 come
		/// from memory, and index 15000 reloads the window starting at that byte.
		/// </summary>
		public byte this[int index] {
			get {
				// Use the pre-existing buffer
				if (currentIndex>=0 && currentIndex<=index && currentIndex+bufferLength>index) return buffer[index-currentIndex];

				// Read in a new section of the file
				wordNet.defRW.BaseStream.Position = blockFileOffset+index;
				// The window is reloaded starting at the requested byte, so a backward access also
				// triggers a read. The stream position is set on every reload because the reader
				// is shared by all blocks.
				currentIndex = index;
				// Read can return fewer than bufferSize bytes near the end of the file.
				// bufferLength keeps the real count so the hit test covers only bytes that were
				// actually loaded.
				bufferLength = wordNet.defRW.Read(buffer,0,bufferSize);
				// Zero bytes means the index is at or past the end of the stream. A message is
				// shown and 0 is returned. currentIndex is left at the index with length 0, so the
				// next access reads again.
				if (bufferLength == 0) {
					MessageBox.Show("Error in processing definitions file. Index="+index.ToString());
					return 0;
				}
				return buffer[0];
			}
		}
	}
	
	/// <summary>
	/// Contains a list of definitions in a unique section of the data file
	/// </summary>
	public class defsBlockClass
	{	
		public bufferedBlock block;
		public int[] defIDs;
		
		public defsBlockClass() {
			block = new bufferedBlock();
		}
		
		/// <summary>
		/// Both properties forward to the block, so the offset and size the indexer uses are stored
		/// in one place.
		/// </summary>
		public int blockFileSize {
			get { return block.blockFileSize; }
			set { block.blockFileSize=value; }
		}
		public long blockFileOffset {
			get { return block.blockFileOffset; }
			set { block.blockFileOffset=value; }
		}
	}
	
	/// <summary>
	/// Contains a list of dictionary words in a unique section of the data file
	/// </summary>
	public class wordsBlockClass
	{	
		/// <summary>
		/// Both tables are 26 by 26 and start zeroed; nothing in this class fills them.
		/// </summary>
		public int[,] firstLetters;
		public short[,] firstLettersCount;
		public bufferedBlock block;
		public int[] wordIDs;
		
		public wordsBlockClass() {
			block = new bufferedBlock();
			firstLetters = new int[26,26];
			firstLettersCount = new short[26,26];
		}
		
		public int blockFileSize {
			get { return block.blockFileSize; }
			set { block.blockFileSize=value; }
		}
		public long blockFileOffset {
			get { return block.blockFileOffset; }
			set { block.blockFileOffset=value; }
		}
	}
	
	/// <summary>
	/// Holds information about this word.
	/// </summary>
	public class defClass {
		public string word;
		public string type;
		public string [] variants;
		public string [] synonyms;
		public string [] definitions;
		public string[] examples;
	}

	////////////////////////////////////////////////////////////////////////////////////////////////
	// Main Window                                                                                //
	////////////////////////////////////////////////////////////////////////////////////////////////
	public class mainWindow: Form
	{
		public Button defineButton;
		public Button exitButton;
		public TextBox newWord;
		public TreeView wordList;
	    
		private InputPanel inputPanel;
		private MainMenu mainMenu1;
		private int inputPanelHeight;
		private ToolBar toolBar1;
	    
		/// <summary>
		/// Set while game.newWordChanged runs, so any AfterSelect raised by tree changes during
		/// that call is ignored and does not start a lookup.
		/// </summary>
		private bool ignoreWordListSelect = false;
		
		/// <summary>
		/// Static and starting at -1, so the first Resize with any other width runs the layout in
		/// configureDisplay.
		/// </summary>
		private static int currentWidth=-1;

		//---------------------------------------------------------------------------------------//
		public mainWindow()	{
			InitializeComponent();
			
			// Landscape layout at construction uses the same positions and sizes as the landscape
			// branch of configureDisplay.
			if (!system.isPortrait()) {
				this.SuspendLayout();
				this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

				defineButton.Location = new System.Drawing.Point(152, 159);
				newWord.Location = new System.Drawing.Point(8, 159);
				wordList.Size = new System.Drawing.Size(136, 144);
				
				this.ResumeLayout();
			}
		}

		//---------------------------------------------------------------------------------------//
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		//---------------------------------------------------------------------------------------//
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.defineButton = new System.Windows.Forms.Button();
			this.exitButton = new System.Windows.Forms.Button();
			this.newWord = new System.Windows.Forms.TextBox();
			this.wordList = new System.Windows.Forms.TreeView();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.SuspendLayout();
			// 
			// defineButton
			// 
			this.defineButton.Location = new System.Drawing.Point(152, 240);
			this.defineButton.Name = "defineButton";
			this.defineButton.Size = new System.Drawing.Size(80, 24);
			this.defineButton.TabIndex = 0;
			this.defineButton.Text = "Lookup Def";
			this.defineButton.Click += new System.EventHandler(this.defineButton_Click);
			// 
			// exitButton
			// 
			this.exitButton.Location = new System.Drawing.Point(152, 8);
			this.exitButton.Name = "exitButton";
			this.exitButton.Size = new System.Drawing.Size(80, 24);
			this.exitButton.TabIndex = 1;
			this.exitButton.Text = "Exit";
			this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// newWord
			// 
			this.newWord.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.newWord.Location = new System.Drawing.Point(8, 239);
			this.newWord.Name = "newWord";
			this.newWord.Size = new System.Drawing.Size(136, 22);
			this.newWord.TabIndex = 2;
			this.newWord.LostFocus += new System.EventHandler(this.newWordLostFocus);
			this.newWord.GotFocus += new System.EventHandler(this.newWordGotFocus);
			this.newWord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.newWordKeyPress);
			this.newWord.TextChanged += new System.EventHandler(this.newWordChanged);
			// 
			// wordList
			// 
			this.wordList.Location = new System.Drawing.Point(8, 7);
			this.wordList.Name = "wordList";
			this.wordList.Size = new System.Drawing.Size(136, 224);
			this.wordList.TabIndex = 3;
			this.wordList.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.wordListBeforeExpand);
			this.wordList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.wordListAfterSelect);
			// 
			// inputPanel
			// 
			this.inputPanel.EnabledChanged += new System.EventHandler(this.inputPanelEnableChanged);
			// 
			// toolBar1
			// 
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolBar1.Name = "toolBar1";
			// 
			// mainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.defineButton);
			this.Controls.Add(this.exitButton);
			this.Controls.Add(this.newWord);
			this.Controls.Add(this.wordList);
			this.Name = "mainWindow";
			this.Text = "DalbeTro Free Dictionary";
			this.Resize += new System.EventHandler(this.mainWindowResized);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.mainWindowClosing);
			this.Load += new System.EventHandler(this.mainWindowLoading);
			this.ResumeLayout(false);
		}
		#endregion

		//---------------------------------------------------------------------------------------//
		private void exitButton_Click(object sender, System.EventArgs e)	{
			game.exitClick(sender);
		}

		//---------------------------------------------------------------------------------------//
		private void defineButton_Click(object sender, System.EventArgs e)	{
			game.defineClick(sender);
		}

		//---------------------------------------------------------------------------------------//
		private void mainWindowLoading(object sender, System.EventArgs e)	{
			common.mainWindowLoading();		
			wordList.Font = this.Font;
		}

		//---------------------------------------------------------------------------------------//
		private void mainWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)	{
			common.mainWindowClosing();
		}
		
		//---------------------------------------------------------------------------------------//
		private void newWordChanged(object sender, EventArgs e)	{
			ignoreWordListSelect=true;
			game.newWordChanged();
			ignoreWordListSelect=false;
		}

		//---------------------------------------------------------------------------------------//
		private void wordListAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (!ignoreWordListSelect) {
				// The keyboard is closed before the selection is handled, which also restores the
				// layout through inputPanelEnableChanged.
				if (inputPanel.Enabled) inputPanel.Enabled=false;
				game.wordListAfterSelect(e);
			}
		}

		//---------------------------------------------------------------------------------------//
		private void wordListBeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			game.wordListBeforeExpand(e);
		}

		//---------------------------------------------------------------------------------------//
		private void newWordGotFocus(object sender, System.EventArgs e)	{
			if (!inputPanel.Enabled) inputPanel.Enabled=true;
		}

		//---------------------------------------------------------------------------------------//
		private void inputPanelEnableChanged(object sender, System.EventArgs e)	{
			// When the on-screen keyboard opens and the controls move up, its height is remembered
			// so the same amount can be given back when it closes.
			if (inputPanel.Enabled) {
				// Controls are shifted only when the text box would end up under the keyboard.
				// Otherwise inputPanelHeight stays 0, and the closing branch adds back 0 and moves
				// nothing.
				if (newWord.Bottom>inputPanel.VisibleDesktop.Bottom)
				{
					inputPanelHeight = inputPanel.Bounds.Height;
					wordList.Height -= inputPanelHeight;
					newWord.Top -= inputPanelHeight;
					game.defineButton.top -= inputPanelHeight;
				}
			} else {
					// With an 80-pixel keyboard in portrait, the list shrinks from 224 to 144 on
					// open and grows back to 224 on close. Resetting to 0 stops a second close
					// from moving the controls again.
					wordList.Height += inputPanelHeight;
					newWord.Top += inputPanelHeight;
					game.defineButton.top += inputPanelHeight;
					inputPanelHeight=0;
			}
		}

		//---------------------------------------------------------------------------------------//
		private void newWordLostFocus(object sender, System.EventArgs e)	{
			if (inputPanel.Enabled) inputPanel.Enabled=false;
		}

		//---------------------------------------------------------------------------------------//
		static void Main() {
			common.MainRun();
		}

		//---------------------------------------------------------------------------------------//
		private void newWordKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Character 13 is Enter; it runs the same lookup as the define button.
			if (e.KeyChar==(char)13) {	
				game.defineClick(sender);
			}
		}

		//---------------------------------------------------------------------------------------//
		private void mainWindowResized(object sender, System.EventArgs e)
		{
			configureDisplay();
		}

		//---------------------------------------------------------------------------------------//
		private void configureDisplay()
		{
			// Resize events that keep the same display width do nothing.
			if (system.displayWidth()!=currentWidth) {
				currentWidth=system.displayWidth();
				// Positions are set absolutely below, so any height removed for the keyboard under
				// the old layout must not be added back when the keyboard next closes.
				inputPanelHeight=0;
				
				if (system.isPortrait()) {
					this.SuspendLayout();
					this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

					// The portrait values equal the designer's. The landscape branch moves the
					// text box up by 80 pixels (239 to 159) and shortens the list by the same 80
					// (224 to 144).
					defineButton.Location = new System.Drawing.Point(152, 240);
					newWord.Location = new System.Drawing.Point(8, 239);
					wordList.Size = new System.Drawing.Size(136, 224);
					
					this.ResumeLayout();
				} else {
					this.SuspendLayout();
					this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

					defineButton.Location = new System.Drawing.Point(152, 159);
					newWord.Location = new System.Drawing.Point(8, 159);
					wordList.Size = new System.Drawing.Size(136, 144);
					this.ResumeLayout();
				}
				
				// The game is told only after the new layout has been applied.
				game.mainWindowResized();
			}
		}
	}	// End of mainWindow class

	////////////////////////////////////////////////////////////////////////////////////////////////
	// Common Routines                                                                            //
	////////////////////////////////////////////////////////////////////////////////////////////////
	struct common
	{
		/// <summary>
		/// Static fields shared by every module; they are set in MainRun before Application.Run.
		/// </summary>
		public static string gameFolder;
		public static string gameName;
		public static string gameRegistry;
		public static mainWindow gameMainWindow;
		public static platforms platform;
		public static System.Random randomNumber;
		public static string dalbeTroRegistry;
		public static ToolBar toolBar;	
		public static statusForm statusWindow;
        public static int loadingProgressMax;

		public static string version="7.3";
		public static string copyright="Copyright 2008 DalbeTro.\nAll rights reserved.";
		public static gameModes gameMode=gameModes.singlePlayer;
		public static bool gameRunning=false;
		public static bool isActivated=false;
		public enum gameModes {singlePlayer,twoPlayer,gameHost,gameClient};
		
		public enum sounds {clockTick,timeExpired,goodResult,badResult,milestone,victory,startGame,letterClick};
		/// <summary>
		/// The order must match the sounds enum, because playSound indexes this array by the enum's
		/// integer value.
		/// </summary>
		private static string[] soundFiles = {"clockTick.wav","timeExpired.wav","goodResult.wav","badResult.wav","milestone.wav","victory.wav","startGame.wav","letterClick.wav"};
		public static bool loading = false;

		/// <summary>
		/// Embedded icons and bitmaps are read from this assembly under the resource prefix used in
		/// getIcon and getBitmap.
		/// </summary>
		private static Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

		//-------------------------------------------------------------------------------------------//
		private static void doTrace(string message) {}
		
		//-------------------------------------------------------------------------------------------//
		public static string getRegValue(string registry, string name)
		{
			// The key is closed on every return.
			using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(registry)) {
			// A missing key or value gives null; a value of any kind other than String or Binary
			// also gives null.
			if (rk==null) return null;

			object regValue = rk.GetValue(name);
			if (regValue==null) return null;

			RegistryValueKind type = rk.GetValueKind(name);
			if (type==RegistryValueKind.String) return (string)regValue;

			// Binary values are decoded as UTF-16 and cut at the first NUL. For example, bytes 61
			// 00 62 00 00 00 give "ab".
			if (type==RegistryValueKind.Binary) {	
				System.Text.Encoding encoding = System.Text.Encoding.Unicode;	
				char[] chars = encoding.GetChars((byte[])regValue); 				
				string regString = new string (chars);				
				return regString.Substring(0,regString.IndexOf('\x0'));	 
			}
			return null;
			}
		}
		
		//-------------------------------------------------------------------------------------------//
		public static void help(string applicationName)
		{
			// The help file name is the fixed prefix, the application name and ".htm".
			Help.ShowHelp(gameMainWindow,"DalbeTro"+applicationName+".htm");
		}

		//-------------------------------------------------------------------------------------------//
        public static void MainRun()
        {
            // Startup order matters: each step below relies on state set by the steps before it.
            gameName = game.name;
            doTrace("Step 1");
            // This must run first, because every later PDA or PC branch reads platform.
            system.setPlatform();

            // 3) Build the setup window
            if (platform.PDA)  {
                statusWindow = new statusForm();
                statusWindow.title.Text = "Loading " + gameName + "...";
                statusWindow.version.Text = "Version " + version;
                statusWindow.status.Text = "";
                statusWindow.copyright.Text = copyright;

                statusWindow.Show();
                statusWindow.BringToFront();

                statusWindow.progressBar.Value = 0;
                    statusWindow.netVersion.Text = ".Net CF version=" + System.Environment.Version.Major.ToString() + "." + System.Environment.Version.Minor.ToString() +
                    "." + System.Environment.Version.Revision.ToString() + "." + System.Environment.Version.Build.ToString();

                if (System.Environment.Version.Major < 2 || (System.Environment.Version.Major == 2 && System.Environment.Version.Minor == 0 && System.Environment.Version.Build < 7045))
                        statusWindow.netMessage.Text = "Installing .NETCF2 SP2 is recommended";
                    else
                        statusWindow.netMessage.Text = ".NET CF2 version is OK";

                statusWindow.Refresh();
            }

            // Stays true until mainWindowLoading runs from the form's Load event.
            loading = true;
            // 4) Initialize the main window     
            doTrace("Step 2");
            // Created before game.initialize and createToolBar, because the toolbar is parented to
            // this window and sized from its Width.
            gameMainWindow = new mainWindow();

            if (platform.PDA) {
                statusWindow.progressBar.Value = 10;
                statusWindow.Refresh();
            }

            // 5) Build Default Registry (needed during option setup)
            dalbeTroRegistry = "Software\\DalbeTro";
            colors.initialize();
            game.initialize();

            // 6) Setup input options (needed during load)
            doTrace("Step 3");
            // The two names listed here get no toolbar and skip the dictionary initialization
            // further down.
            if (gameName != "wordNet" && gameName != "freeDict") createToolBar();
            gameRegistry = "Software\\DalbeTro\\" + gameName;

            if (platform.PDA) {
                statusWindow.progressBar.Value = 20;
                statusWindow.Refresh();
            }

            // 7) Build game input paths
            doTrace("Step 4");
            // CodeBase is a file: URI; its LocalPath is the plain folder path.
            gameFolder = System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            if (platform.PDA) {
                statusWindow.progressBar.Value = 30;
                statusWindow.Refresh();
            }

            // 8) Initialize options      
            doTrace("Step 5");
            options.initialize();

            if (platform.PDA) {
                statusWindow.progressBar.Value = 40;
                statusWindow.Refresh();
                // Set to the value the progress bar shows once the dictionary step finishes.
                loadingProgressMax = 70;
            }

            // 9) Initialize open dictionary       
            doTrace("Step 6");
            if (gameName != "wordNet" && gameName != "freeDict") dictionary.initialize();

            if (platform.PDA) {
                statusWindow.progressBar.Value = 70;
                statusWindow.Refresh();
            }

            // 10) Initialize dice paths    
            doTrace("Step 7");
            dice.initialize();

            if (platform.PDA) {
                statusWindow.progressBar.Value = 80;
                statusWindow.Refresh();
            }

            // 11) Restore screen preferences
            if (platform.PC) {
                // Restored only on PC; mainWindowClosing saves the settings under the same
                // condition.
                system.restoreScreenSettings();
            }

            // 12) Restore the game
            doTrace("Step 8");
            game.displayInitialize();

            if (platform.PDA) {
                statusWindow.progressBar.Value = 90;
                statusWindow.Refresh();
            }

            doTrace("Step 9");
            // Blocks until the main window closes; the Load event fires inside this call and runs
            // mainWindowLoading.
            Application.Run(gameMainWindow);
        }

        //------------------------------------------------------------------------------------------//
        public static void mainWindowActivated()
		{
			isActivated=true;
		}

		//------------------------------------------------------------------------------------------//
		public static void mainWindowClosing()
		{
			// Runs from the form's Closing event, which is also raised when the Exit toolbar
			// button closes the window.
			if (platform.PC) system.saveScreenSettings();

			// Closing the main window ends Application.Run.
			dictionary.update();
		}

		//------------------------------------------------------------------------------------------//
		public static void mainWindowDeactivated()
		{
			isActivated=false;
		}

		//------------------------------------------------------------------------------------------//
		public static void mainWindowLoading()
		{
			registration.check();
			if (registration.trialVersion && gameName != "Hangman") registration.ask();
            
            // A fixed seed makes Random return the same sequence on every run. Trial builds of
            // every game except the one named here get that fixed sequence.
            if(registration.trialVersion && gameName != "Hangman") randomNumber = new System.Random(1234);
			else randomNumber = new System.Random();

			// The main window is shown before the status window closes, so a window stays visible
			// throughout.
			gameMainWindow.Show();
			if (platform.PDA) {
				statusWindow.Close();
				statusWindow.Dispose();
			}
			loading=false;
						
			// A saved game is resumed automatically only in the registered version, and only when
			// game.autoSaveCheck agrees.
			if (!registration.trialVersion && game.autoSaveCheck()) {
				game.startGameClick();
			}
		}
		
		//------------------------------------------------------------------------------------------//
		public static Icon getIcon(string iconName) {
			// Icons are 32 by 32 on PC or on screens wider than 320 pixels, and 16 by 16
			// otherwise. The toolbar image size uses the same test so the icons and the list
			// match.
			if (platform.PC || gameMainWindow.Width>320)
				return new Icon(thisExe.GetManifestResourceStream("DalbeTro."+iconName),32,32);
			else
				return new Icon(thisExe.GetManifestResourceStream("DalbeTro."+iconName),16,16);
		}

		//------------------------------------------------------------------------------------------//
		public static Bitmap getBitmap(string bitmapName) {
			return new Bitmap(thisExe.GetManifestResourceStream("DalbeTro."+bitmapName));
		}
		
		//------------------------------------------------------------------------------------------//
		private static ImageList toolBarImageList;

		//------------------------------------------------------------------------------------------//
		public static void createToolBar()
		{
			toolBar = new ToolBar();
			toolBar.ButtonClick+=new ToolBarButtonClickEventHandler(toolBarClick);
			toolBar.Parent = gameMainWindow;
			
			// The image list is static and built once; later calls reuse it with the size chosen
			// on the first call.
			if (toolBarImageList==null) {
				toolBarImageList = new ImageList();
				if (platform.PC || gameMainWindow.Width>320)
					toolBarImageList.ImageSize = new Size(32, 32);
				else
					toolBarImageList.ImageSize = new Size(16, 16);

				toolBarImageList.Images.Add(getIcon("Start.ico"));
				toolBarImageList.Images.Add(getIcon("Pause.ico"));
				toolBarImageList.Images.Add(getIcon("End.ico"));
				toolBarImageList.Images.Add(getIcon("Options.ico"));
				toolBarImageList.Images.Add(getIcon("Dict.ico"));
				toolBarImageList.Images.Add(getIcon("Network.ico"));
				toolBarImageList.Images.Add(getIcon("Help.ico"));
				toolBarImageList.Images.Add(getIcon("Exit.ico"));
			}
			
			// Twelve buttons are added: push buttons at positions 0, 1, 2, 4, 5, 7, 9 and 11, and
			// separators at 3, 6, 8 and 10.
			ToolBarButton newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.PushButton;
			toolBar.Buttons.Add(newBtn);
			
			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.PushButton;
			toolBar.Buttons.Add(newBtn);
			
			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.PushButton;
			toolBar.Buttons.Add(newBtn);
			
			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.Separator;
			toolBar.Buttons.Add(newBtn);
			
			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.PushButton;
			toolBar.Buttons.Add(newBtn);
			
			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.PushButton;
			toolBar.Buttons.Add(newBtn);

			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.Separator;
			toolBar.Buttons.Add(newBtn);
			
			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.PushButton;
			toolBar.Buttons.Add(newBtn);
			
			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.Separator;
			toolBar.Buttons.Add(newBtn);

			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.PushButton;
			toolBar.Buttons.Add(newBtn);
			
			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.Separator;
			toolBar.Buttons.Add(newBtn);

			newBtn = new ToolBarButton();
			newBtn.Style=ToolBarButtonStyle.PushButton;
			toolBar.Buttons.Add(newBtn);
			
			// The platform-specific setup runs before the image list and image indexes are
			// assigned.
			system.initializeToolBar(toolBar);
			toolBar.ImageList = toolBarImageList;

			// The image index also serves as the command number in toolBarClick, so changing an
			// icon's index changes what its button does.
			toolBar.Buttons[0].ImageIndex=0;		// New game
			toolBar.Buttons[1].ImageIndex=1;		// Pause game
			toolBar.Buttons[2].ImageIndex=2;		// End game
			
			toolBar.Buttons[4].ImageIndex=3;		// Options
			
			toolBar.Buttons[5].ImageIndex=4;		// Dictionaries
			
			toolBar.Buttons[7].ImageIndex=5;		// Multi-player option
			
			toolBar.Buttons[9].ImageIndex=6;		// Help
			
			toolBar.Buttons[11].ImageIndex=7;		// Exit
    	}

		//------------------------------------------------------------------------------------------//
		static void toolBarClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Dispatch is by image index, not by button position. Any index without a case does
			// nothing.
			switch (e.Button.ImageIndex) {
				case 0:		// New Game
					game.startGameClick();
					break;
				case 1:		// Pause Game
					game.pauseGame();
					break;
				case 2:		// End Game
					game.endGameClick();
					break;

				case 3:		// Options
					options.ask();
					break;
					
				case 4:		// Dictionaries
					dictionary.openEditor();
					break;

				case 5:		// Multi-player network games 
					MessageBox.Show("Network multi-player games are planned for a later release.");
					break;
					
				case 6:		// Help
					game.help();
					break;

				case 7:		// Exit
					// Closing the window raises Closing, which runs mainWindowClosing and then
					// ends Application.Run.
					gameMainWindow.Close();
					break;
			}
		}

		//---------------------------------------------------------------------------------------------//
		private static void betaTestCheck(int expMonth, int expDay, int expYear) {

			DateTime expirationDate = new DateTime(expYear, expMonth, expDay);

			if (expirationDate<DateTime.Now) {
				MessageBox.Show("This pre-release version of "+gameName+" has expired.\n\nPlease install a newer beta or commercial release.",	"Beta Expired");
				Application.Exit();
			}	
		}

		//---------------------------------------------------------------------------------------------//
		public static void playSound(sounds sound) {
			// No sound plays while sounds are turned off or while the save file is open for
			// reading. The file is looked up in gameFolder.
			if (options.playSounds && !autoSave.inputOpen)
				system.playSound(Path.Combine(gameFolder, soundFiles[(int)sound]));
		}
		
		//-------------------------------------------------------------------------------------------//
		public static void setRegValue(string registry, string name, string regValue)	
		{
			// CreateSubKey opens the key if it exists or creates it; the value is always written
			// as a string.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey(registry);
			if (rk!=null) {
				rk.SetValue(name, regValue);
				rk.Close();
			}
		}

		//---------------------------------------------------------------------------------------------//
		public static Font scaledFont(Graphics g, string letters, int width, int height) {
			// The font grows one point at a time until the text plus one pixel no longer fits,
			// then the last fitting size is returned; if even size 1 is too large, size 1 is
			// returned.
			int	fontSize = 1;
			// If sizes 1 to 11 fit and 12 does not, the loop breaks with fontSize 12 and size 11
			// is returned. Each trial font is disposed right after it is measured.
			do {
				Font newFont = new Font(gameMainWindow.Font.Name,fontSize,FontStyle.Regular);
				SizeF size = g.MeasureString(letters,newFont);
				newFont.Dispose();
				if ((size.Width+1)>width || (size.Height+1)>height) break;
				fontSize++;
			} while(true);
			return new Font(gameMainWindow.Font.Name,Math.Max(fontSize-1,1),FontStyle.Regular);
		}
						
		//---------------------------------------------------------------------------------------------//
		public static string timeString(int seconds) {
			// For 125 seconds, minutes is 2 and secondsPart is 5, giving "2:05"; 600 gives
			// "10:00".
			int minutes = seconds/60;
			int secondsPart = seconds-minutes*60;
			if (secondsPart<10) return minutes.ToString()+":0"+secondsPart.ToString();
			else return minutes.ToString()+":"+secondsPart.ToString();
		}
		
	}

	////////////////////////////////////////////////////////////////////////////////////////////////
	// Auto-save stream                                                                           //
	////////////////////////////////////////////////////////////////////////////////////////////////
	struct autoSave
	{
		/// <summary>
		/// Input and output are kept exclusive: each open routine refuses while the other direction
		/// is open.
		/// </summary>
		public static bool inputOpen=false;
		public static bool outputOpen=false;
		static private StreamReader input;
		static private StreamWriter output;
		
		//-----------------------------------------------------------------------------------------//
		public static void closeRead() {
			if (inputOpen) input.Close();
			inputOpen=false;
		}
		
		//-----------------------------------------------------------------------------------------//
		public static void closeWrite() {
			if (outputOpen) output.Close();
			outputOpen=false;
		}
		
		//-----------------------------------------------------------------------------------------//
		public static string decrypt(string encryptedLine, int key) {
			// Reads two hex digits per character and XORs them with the key. With key 0x20, "61"
			// becomes 'A'.
			string line="";
			for (int x=0; x<encryptedLine.Length; x+=2)
				line += ((char)(int.Parse(encryptedLine.Substring(x,2),NumberStyles.HexNumber)^key)).ToString();
			return line; 
		}

		//-----------------------------------------------------------------------------------------//
		public static void delete() 
		{
			// There is one save file per game: gameName plus ".sav" in gameFolder. Any open stream
			// is closed before the file is deleted.
			string autoSaveFilename = Path.Combine(common.gameFolder,common.gameName)+".sav";
			if (inputOpen) closeRead();
			if (outputOpen) closeWrite();
			if (File.Exists(autoSaveFilename)) File.Delete(autoSaveFilename);
		}

		//-----------------------------------------------------------------------------------------//
		public static string encrypt(string line, int key) {			
			// Each character is XORed with the key and written as two uppercase hex digits. For
			// 'A' (0x41) with key 0x20 this gives "61". decrypt reads the result back only when
			// every XOR result is in the range 0 to 255.
			string encryptedLine="";
			for (int x=0; x<line.Length; x++)
				encryptedLine += (line[x]^key).ToString("X2");
			return encryptedLine;
		}

		//-----------------------------------------------------------------------------------------//
		public static void flush() {
			if (outputOpen) output.Flush();
		}

		//-----------------------------------------------------------------------------------------//
		public static void openAppend() {

			string autoSaveFilename = Path.Combine(common.gameFolder,common.gameName)+".sav";
			
			if (inputOpen) return;
			
			// The second argument true appends to an existing file or creates a new one.
			output = new StreamWriter(autoSaveFilename,true);
			outputOpen = true;
		}
		
		//-----------------------------------------------------------------------------------------//
		public static bool openRead() {
			
			string autoSaveFilename = Path.Combine(common.gameFolder,common.gameName)+".sav";

			// Returns false without opening anything while output is open or when no save file
			// exists.
			if (outputOpen) return false;
			
			inputOpen=false;
			if (!File.Exists(autoSaveFilename)) return false;
			
			input = new StreamReader(autoSaveFilename);
			inputOpen=true;
			return true;
		}

		//-----------------------------------------------------------------------------------------//
		public static void openWrite() {
		
			string autoSaveFilename = Path.Combine(common.gameFolder,common.gameName)+".sav";

			if (inputOpen) return;
			
			// The second argument false truncates any existing save file.
			output = new StreamWriter(autoSaveFilename,false);
			outputOpen = true;
		}
		
		//-----------------------------------------------------------------------------------------//
		public static bool read(out string line) {
		
			if (!inputOpen) {
				line="";
				return false;
			}   
		
			// Peek returns -1 at end of file, so a false result with an empty line marks the end
			// of the saved data.
			if (input.Peek() >=0) {
				line=input.ReadLine();
				return true;
			} else {
				line="";
				return false;
			}
		}
		
		//-----------------------------------------------------------------------------------------//
		public static void write(string line) {

			if (outputOpen) {
				output.WriteLine(line);
				// Flushed after every line so the file stays current if the program stops.
				output.Flush();
			}
		}

		//-----------------------------------------------------------------------------------------//
		public static void writeNoFlush(string line) {

			// Lines stay buffered until flush, write or closeWrite runs.
			if (outputOpen) output.WriteLine(line);
		}
	}
}
