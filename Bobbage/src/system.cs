/*
 * Static helpers for the game's Windows shell: playing sound files through winmm, reversibly
 * scrambling the owner's name against the machine name, setting toolbar tooltips, and saving and
 * restoring the main window position in the registry through common. Encryption and decryption
 * walk the machine name the same way, so a name encrypted on one machine decodes correctly with
 * that same machine name. restoreScreenSettings reads what saveScreenSettings wrote, and both need
 * common.gameMainWindow to be set first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Data.SqlTypes;

namespace DalbeTro {
	struct system {
		[Flags]
		public enum playSoundFlags : int {
			SND_SYNC           = 0x0000,  
			SND_ASYNC          = 0x0001,  
			SND_NODEFAULT      = 0x0002,  
			SND_MEMORY         = 0x0004,  
			SND_LOOP           = 0x0008,  
			SND_NOSTOP         = 0x0010,  
			SND_NOWAIT         = 0x00002000, 
			SND_ALIAS          = 0x00010000, 
			SND_ALIAS_ID       = 0x00110000, 
			SND_FILENAME       = 0x00020000, 
			SND_RESOURCE       = 0x00040004, 
		}
		[DllImport("winmm.dll")] public static extern bool PlaySound(string szSound, IntPtr hMod, playSoundFlags flags);
		/// <summary>
		/// Menial function to get a byte array from a character string.
		/// </summary>
		/// <returns>Byte array.</returns>
		private static byte [] ANSIBytesFromString(string value) {
			// GetNonUnicodeBytes encodes with the code page of the SqlString's locale, which gives
			// one byte per character for single-byte code pages.
			SqlString sString = new SqlString(value);
			return sString.GetNonUnicodeBytes();
		}
		/// <summary>
		/// Menial function to convert a byte array to a string.
		/// </summary>
		private static string ANSIBytesToString(byte [] bytes) { 
			// The throwaway value only supplies the current locale's LCID, so the bytes below are
			// read with the same code page that ANSIBytesFromString uses.
			SqlString sString = new SqlString("dummy"); 
			sString = new SqlString(sString.LCID, SqlCompareOptions.None, bytes, false); 
			return sString.ToString(); 
		}
		/// <summary>
		/// Decrypt owner's name.
		/// </summary>
		/// <param name="ownerName">Encrypted name.</param>
		/// <returns>Decrypted name.</returns>
		public static string decryptOwnerName(string ownerName) {
			myString ownerString = new myString(ownerName.Length);
			int stringIndex, n2, n1, m;
			string machineName = Environment.MachineName;
			byte [] ownerNameBytes = ANSIBytesFromString(ownerName);

			// With no machine name there is no key, so the text passes through unchanged;
			// encryptOwnerName does the same, which keeps the pair symmetric.
			if (machineName.Length == 0)
				return ownerName;

			ownerString.length = 0;
			n2 = 0;
			// Bytes are indexed by character position, so this relies on one byte per character.
			// Each byte is lowered by the cycling machine-name character and raised by 31: byte
			// 114 with key 'P' (80) gives 114 - 80 + 31 = 65, 'A'.
			for (stringIndex = 0; stringIndex < ownerName.Length; stringIndex++) {
				n1 = ownerNameBytes[stringIndex];
				m = machineName[n2++];
				ownerString.append((char) (n1 - m + 31));
				// Wraps the key index so a machine name shorter than the owner name repeats.
				if (n2 >= machineName.Length)
					n2 = 0;
			}
			return ownerString.toString();
		}
		/// <summary>
		/// To-be-encrypted, owner's name.
		/// </summary>
		/// <returns>Encrypted owner's name.</returns>
		public static string encryptOwnerName(string ownerName) { 
			int stringIndex, n2, n1, m;
			byte [] ownerNameBytes = new byte[ownerName.Length];
			string machineName = Environment.MachineName;

			if (machineName.Length == 0)
				return ownerName;

			n2 = 0;
			for (stringIndex = 0; stringIndex < ownerName.Length; stringIndex++) {
				n1 = ownerName[stringIndex];
				m = machineName[n2++];
				// Inverse of the decryption step: 'A' (65) with key 'P' (80) gives 65 + 80 - 31 =
				// 114, and the byte cast keeps only the low eight bits of larger sums.
				ownerNameBytes[stringIndex] = (byte) (n1 + m - 31);
				if (n2 >= machineName.Length)
					n2 = 0;
			}
			// The bytes become text through the locale code page so that decryptOwnerName can turn
			// them back into the same bytes.
			return ANSIBytesToString(ownerNameBytes); 
		}
		/// <summary>
		/// Menial and boring function to initialize the toolbar.
		/// </summary>
		public static void initializeToolBar(ToolBar toolBar) {
			toolBar.Dock = DockStyle.Bottom;
			toolBar.BorderStyle = BorderStyle.Fixed3D;
			toolBar.ButtonSize = new Size(40, 40);
			toolBar.ShowToolTips = true;
			// The indexes assume the toolbar already holds at least twelve buttons; positions 3,
			// 6, 8 and 10 get no tooltip.
			toolBar.Buttons[0].ToolTipText = "Start game";
			toolBar.Buttons[1].ToolTipText = "Pause game";
			toolBar.Buttons[2].ToolTipText = "End game";
			toolBar.Buttons[4].ToolTipText = "Options";
			toolBar.Buttons[5].ToolTipText = "Dictionary editor";
			toolBar.Buttons[7].ToolTipText = "Network Multiplayer";
			toolBar.Buttons[9].ToolTipText = "Help";
			toolBar.Buttons[11].ToolTipText = "Exit game";
		}
		/// <summary>
		/// Wrapper around MessageBox.Show.
		/// </summary>
		public static DialogResult messageBoxShow(Form parent, string question, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton button) {
			return MessageBox.Show(parent, question, caption, buttons, icon, button);
		}
		/// <summary>
		/// Plays a sound file asynchronously.
		/// </summary>
		public static void playSound(string soundFile) {
			// SND_ASYNC returns at once while the sound plays, and SND_FILENAME makes the string a
			// file path, so no module handle is needed.
			PlaySound(soundFile, IntPtr.Zero, playSoundFlags.SND_ASYNC | playSoundFlags.SND_FILENAME);
		}
		/// <summary>
		/// Place window in proper place on restart.
		/// </summary>
		public static void restoreScreenSettings() {
			string coordinate;
			// -1 marks a missing or unparsable value, and the window is moved only if both
			// coordinates were read as zero or more.
			int left = -1, top = -1;

			coordinate = common.getRegValue(common.gameRegistry, "Top");
			if (coordinate != null) {
				try {
					top = int.Parse(coordinate);
				} catch (Exception exc) {
					// A parse failure is ignored, which leaves this coordinate at -1.
					exc.GetType();
				}
			}
			coordinate = common.getRegValue(common.gameRegistry, "Left");
			if (coordinate != null) {
				try {
					left = int.Parse(coordinate);
				} catch (Exception exc) {
					exc.GetType();
				}
			}
			if (left >= 0 && top >= 0) {
				// Clamps the window to the screen that holds the saved corner: on a screen
				// spanning 0 to 1024, a window 300 wide at left 900 moves to 1024 - 300 = 724.
				Screen suspectScreen = Screen.FromPoint(new Point(left, top));
				if (left < suspectScreen.Bounds.Left)
					left = suspectScreen.Bounds.Left;
				if (left + common.gameMainWindow.Width > suspectScreen.Bounds.Left + suspectScreen.Bounds.Width)
					left = suspectScreen.Bounds.Left + suspectScreen.Bounds.Width - common.gameMainWindow.Width;
				if (top < suspectScreen.Bounds.Top)
					top = suspectScreen.Bounds.Top;
				if (top + common.gameMainWindow.Height > suspectScreen.Bounds.Top + suspectScreen.Bounds.Height)
					top = suspectScreen.Bounds.Top + suspectScreen.Bounds.Height - common.gameMainWindow.Height;
				common.gameMainWindow.Left = left;
				common.gameMainWindow.Top = top;
			}
		}
		/// <summary>
		/// Save window position for next restart game.
		/// </summary>
		public static void saveScreenSettings() {
			// Stored as decimal strings, the form that int.Parse reads back on restore.
			common.setRegValue(common.gameRegistry, "Top", Convert.ToString(common.gameMainWindow.Top));
			common.setRegValue(common.gameRegistry, "Left", Convert.ToString(common.gameMainWindow.Left));
		}
		/// <summary>
		/// Determines what kind of platform we're working with.
		/// </summary>
		public static void setPlatform() {
			// Picks the PC-with-PDA platform when ceRAPI.present reports true, and PC only
			// otherwise.
			if (ceRAPI.present() == true) {
				common.platform = new platforms(platforms.types.PCwithPDA);
			} else {
				common.platform = new platforms(platforms.types.PConly);
			}
		}
	}
}
