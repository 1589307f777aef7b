/*
 * Shows a small progress window that fetches one file with WebClient as soon as the form loads.
 * Progress events update the bar and a kB counter. The completion event disposes the client,
 * clears the field and turns the outcome into a DialogResult, which closes the modal form. The
 * client field also serves as the "still downloading" flag. Stop and closing the window both
 * cancel through it, and closing is refused while it is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// Downloads url into targetFolder\fileName as soon as it is shown, with a progress bar and a
    /// stop button. The result is OK once the file is complete; stopping gives Cancel, and a
    /// failed download tells the user and gives Abort.
    /// </summary>
    public class DownloadForm : Form
    {
        private string url;
        private string filePath;
        private WebClient client;

        IContainer components;
        Label lblFile;
        ProgressBar progressBar;
        Label lblProgress;
        Button btnStop;

        public DownloadForm(string url, string targetFolder, string fileName)
        {
            this.InitializeComponent();
            this.url = url;
            this.filePath = Path.Combine(targetFolder, fileName);
            this.lblFile.Text = fileName;
            this.btnStop.Text = GlobalStrings.DownloadUpdate_Stop;
        }

        private void DownloadForm_Load(object sender, EventArgs e)
        {
            client = new WebClient();
            // A null Proxy makes WebClient connect directly and ignore the system proxy settings.
            client.Proxy = null;
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            client.DownloadFileAsync(new Uri(url), filePath);
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;
            // Integer division truncates to whole kB. For example, 1,536,000 of 3,072,000 bytes
            // shows as "1,500 / 3,000 kB", with the group separator taken from the culture. When
            // the server sends no length, TotalBytesToReceive is -1 and the total shows as 0.
            this.lblProgress.Text = string.Format("{0:N0} / {1:N0} kB", e.BytesReceived / 1024, e.TotalBytesToReceive / 1024);
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Clearing client here ends the FormClosing guard. Without it, setting DialogResult
            // below would start a close that FormClosing cancels again.
            client.Dispose();
            client = null;
            if (e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (e.Error != null)
            {
                MessageBox.Show(GlobalStrings.Version_UpdateFailed, "BelraFen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Abort;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // The null check makes a click after completion do nothing.
            client?.CancelAsync();
        }

        /// <summary>
        /// Closing the window while the file is still coming stops the download first; the form
        /// closes when the download reports that it was cancelled.
        /// </summary>
        private void DownloadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (client != null)
            {
                client.CancelAsync();
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblFile = new Label();
            this.progressBar = new ProgressBar();
            this.lblProgress = new Label();
            this.btnStop = new Button();
            this.SuspendLayout();
            // 
            // lblFile
            // 
            this.lblFile.Location = new Point(12, 12);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new Size(360, 20);
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 36);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(360, 20);
            // 
            // lblProgress
            // 
            this.lblProgress.Location = new Point(12, 62);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new Size(200, 20);
            // 
            // btnStop
            // 
            this.btnStop.Location = new Point(252, 62);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(120, 23);
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // DownloadForm
            // 
            this.ClientSize = new Size(384, 97);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnStop);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.DownloadForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.DownloadForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
