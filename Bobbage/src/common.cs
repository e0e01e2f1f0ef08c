namespace DalbeTro
{
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Global constants, structs, classes and functions
/// </summary>
internal struct common
	{
	//Constants
	public static string version = "7.3";
	/// <summary>
	/// Line breaks in this string are embedded as \n, so it shows on separate lines in the status
	/// form and wherever else it is displayed.
	/// </summary>
	public static string copyright = "Copyright 2008 DalbeTro.\nAll rights reserved.";
	public enum gameModes { singlePlayer, twoPlayer, gameHost, gameClient };
	public static gameModes gameMode = gameModes.singlePlayer;

	//Variables
	public static string gameFolder;
	public static string gameName;
	public static string gameRegistry;
	public static mainWindow gameMainWindow;
	public static platforms platform;
	public static bool gameRunning = false;
	public static bool isActivated = false;
	public static bool loading = false;
	public static Random randomNumber;
	public static string dalbeTroRegistry;
	public static ToolBar toolBar;
	public static statusForm statusWindow;
	public static int loadingProgressMax;

	private static ImageList toolBarImageList = null;
	private static Assembly thisExe = Assembly.GetExecutingAssembly();
	/// <summary>
	/// With TRACE undefined, the compiler removes every call to doTrace, including the argument
	/// expressions, so the "Step n" markers in MainRun cost nothing.
	/// </summary>
	[System.Diagnostics.Conditional("TRACE")]
	private static void doTrace(string message)
		{
		}
	//--------------------------------------------------------------------------------------------
	//getRegValue - Get a value from windows registry
	//
	//Returns - value from windows registry
	public static string getRegValue(string registry, string name)
	//		string registry - registry name
	//		string name - value name
	//--------------------------------------------------------------------------------------------
		{
		// OpenSubKey returns null when the key does not exist, so a game that has never saved a
		// setting gets null rather than an exception. The key is closed on every return.
		using (RegistryKey myKey = Registry.CurrentUser.OpenSubKey(registry))
		if (myKey != null)
			{
			Object theValue = myKey.GetValue(name);
			if (theValue != null)
				{
				// Only String and Binary values are understood; a value of any other kind falls
				// through and returns null, the same as a missing value.
				RegistryValueKind theKind = myKey.GetValueKind(name);

				if (theKind == RegistryValueKind.String)
					return (string)theValue;
				else if (theKind == RegistryValueKind.Binary)
					{
					// Binary values hold UTF-16 text with a terminating null character. Everything
					// from the first '\0' on is dropped, so a value must contain that terminator.
					char[] chars = System.Text.Encoding.Unicode.GetChars((byte[])theValue);
					string theString = new string(chars);
					return theString.Substring(0, theString.IndexOf('\0'));
					}
	    	}
	    }
		return null;
  	}
	//--------------------------------------------------------------------------------------------
	//help
	//--------------------------------------------------------------------------------------------
	public static void help(string applicationName)
		{
		// The help file name is built as "DalbeTro" + applicationName + ".htm"; for example,
		// "Hangman" opens DalbeTroHangman.htm.
		Help.ShowHelp(gameMainWindow, "DalbeTro" + applicationName + ".htm");
		}
	//--------------------------------------------------------------------------------------------
	//MainRun - initialize and start the application
	//--------------------------------------------------------------------------------------------
	public static void MainRun()
		{
		// gameName must be set first, because the status text, the toolbar check, the registry
		// path and the autosave and statistics file names all derive from it.
		gameName = game.name;
		doTrace("Step 1");

		//Platform
		system.setPlatform();
		// The status form exists only on PDA. Every later progressBar update is guarded by the
		// same test, because statusWindow stays null on PC.
		if (common.platform.PDA)
			    {
			    statusWindow = new statusForm();
			    statusWindow.title.Text = "Loading " + gameName + "...";
			    statusWindow.version.Text = "Version " + version;
			    statusWindow.status.Text = "";
			    statusWindow.copyright.Text = copyright;
			    statusWindow.Show();
			    statusWindow.BringToFront();
			    statusWindow.progressBar.Value = 0;
			    statusWindow.netVersion.Text =
			        (".Net CF version=" + System.Environment.Version.Major.ToString() + "."
			        + System.Environment.Version.Minor.ToString() + "."
			        + System.Environment.Version.Build.ToString() + "."
			        + System.Environment.Version.Revision.ToString());
			    // The recommendation appears for versions below 2, and for 2.0 with a build below
			    // 7045.
			    if (System.Environment.Version.Major < 2
			            || System.Environment.Version.Major == 2 && System.Environment.Version.Minor == 0
			            && System.Environment.Version.Build < 7045)
			        statusWindow.netMessage.Text = "Installing .NETCF2 SP2 is recommended";
			    else
			        statusWindow.netMessage.Text = ".NET CF2 version is OK";
			    statusWindow.Refresh();
			    }

		// loading stays true until mainWindowLoading has shown the main window.
		loading = true;
		doTrace("Step 2");
		// The main window must exist before the toolbar is created, because createToolBar parents
		// the toolbar to it and sizes icons from its width.
		gameMainWindow = new mainWindow();
		if (common.platform.PDA)
			    {
			    statusWindow.progressBar.Value = 10;
			    statusWindow.Refresh();
			    }

		//Initialize constants
		dalbeTroRegistry = @"Software\DalbeTro";
		// Colors and game constants are initialized before createToolBar, which may depend on the
		// current color scheme.
		colors.initialize();
		game.initialize();

		//Other
		doTrace("Step 3");

		//Create Toolbar
		if (gameName != "wordNet" && gameName != "freeDict")
			createToolBar();

		//Registry
		gameRegistry = @"Software\DalbeTro\" + gameName;
		// The progress values (10, 20, 30, 40, 70, 80, 90) only give the PDA splash a rough sense
		// of progress; they are not measured.
		if (common.platform.PDA)
			    {
			    statusWindow.progressBar.Value = 20;
			    statusWindow.Refresh();
			    }

		//Game folder
		doTrace("Step 4");
		// CodeBase is a file: URI; its LocalPath is the plain folder path.
		gameFolder = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
		if (common.platform.PDA)
			    {
			    statusWindow.progressBar.Value = 30;
			    statusWindow.Refresh();
			    }

		//Initialize structs
		doTrace("Step 5");
		// Options are loaded after gameFolder is set, because file-backed state here (statistics,
		// autosave) is located under gameFolder.
		options.initialize();
		if (common.platform.PDA)
			    {
			    statusWindow.progressBar.Value = 40;
			    statusWindow.Refresh();
			    // loadingProgressMax marks the progress value at which the dictionary loading step
			    // ends.
			    loadingProgressMax = 70;
			    }
		doTrace("Step 6");
		// The wordNet and freeDict games skip both the toolbar and the dictionary load.
		if (gameName != "wordNet" && gameName != "freeDict")
			dictionary.initialize();
		if (common.platform.PDA)
			    {
			    statusWindow.progressBar.Value = 70;
			    statusWindow.Refresh();
			    }

		//Others
		doTrace("Step 7");
		dice.initialize();
		if (common.platform.PDA)
			    {
			    statusWindow.progressBar.Value = 80;
			    statusWindow.Refresh();
			    }
		// Screen position and size are restored only on PC; they are saved again in
		// mainWindowClosing on the same condition.
		if (common.platform.PC)
			system.restoreScreenSettings();

		doTrace("Step 8");
		game.displayInitialize();
		if (common.platform.PDA)
			    {
			    statusWindow.progressBar.Value = 90;
			    statusWindow.Refresh();
			    }

		//Run main window
		doTrace("Step 9");
		// This call blocks until the main window closes. The Load handler then runs
		// mainWindowLoading, which finishes startup.
		Application.Run(gameMainWindow);
		}
	//--------------------------------------------------------------------------------------------
	//mainWindowActivated - save changes to variables
	//--------------------------------------------------------------------------------------------
	public static void mainWindowActivated()
		{
		// isActivated tracks whether the main window has focus; it is cleared in
		// mainWindowDeactivated.
		isActivated = true;
		}
	//--------------------------------------------------------------------------------------------
	//mainWindowClosing - save changes to variables
	//--------------------------------------------------------------------------------------------
	public static void mainWindowClosing()
		{
		// Settings are saved while the window and its state can still be read; closing the main
		// window then ends Application.Run.
		if (platform.PC)
			system.saveScreenSettings();

		dictionary.update();
		}
	//--------------------------------------------------------------------------------------------
	//MainWindowDeactivated - save changes to variables
	//--------------------------------------------------------------------------------------------
	public static void mainWindowDeactivated()
		{
		isActivated = false;
		}
	//--------------------------------------------------------------------------------------------
	//mainWindowLoading - Ask for registration, randomize numbers, call game level loading chain
	//--------------------------------------------------------------------------------------------
	public static void mainWindowLoading()
		{
		//Do Registration ?
		registration.check();
		// Hangman never shows the registration prompt and never uses the fixed seed, even in trial
		// mode.
		if (registration.trialVersion && gameName != "Hangman")
			registration.ask();

		//Randomize numbers
		if (registration.trialVersion && gameName != "Hangman")
			randomNumber = new Random(1234);
		else
			randomNumber = new Random();

		//Show up on the screen
		gameMainWindow.Show();
		// The splash is closed only after the main window is shown, so there is always a visible
		// window.
		if (common.platform.PDA)
			{
			statusWindow.Close();
			statusWindow.Dispose();
			}
		// loading is cleared before the autosave is resumed, so a restarted game is not treated as
		// still loading.
		loading = false;

		//Process auto save file
		if (!registration.trialVersion && game.autoSaveCheck())
			game.startGameClick();
		}
	//--------------------------------------------------------------------------------------------
	//GetIcon - Get an icon from an executable resource
	//
	//Returns - an icon object
	public static Icon getIcon(string iconName)
	//		string iconName - the name of the icon
	//--------------------------------------------------------------------------------------------
		{
		// PC, or a screen wider than 320 pixels, gets 32x32 icons; smaller handheld screens get
		// 16x16. createToolBar sizes its ImageList by the same test, so icons and list match.
		if (platform.PC || gameMainWindow.Width > 320)
			return new Icon(thisExe.GetManifestResourceStream("DalbeTro." + iconName), 32, 32);
		else
			return new Icon(thisExe.GetManifestResourceStream("DalbeTro." + iconName), 16, 16);
		}
	//--------------------------------------------------------------------------------------------
	//GetBitmap - Get a bitmap from an executable resource
	//
	//Returns - a bitmap object
	public static Bitmap getBitmap(string bitmapName)
	//		string bitmapName - the name of the bitmap
	//--------------------------------------------------------------------------------------------
		{
		// Resources are named "DalbeTro." + file name; a name that does not match gives a null
		// stream, and the Bitmap constructor fails.
		return new Bitmap(thisExe.GetManifestResourceStream("DalbeTro." + bitmapName));
		}
	//--------------------------------------------------------------------------------------------
	//CreateToolBar - adjust button set for current color scheme
	//--------------------------------------------------------------------------------------------
	public static void createToolBar()
		{
		//Create Toolbar
		toolBar = new ToolBar();
		// createToolBar adds a new handler each time it runs, on a new ToolBar instance.
		toolBar.ButtonClick += new ToolBarButtonClickEventHandler(toolBarClick);
		toolBar.Parent = gameMainWindow;
		// The image list is built once and shared by every toolbar created later.
		if (toolBarImageList == null)
			{
			toolBarImageList = new ImageList();
			if (platform.PC || gameMainWindow.Width > 320)
				toolBarImageList.ImageSize = new Size(32, 32);
			else
				toolBarImageList.ImageSize = new Size(16, 16);
			// The order of these images defines the ImageIndex values 0–7 that toolBarClick
			// switches on. Insert or reorder icons only together with that switch.
			toolBarImageList.Images.Add(getIcon("Start.ico"));
			toolBarImageList.Images.Add(getIcon("Pause.ico"));
			toolBarImageList.Images.Add(getIcon("End.ico"));
			toolBarImageList.Images.Add(getIcon("Options.ico"));
			toolBarImageList.Images.Add(getIcon("Dict.ico"));
			toolBarImageList.Images.Add(getIcon("Network.ico"));
			toolBarImageList.Images.Add(getIcon("Help.ico"));
			toolBarImageList.Images.Add(getIcon("Exit.ico"));
			}

		//Create buttons
		ToolBarButton button1 = new ToolBarButton();
		// Twelve buttons in all. Buttons 3, 6, 8 and 10 (0-based) are separators and get no image
		// below.
		button1.Style = ToolBarButtonStyle.PushButton;
		toolBar.Buttons.Add(button1);
		ToolBarButton button2 = new ToolBarButton();
		button2.Style = ToolBarButtonStyle.PushButton;
		toolBar.Buttons.Add(button2);
		ToolBarButton button3 = new ToolBarButton();
		button3.Style = ToolBarButtonStyle.PushButton;
		toolBar.Buttons.Add(button3);
		ToolBarButton button4 = new ToolBarButton();
		button4.Style = ToolBarButtonStyle.Separator;
		toolBar.Buttons.Add(button4);
		ToolBarButton button5 = new ToolBarButton();
		button5.Style = ToolBarButtonStyle.PushButton;
		toolBar.Buttons.Add(button5);
		ToolBarButton button6 = new ToolBarButton();
		button6.Style = ToolBarButtonStyle.PushButton;
		toolBar.Buttons.Add(button6);
		ToolBarButton button7 = new ToolBarButton();
		button7.Style = ToolBarButtonStyle.Separator;
		toolBar.Buttons.Add(button7);
		ToolBarButton button8 = new ToolBarButton();
		button8.Style = ToolBarButtonStyle.PushButton;
		toolBar.Buttons.Add(button8);
		ToolBarButton button9 = new ToolBarButton();
		button9.Style = ToolBarButtonStyle.Separator;
		toolBar.Buttons.Add(button9);
		ToolBarButton button10 = new ToolBarButton();
		button10.Style = ToolBarButtonStyle.PushButton;
		toolBar.Buttons.Add(button10);
		ToolBarButton button11 = new ToolBarButton();
		button11.Style = ToolBarButtonStyle.Separator;
		toolBar.Buttons.Add(button11);
		ToolBarButton button12 = new ToolBarButton();
		button12.Style = ToolBarButtonStyle.PushButton;
		toolBar.Buttons.Add(button12);
		// The platform code may adjust the toolbar after the buttons exist and before images are
		// assigned.
		system.initializeToolBar(toolBar);

		//Initialize
		toolBar.ImageList = toolBarImageList;
		// Button index to image index: 0→0, 1→1, 2→2, 4→3, 5→4, 7→5, 9→6, 11→7.
		toolBar.Buttons[0].ImageIndex = 0;
		toolBar.Buttons[1].ImageIndex = 1;
		toolBar.Buttons[2].ImageIndex = 2;
		toolBar.Buttons[4].ImageIndex = 3;
		toolBar.Buttons[5].ImageIndex = 4;
		toolBar.Buttons[7].ImageIndex = 5;
		toolBar.Buttons[9].ImageIndex = 6;
		toolBar.Buttons[11].ImageIndex = 7;
		}
	//--------------------------------------------------------------------------------------------
	//ToolBarClick - call API depending on toolbar button pressed
	//--------------------------------------------------------------------------------------------
	private static void toolBarClick(object sender, ToolBarButtonClickEventArgs e)
	//		object sender - standard event argument
	//		EventArgs e - standard event argument
	//--------------------------------------------------------------------------------------------
		{
		// The action is chosen by the button's image rather than its position, so separators do
		// not shift the cases. A button with no image has ImageIndex -1 and matches no case.
		switch (e.Button.ImageIndex)
			{
			case 0:
				game.startGameClick();
				break;
			case 1:
				game.pauseGame();
				break;
			case 2:
				game.endGameClick();
				break;
			case 3:
				options.ask();
				break;
			case 4:
				dictionary.openEditor();
				break;
			case 5:
				MessageBox.Show("Network multi-player games are planned for a later release.");
				break;
			case 6:
				game.help();
				break;
			case 7:
				gameMainWindow.Close();
				break;
			}
		}
	//--------------------------------------------------------------------------------------------
	//BetaTestCheck - check date for beta test expiration date, then quit
	//--------------------------------------------------------------------------------------------
	private static void betaTestCheck(int expMonth, int expDay, int expYear)
	//		int expMonth - beta experition month
	//		int expDay - beta experition day
	//		int expYear - beta experition year
	//--------------------------------------------------------------------------------------------
		{
		// new DateTime throws for an invalid month/day/year combination.
		DateTime expireTime = new DateTime(expYear, expMonth, expDay);
		// Application.Exit only posts the shutdown, so the caller keeps running until control
		// returns to the message loop.
		if (expireTime < DateTime.Now)
			{
			MessageBox.Show("This pre-release version of " + gameName
				+ " has expired.\n\nPlease install a newer beta or commercial release.", "Beta Expired");
			Application.Exit();
    	}
		}
	//--------------------------------------------------------------------------------------------
	//PlaySound - Play the named sound file if in the game folder
	//--------------------------------------------------------------------------------------------
	public enum sounds { clockTick, timeExpired, goodResult, badResult,
		/// <summary>
		/// The enum values index soundFiles, so both must stay in the same order.
		/// </summary>
		milestone, victory, startGame, letterClick, usedButton, largeResult, wordFinished, wordFinishedBig }
	//--------------------------------------------------------------------------------------------
	private static string[] soundFiles = new string[]
		{"clockTick.wav", "timeExpired.wav", "goodResult.wav",
		"badResult.wav", "milestone.wav", "victory.wav", "startGame.wav",
		"letterClick.wav", "usedButton.wav", "largeResult.wav", "wordFinished.wav", "wordFinishedBig.wav"
		};
	/// <summary>
	/// The sound is a .wav of that name in the game folder.
	/// </summary>
	public static void playSound(sounds sound)
		{
		// Sounds are muted while the autosave file is being read, so replaying a saved game is
		// silent.
		if (options.playSounds && !autoSave.inputOpen)
			system.playSound(Path.Combine(gameFolder, soundFiles[(int)sound]));
  		}
	//--------------------------------------------------------------------------------------------
	//setRegValue - write a value to windows registry
	//--------------------------------------------------------------------------------------------
	public static void setRegValue(string registry, string name, string regValue)
	//		string registry	- location of windows registry where value will be placed
	//		string name - name of value
	//		string regValue	 -	value to place into registry
	//--------------------------------------------------------------------------------------------
		{
		// CreateSubKey opens the key, or creates it if it does not exist, under HKEY_CURRENT_USER.
		// The value is always stored as a string, which getRegValue reads back as
		// RegistryValueKind.String.
		RegistryKey key = Registry.CurrentUser.CreateSubKey(registry);
		if (key != null)
			{
			key.SetValue(name, regValue);
			key.Close();
  		}
		}
    //-----------------------------------------------------------------------------
    // ScaledFont - Get the font size in a Graphics context to fit a string in a
    //  rectangle.
    //
    // Returns - The largest font that fits.
    //-----------------------------------------------------------------------------
    public static Font scaledFont
         (Graphics g, 	// g - A graphics context
          string letters, // letters - Fit to this string
          int width,		// width - Available width (pixels)
          int height		// height - Available height (pixels)
          )
        //-----------------------------------------------------------------------------
        {
        // The size grows by one point until the text plus a 1-pixel margin exceeds either the
        // width or the height. The last size that fitted is returned, and size 1 when none fits.
        int fontSize = 1;
        while (true)
            {
            // A new Font is created on each step, using the main window's font family.
            Font wordFont = new Font(gameMainWindow.Font.Name, fontSize, FontStyle.Regular);
            SizeF textSize = g.MeasureString(letters, wordFont);
            wordFont.Dispose();
            if (textSize.Width + 1.0 > width || textSize.Height + 1.0 > height)
                break;
            fontSize++;
            }
        return new Font(gameMainWindow.Font.Name, Math.Max(fontSize - 1, 1), FontStyle.Regular);
        }
    //--------------------------------------------------------------------------------------------
	//TimeString - Convert seconds to a nice time string m:ss
	//
	//Returns - Nice time string
	public static string timeString(int seconds)
	//		int seconds -	Time in seconds
	//--------------------------------------------------------------------------------------------
   {
		// For example, 125 seconds gives minutes 2 and secondsPart 5, shown as "2:05"; 600 gives
		// "10:00".
		int minutes = seconds / 60;
		int secondsPart = seconds - minutes * 60;
		if (secondsPart < 10)
			return (minutes.ToString() + ":0" + secondsPart.ToString());
		else
			return (minutes.ToString() + ":" + secondsPart.ToString());
		}
	}
}
