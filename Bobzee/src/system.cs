using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DalbeTro
{
  /// <summary>
  /// Device-specific helpers for screen size, sounds, message boxes and platform type.
  /// </summary>
  internal struct system
  {
    /// <summary>
    /// P/Invoke into coredll, the Windows CE system library that exports PlaySound.
    /// </summary>
    [DllImport("coredll", EntryPoint="PlaySound")]
    public static extern bool PlaySound(string szSound, IntPtr hMod,
      playSoundFlags flags);

    /// <summary>
    /// The decrypt and encrypt pair both return the name unchanged, so a round trip gives back the
    /// same string.
    /// </summary>
    public static string decryptOwnerName(string ownerName)
    {
      return ownerName;
    }

    public static string encryptOwnerName(string ownerName)
    {
      return ownerName;
    }

    /// <summary>
    /// Values combine with |. SND_RESOURCE, 0x40004, also carries the 0x4 bit.
    /// </summary>
    [Flags]
    public enum playSoundFlags : int
    {
      SND_SYNC = 0x0000,  // play syncronously (default)
      SND_ASYNC = 0x0001,  // play asynchronously
      SND_NODEFAULT = 0x0002, // silence (!default) if sound not found
      SND_MEMORY = 0x0004,  // pszSound points to a memory file
      SND_LOOP = 0x0008,  // loop the sound until next sndPlaySound
      SND_NOSTOP = 0x0010,  // don't stop any currently playing sound

      SND_NOWAIT = 0x00002000, // don't wait if the driver is busy
      SND_ALIAS = 0x00010000, // name is a registry alias
      SND_ALIAS_ID = 0x00110000, // alias is a predefined id
      SND_FILENAME = 0x00020000, // name is file name
      SND_RESOURCE = 0x00040004, // name is resource name or atom
    }


    public static void initializeToolBar(ToolBar toolBar)
    {
      // The device shows the toolbar in the bar at the bottom of the screen.
      toolBar.Dock = DockStyle.Bottom;
    }

    public static int displayHeight()
    {
      return Screen.PrimaryScreen.Bounds.Height;
    }

    public static int displayWidth()
    {
      return Screen.PrimaryScreen.Bounds.Width;
    }

    public static bool isLandscape()
    {
      // A square screen counts as neither landscape nor portrait.
      return displayWidth() > displayHeight() && !isSquare();
    }

    public static bool isPortrait()
    {
      return displayWidth() < displayHeight() && !isSquare();
    }

    /// <summary>
    /// Sides within a quarter of the longer one count as square, using integer division. For
    /// 240x320 the difference is 80, and 80 &lt; 80 is false, so the screen is portrait.
    /// </summary>
    public static bool isSquare()
    {
      return Math.Abs(displayWidth() - displayHeight()) <
        Math.Max(displayWidth(), displayHeight()) / 4;
    }

    public static DialogResult messageBoxShow(Form parent, string question,
      string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
      MessageBoxDefaultButton button)
    {
      return MessageBox.Show(question, caption, buttons, icon, button);
    }

    public static void playSound(string soundFile)
    {
      // SND_ASYNC returns at once and SND_FILENAME treats the string as a file path. Without
      // SND_NOSTOP a new sound replaces the one playing.
      PlaySound(soundFile, IntPtr.Zero, playSoundFlags.SND_ASYNC |
        playSoundFlags.SND_FILENAME);
    }

    /// <summary>
    /// This build always reports the PDA platform.
    /// </summary>
    public static void setPlatform()
    {
      common.platform = new platforms(platforms.types.PDA);
    }

    public static void restoreScreenSettings()
    {
    }

    public static void saveScreenSettings()
    {
    }

  }
}
