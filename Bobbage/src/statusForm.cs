/*
 * Status window form whose labels and progress bar are public fields that other code sets
 * directly.
 */
using System.Windows.Forms;

namespace DalbeTro {
	public class statusForm : Form {
		public Label title;
    public Label version;
		public Label status;
		public ProgressBar progressBar;
    public Label copyright;
		public Label netVersion;
		public Label netMessage;
	}
}
