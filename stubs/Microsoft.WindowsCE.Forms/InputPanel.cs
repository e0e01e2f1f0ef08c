// Stand-in for the device's Microsoft.WindowsCE.Forms library: the soft input panel (on-screen
// keyboard) of a Pocket PC, with only the members the games use. There is no soft keyboard here,
// so the panel takes no room (Bounds has height 0) and nothing on the screen moves.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        private bool enabled;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value) return;
                enabled = value;
                if (EnabledChanged != null) EnabledChanged(this, EventArgs.Empty);
            }
        }

        public Rectangle Bounds
        {
            get
            {
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                return new Rectangle(0, screen.Bottom, screen.Width, 0);
            }
        }

        public Rectangle VisibleDesktop
        {
            get { return Screen.PrimaryScreen.WorkingArea; }
        }
    }
}
