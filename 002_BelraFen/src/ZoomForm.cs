using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// Zoom caption settings: the API token (the caption URL Zoom gives, with its query), send
    /// after N characters and/or N seconds of inactivity. Connect stores them in the settings and
    /// sets connected; Disconnect clears connected; Cancel changes nothing. The caller reads the
    /// settings and connected afterwards.
    /// </summary>
    public class ZoomForm : Form
    {
        private ZoomCaptions zoomCaptions;

        IContainer components;
        Label lblToken;
        TextBox txtToken;
        CheckBox chkChars;
        NumericUpDown numChars;
        Label lblChars;
        CheckBox chkSeconds;
        NumericUpDown numSeconds;
        Label lblSeconds;
        Button btnConnect;
        Button btnDisconnect;
        Button btnCancel;

        public ZoomForm(ZoomCaptions captions)
        {
            this.InitializeComponent();
            this.zoomCaptions = captions;

            this.txtToken.Text = Program.settings.ZoomToken;
            this.chkChars.Checked = Program.settings.ZoomSendChars;
            this.numChars.Value = Program.settings.ZoomChars;
            this.chkSeconds.Checked = Program.settings.ZoomSendInactivity;
            this.numSeconds.Value = Program.settings.ZoomSeconds;
            this.btnDisconnect.Enabled = captions.connected;
            UpdateControls(null, EventArgs.Empty);
        }

        private void UpdateControls(object sender, EventArgs e)
        {
            this.numChars.Enabled = this.chkChars.Checked;
            this.numSeconds.Enabled = this.chkSeconds.Checked;
            this.btnConnect.Enabled = this.txtToken.Text.Trim().Length > 0;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            Program.settings.ZoomToken = this.txtToken.Text.Trim();
            Program.settings.ZoomSendChars = this.chkChars.Checked;
            Program.settings.ZoomChars = (int)this.numChars.Value;
            Program.settings.ZoomSendInactivity = this.chkSeconds.Checked;
            Program.settings.ZoomSeconds = (int)this.numSeconds.Value;
            zoomCaptions.connected = true;
            this.DialogResult = DialogResult.OK;
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            zoomCaptions.connected = false;
            this.DialogResult = DialogResult.OK;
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
            this.lblToken = new Label();
            this.txtToken = new TextBox();
            this.chkChars = new CheckBox();
            this.numChars = new NumericUpDown();
            this.lblChars = new Label();
            this.chkSeconds = new CheckBox();
            this.numSeconds = new NumericUpDown();
            this.lblSeconds = new Label();
            this.btnConnect = new Button();
            this.btnDisconnect = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblToken
            // 
            this.lblToken.AutoSize = true;
            this.lblToken.Location = new Point(12, 12);
            this.lblToken.Name = "lblToken";
            this.lblToken.Text = "API token (caption URL):";
            // 
            // txtToken
            // 
            this.txtToken.Location = new Point(12, 30);
            this.txtToken.Name = "txtToken";
            this.txtToken.Size = new Size(400, 20);
            this.txtToken.TextChanged += new EventHandler(this.UpdateControls);
            // 
            // chkChars
            // 
            this.chkChars.AutoSize = true;
            this.chkChars.Location = new Point(12, 64);
            this.chkChars.Name = "chkChars";
            this.chkChars.Text = "Send after";
            this.chkChars.CheckedChanged += new EventHandler(this.UpdateControls);
            // 
            // numChars
            // 
            this.numChars.Location = new Point(110, 62);
            this.numChars.Maximum = 1000;
            this.numChars.Name = "numChars";
            this.numChars.Size = new Size(60, 20);
            // 
            // lblChars
            // 
            this.lblChars.AutoSize = true;
            this.lblChars.Location = new Point(176, 64);
            this.lblChars.Name = "lblChars";
            this.lblChars.Text = "characters";
            // 
            // chkSeconds
            // 
            this.chkSeconds.AutoSize = true;
            this.chkSeconds.Location = new Point(12, 92);
            this.chkSeconds.Name = "chkSeconds";
            this.chkSeconds.Text = "Send after";
            this.chkSeconds.CheckedChanged += new EventHandler(this.UpdateControls);
            // 
            // numSeconds
            // 
            this.numSeconds.Location = new Point(110, 90);
            this.numSeconds.Maximum = 600;
            this.numSeconds.Name = "numSeconds";
            this.numSeconds.Size = new Size(60, 20);
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Location = new Point(176, 92);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Text = "seconds of inactivity";
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new Point(175, 128);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new Size(75, 23);
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Location = new Point(256, 128);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new Size(75, 23);
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new EventHandler(this.btnDisconnect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(337, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ZoomForm
            // 
            this.AcceptButton = this.btnConnect;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(424, 163);
            this.Controls.Add(this.lblToken);
            this.Controls.Add(this.txtToken);
            this.Controls.Add(this.chkChars);
            this.Controls.Add(this.numChars);
            this.Controls.Add(this.lblChars);
            this.Controls.Add(this.chkSeconds);
            this.Controls.Add(this.numSeconds);
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZoomForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Zoom captions";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
