using System.Drawing;
using System.Windows.Forms;

namespace DalbeTro {
    public class statusForm : Form
    {

  
        public Label title;
        public Label status;
        public Label version;
        public Label copyright;
        public Label netVersion;
        public Label netMessage;
        public ProgressBar progressBar;

        public statusForm()
        {
            InitializeComponent();
            // Each label and the progress bar is re-centred across the form's width, so the
            // hard-coded X of 24 set in InitializeComponent only holds until the constructor
            // finishes.
            title.Left = (Width - title.Width) / 2;
            status.Left = (Width - status.Width) / 2;
            version.Left = (Width - version.Width) / 2;
            copyright.Left = (Width - copyright.Width) / 2;
            progressBar.Left = (Width - progressBar.Width) / 2;
            netMessage.Left = (Width - netMessage.Width) / 2;
            netVersion.Left = (Width - netVersion.Width) / 2;
        }

        /// <summary>
        /// Nothing beyond the base disposal is done here.
        /// </summary>
        protected override void Dispose(bool disposing) { base.Dispose(disposing); }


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
        this.title.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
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
        this.version.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
        this.version.Location = new System.Drawing.Point(24, 30);
        this.version.Name = "version";
        this.version.Size = new System.Drawing.Size(192, 24);
        this.version.Text = "version";
        this.version.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // copyright
        // 
        this.copyright.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
        this.copyright.Location = new System.Drawing.Point(24, 100);
        this.copyright.Name = "copyright";
        this.copyright.Size = new System.Drawing.Size(192, 32);
        this.copyright.Text = "copyright";
        this.copyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // netVersion
        // 
        this.netVersion.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
        this.netVersion.Location = new System.Drawing.Point(24, 138);
        this.netVersion.Name = "netVersion";
        this.netVersion.Size = new System.Drawing.Size(192, 19);
        this.netVersion.Text = "label1";
        this.netVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // netMessage
        // 
        this.netMessage.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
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
    }
}
