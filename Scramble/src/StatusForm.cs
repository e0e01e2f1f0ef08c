#define INTELLI

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.WindowsCE.Forms;

namespace DalbeTro
{
	#region statusForm
	/// <summary>
	/// Summary description for statusForm.
	/// </summary>
	public class statusForm : System.Windows.Forms.Form
	{
		#region variables
		public System.Windows.Forms.Label title;

		public System.Windows.Forms.Label status;

		public System.Windows.Forms.Label version;

		public System.Windows.Forms.Label copyright;

		public System.Windows.Forms.Label netVersion;

		public System.Windows.Forms.Label netMessage;

		public System.Windows.Forms.ProgressBar progressBar;

		#endregion
		#region constructor
		public statusForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// now that I've set their positions, I can center them in the form
			title.Left = (this.Width - title.Width)/2;
			// The same centring formula is used for every control; for example, if Width is 240, a
			// control 192 wide gets Left = (240 - 192) / 2 = 24.
			status.Left = (this.Width - status.Width)/2;
			version.Left = (this.Width - version.Width)/2;
			copyright.Left = (this.Width - copyright.Width)/2;
			progressBar.Left = (this.Width - progressBar.Width)/2;
			netMessage.Left = (this.Width - netMessage.Width)/2;
			netVersion.Left = (this.Width - netVersion.Width)/2;
		}
		#endregion
		#region dispose
		protected override void Dispose( bool disposing )
		{
			system.registerEvent(-1,"statusForm:Dispose");
			base.Dispose( disposing );
		}
		#endregion
		#region initializeComponent
		private void InitializeComponent()
		{
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.title = new System.Windows.Forms.Label();
			this.status = new System.Windows.Forms.Label();
			this.version = new System.Windows.Forms.Label();
			this.copyright = new System.Windows.Forms.Label();
			this.netVersion = new System.Windows.Forms.Label();
			this.netMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(24, 55);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(192, 19);

			// 
			// title
			// 
			this.title.Font = new System.Drawing.Font("Tahoma", 14F);
			this.title.Location = new System.Drawing.Point(24, 5);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(192, 24);
			this.title.Text = "loading";
			this.title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// status
			// 
			this.status.Location = new System.Drawing.Point(24, 77);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(192, 20);
			this.status.Text = "label1";
			this.status.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// version
			// 
			this.version.Font = new System.Drawing.Font("Tahoma", 12F);
			this.version.Location = new System.Drawing.Point(24, 30);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(192, 24);
			this.version.Text = "version";
			this.version.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// copyright
			// 
			this.copyright.Font = new System.Drawing.Font("Tahoma", 10F);
			this.copyright.Location = new System.Drawing.Point(24, 100);
			this.copyright.Name = "copyright";
			this.copyright.Size = new System.Drawing.Size(192, 32);
			this.copyright.Text = "copyright";
			this.copyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// netVersion
			// 
			this.netVersion.Font = new System.Drawing.Font("Tahoma", 10F);
			this.netVersion.Location = new System.Drawing.Point(24, 138);
			this.netVersion.Name = "netVersion";
			this.netVersion.Size = new System.Drawing.Size(192, 19);
			this.netVersion.Text = "label1";
			this.netVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// netMessage
			// 
			this.netMessage.Font = new System.Drawing.Font("Tahoma", 10F);
			this.netMessage.Location = new System.Drawing.Point(24, 157);
			this.netMessage.Name = "netMessage";
			this.netMessage.Size = new System.Drawing.Size(192, 39);
			this.netMessage.Text = "label1";
			this.netMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			//
			// statusForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.netMessage);
			this.Controls.Add(this.netVersion);
			this.Controls.Add(this.copyright);
			this.Controls.Add(this.version);
			this.Controls.Add(this.status);
			this.Controls.Add(this.title);
			this.Controls.Add(this.progressBar);
			this.Name = "statusForm";
			this.Text = "DalbeTro startup";
			this.ResumeLayout(false);
		}
		#endregion
	}
	#endregion
}
