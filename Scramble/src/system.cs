using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DalbeTro
{
    struct system
    {
        [Flags]
        public enum playSoundFlags
        {
            SND_SYNC			= 0x0000,  /* play synchronously (default) */
            SND_ASYNC			= 0x0001,  /* play asynchronously */
            SND_NODEFAULT		= 0x0002,  /* silence (!default) if sound not found */
            SND_MEMORY			= 0x0004,  /* pszSound points to a memory file */
            SND_LOOP			= 0x0008,  /* loop the sound until next sndPlaySound */
            SND_NOSTOP			= 0x0010,  /* don't stop any currently playing sound */
            SND_NOWAIT			= 0x00002000, /* don't wait if the driver is busy */
            SND_ALIAS			= 0x00010000, /* name is a registry alias */
            SND_ALIAS_ID		= 0x00110000, /* alias is a predefined ID */
            SND_FILENAME		= 0x00020000, /* name is file name */
            SND_RESOURCE		= 0x00040004, /* name is resource name or atom */
        }
        [DllImport("coredll", EntryPoint = "PlaySound")]
        public static extern bool PlaySound(string szSound, IntPtr hMod, playSoundFlags flags);

        /// <summary>
        /// Returns the name unchanged; encryptOwnerName is its inverse.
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
        /// Records an event of the program's (an id, -1 for none, and where it happened) in the
        /// debug trace.
        /// </summary>
        public static void registerEvent(int eventId, string description)
        {
            System.Diagnostics.Debug.WriteLine(eventId + " " + description);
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
            // Square screens are excluded, so isLandscape and isPortrait can both be false.
            return ((displayWidth() > displayHeight()) && (!isSquare()));
        }

        public static bool isPortrait()
        {
            return ((displayWidth() < displayHeight()) && (!isSquare()));
        }

        public static bool isSquare()
        {
            // Treated as square when the sides differ by less than a quarter of the longer side,
            // e.g. 240x320 differs by 80, which is not under 320/4 = 80, so it counts as portrait.
            return (Math.Abs(displayWidth() - displayHeight()) < Math.Max(displayWidth(), displayHeight()) / 4);
        }

        /// <summary>
        /// The parent form is not passed on to MessageBox.Show.
        /// </summary>
        public static DialogResult messageBoxShow(Form parent, string question, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton button)
        {
            return MessageBox.Show(question, caption, buttons, icon, button);
        }

        public static void playSound(string soundFile)
        {
            // SND_ASYNC returns at once without waiting for playback; SND_FILENAME makes szSound a
            // file path.
            playSoundFlags flags = (playSoundFlags.SND_ASYNC | playSoundFlags.SND_FILENAME);
            // The result is ignored, so a missing or unplayable file fails silently.
            PlaySound(soundFile, IntPtr.Zero, flags);
        }

        public static void setPlatform()
        {
            common.platform = new DalbeTro.platforms(platforms.types.PDA);
        }

        public static void restoreScreenSettings()
        {
            return;
        }

        public static void saveScreenSettings()
        {
            return;
        }
    }
}
