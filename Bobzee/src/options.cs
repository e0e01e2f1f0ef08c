/*
 * Holds the game's settings in static fields and runs the dialog that edits them. initialize fills
 * gameMode, dictionaryName, playSounds and showAnimation from registry strings, falling back to
 * defaults; ask then builds an optionsForm, wraps its buttons, loads the controls from those
 * fields and shows it modally. okClick copies the controls back, reloading the dictionary or
 * aborting a running game when needed, and saves through updateRegistryOptions, while cancelClick
 * closes without saving. The form and button fields are set only by ask, so the click handlers and
 * colorsChanged depend on it having run first.
 */
using System;
using Microsoft.WindowsCE.Forms;
using System.IO;

namespace DalbeTro
{
	public struct options
	{
		/// <summary>
		/// The first four values equal positions in the game-mode combo box, and the numeric value
		/// is what is stored under GameMode.
		/// </summary>
		public enum gameModes 
		{
			singlePlayer = 0,
			twoPlayer = 1,
			threePlayer = 2,
			fourPlayer = 3,
			client = 4,
			host = 5,
		}; 

		static optionsForm myOptionsForm;
		static ttButton  okButton;
		static ttButton  cancelButton;
		static ttButton  colorsButton;
		static ttButton  defaultButton;
		/// <summary>
		/// Reset by ask and set by cancelClick; okClick returns at once while it is set, so nothing
		/// is applied after a cancel.
		/// </summary>
		static bool cancelRequested;

		public static gameModes gameMode;
		
		public static bool playSounds;
		public static bool showAnimation;
		public static string dictionaryName;

		public static void activated()
		{
			common.gameMainWindow.Visible = false;
		}
		public static void ask()  
		{
			myOptionsForm = new optionsForm();

			myOptionsForm.BackColor = common.gameMainWindow.BackColor; 
			colors.setFormForeColor(myOptionsForm, common.gameMainWindow.ForeColor); 

			cancelRequested = false;
			cancelButton = new ttButton(myOptionsForm.cancelButton);
			cancelButton.click += new ttButton.clickEventHandler(cancelClick);
			colorsButton = new ttButton(myOptionsForm.colorsButton);
			
			colorsButton.backColor = colors.buttonBackDefault;
			colorsButton.foreColor = colors.buttonForeDefault;
			colorsButton.outlineColor = colors.buttonOutlineDefault;
			colorsButton.click += new ttButton.clickEventHandler(colors.ask);

			defaultButton = new ttButton(myOptionsForm.defaultButton);
			defaultButton.click += new ttButton.clickEventHandler(defaultClick);


			// The OK button is wrapped only on PC, and colorsChanged checks the same condition
			// before touching okButton.
			if (common.platform.PC) 
			{
				okButton = new ttButton(myOptionsForm.okButton);
				okButton.click += new ttButton.clickEventHandler(okClick);
			}	

			myOptionsForm.gameModeCombo.Items.Clear();
			myOptionsForm.gameModeCombo.Items.Add("Single Player");
			myOptionsForm.gameModeCombo.Items.Add("Two Player");
			myOptionsForm.gameModeCombo.Items.Add("Three Player");
			myOptionsForm.gameModeCombo.Items.Add("Four Player");
			// Works only because enum order matches the order the four items were added above.
			myOptionsForm.gameModeCombo.SelectedIndex = (int)gameMode;

			myOptionsForm.dictionaryCombo.Items.Clear();
			myString [] dictionaryNames = dictionary.getDictionaryNames() ;
			int i;
			// GetUpperBound is the last index, so the inclusive loop adds every name; an empty
			// array adds none.
			for (i=0;i<=dictionaryNames.GetUpperBound(0);i++) 
			{
				myOptionsForm.dictionaryCombo.Items.Add(dictionaryNames[i].toString()) ; 
			}
			myOptionsForm.dictionaryCombo.SelectedItem = dictionaryName;

			myOptionsForm.showAnimationOption.Checked = showAnimation;
			myOptionsForm.soundsOption.Checked = playSounds; 

			// Blocks until the form closes, after which the main window is shown and repainted.
			myOptionsForm.ShowDialog(); 

			common.gameMainWindow.Visible = true; 
			common.gameMainWindow.BringToFront(); 
			common.gameMainWindow.Refresh(); 
		}
		public static void cancelClick(object sender)
		{
			cancelRequested = true; 
			common.gameMainWindow.Visible = true; 
			common.gameMainWindow.BringToFront(); 
			myOptionsForm.Close(); 
		}
		/// <summary>
		/// Recolors the open form and its cancel, default and OK buttons from the current colors.
		/// </summary>
		public static void colorsChanged()
		{
			myOptionsForm.BackColor = colors.back;
			colors.setFormForeColor(myOptionsForm, colors.fore); 
			cancelButton.backColor = colors.buttonBack;
			cancelButton.foreColor = colors.buttonFore;
			cancelButton.outlineColor = colors.buttonOutline;
			defaultButton.backColor = colors.buttonBack;
			defaultButton.foreColor = colors.buttonFore;
			defaultButton.outlineColor = colors.buttonOutline;

			if (common.platform.PC) 
			{
				okButton.backColor = colors.buttonBack;
				okButton.foreColor = colors.buttonFore;
				okButton.outlineColor = colors.buttonOutline;
			}
			myOptionsForm.BringToFront(); 
		}
		/// <summary>
		/// Changes only the controls; nothing is stored until okClick copies them back.
		/// </summary>
		public static void defaultClick(object sender)
		{
			myOptionsForm.gameModeCombo.SelectedItem = "Single Player";
			myOptionsForm.dictionaryCombo.SelectedItem = dictionaryNameDefault;
			myOptionsForm.soundsOption.Checked = true; 
			myOptionsForm.showAnimationOption.Checked = true;
		}

        public static string dictionaryNameDefault = "Standard7";
		public static int version = 1; 

		/// <summary>
		/// Each setting starts at its default and is replaced only when its registry value exists.
		/// </summary>
		public static void initialize()
		{
	
			gameMode = gameModes.singlePlayer;

			string result = common.getRegValue(common.gameRegistry, "GameMode") ; 
			if (result != null) 
			{
				int option = int.Parse(result); 
				// A stored number with no matching enum member, such as 9, leaves gameMode at
				// singlePlayer.
				if (Enum.IsDefined(typeof(gameModes), option)) 
				{
					gameMode = (gameModes)int.Parse(result); 
				}	
			}

			dictionaryName = dictionaryNameDefault;
			result = common.getRegValue(common.gameRegistry, "Dictionary") ; 
			if (result != null) 
			{
				dictionaryName = result; 
			}
	
			playSounds = true; 
			result = common.getRegValue(common.gameRegistry, "Sounds") ; 
			if (result != null) 
			{
				// Only the exact string "1" gives true; any other stored text, such as "0" or
				// "true", gives false.
				playSounds = (result=="1")?true:false; 
			}

			showAnimation = true;
			result = common.getRegValue(common.gameRegistry, "ShowAnimation") ; 
			if (result != null) 
			{
				showAnimation = (result=="1")?true:false; 
			}
		}	

		public static void okClick(object sender)  
		{
			bool endOfGame = false; 
			bool doNotClose = false; 

			if (cancelRequested) 
			{
				return; 
			}

			if ((int)gameMode != myOptionsForm.gameModeCombo.SelectedIndex)
			{
				if (common.gameRunning) 
				{
					// Button2 makes No the default answer.
					if (System.Windows.Forms.DialogResult.Yes ==System.Windows.Forms.MessageBox.Show("Changing the game mode now will abort the current game.  Are you sure you want to do this?", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2))
					{
						endOfGame = true; 
						gameMode = (gameModes)myOptionsForm.gameModeCombo.SelectedIndex;
					}
					else 
					{
						// The combo is put back and the form stays open, but the dictionary, sound
						// and animation choices below are still applied and saved.
						myOptionsForm.gameModeCombo.SelectedIndex = (int)gameMode; 
						doNotClose = true;
					}
				}
				else 
				{
					gameMode = (gameModes)myOptionsForm.gameModeCombo.SelectedIndex;
				}
			}
			

			// The loaded file's name without folder or extension is compared with the selection,
			// so a file named Standard7 with any path and extension matches "Standard7" and is not
			// reloaded.
			if (myOptionsForm.dictionaryCombo.Items.Count>0 && Path.GetFileNameWithoutExtension(dictionary.dictionaryFileName) != (string)myOptionsForm.dictionaryCombo.SelectedItem)
			{
				// update runs before dictionaryName changes, then the newly selected dictionary is
				// read, which also sets dictionaryFileName.
				dictionary.update(); 
				dictionaryName = (string)myOptionsForm.dictionaryCombo.SelectedItem; 
				dictionary.readBinaryDictionary(dictionaryName, out dictionary.dictionaryFileName); 
			}

			playSounds = myOptionsForm.soundsOption.Checked; 
			showAnimation = myOptionsForm.showAnimationOption.Checked; 

			updateRegistryOptions();
			if (! doNotClose)
			{
				// endOfGame is set only after the user answered Yes, and gameRunning is cleared
				// before game.abort runs.
				if (endOfGame) 
				{
					common.gameRunning = false; 
					game.abort(); 
				}
				common.gameMainWindow.Visible = true; 
				common.gameMainWindow.BringToFront(); 
				myOptionsForm.Close(); 
			}
		}

		private static void updateRegistryOptions() 
		{
			common.setRegValue(common.gameRegistry, "GameMode", ((int)gameMode).ToString());
			// An empty name is not written, leaving any stored Dictionary value as it was.
			if (dictionaryName != "")
			{
				common.setRegValue(common.gameRegistry, "Dictionary", dictionaryName);
			}
			common.setRegValue(common.gameRegistry, "Sounds", playSounds?"1":"0");
			common.setRegValue(common.gameRegistry, "ShowAnimation", showAnimation?"1":"0");
		}

		public static string values() 
		{
			return dictionaryName; 
		}
	}
}
