/*
 * Base dialog for one caption service's settings. A subclass passes the text box name and label
 * text, and it implements Save and SetConnected. The constructor enables Disconnect only when a
 * connection already exists. UpdateControls is wired to the URL box and to both check boxes, so
 * the numeric fields and Connect stay in step with what the user enters. Connect saves before it
 * marks the dialog connected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// Caption settings dialog shared by Zoom and YouTube: the caption URL, send after N
    /// characters and/or N seconds of inactivity. Connect stores them in the settings (Save) and
    /// sets connected; Disconnect clears connected; Cancel changes nothing. The caller reads the
    /// settings and connected afterwards.
    /// </summary>
    public abstract class CaptionsForm : Form
    {
        IContainer components;
        Label lblURL;
        protected TextBox txtURL;
        protected CheckBox chkChars;
        protected NumericUpDown numChars;
        Label lblChars;
        protected CheckBox chkSeconds;
        protected NumericUpDown numSeconds;
        Label lblSeconds;
        Button btnConnect;
        Button btnDisconnect;
        Button btnCancel;

        protected CaptionsForm(string urlName, string urlLabel, bool connected)
        {
            this.InitializeComponent(urlName, urlLabel);
            this.btnDisconnect.Enabled = connected;
        }

        /// <summary>Stores the dialog's values in the settings.</summary>
        protected abstract void Save();

        protected abstract void SetConnected(bool connected);

        /// <summary>
        /// Runs on every change of the URL or of either check box. A URL made only of blanks, such
        /// as "  ", keeps Connect disabled.
        /// </summary>
        protected void UpdateControls(object sender, EventArgs e)
        {
            this.numChars.Enabled = this.chkChars.Checked;
            this.numSeconds.Enabled = this.chkSeconds.Checked;
            this.btnConnect.Enabled = this.txtURL.Text.Trim().Length > 0;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Save comes first so that the settings already hold the entered values when the state
            // is set to connected.
            Save();
            SetConnected(true);
            this.DialogResult = DialogResult.OK;
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            SetConnected(false);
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

        private void InitializeComponent(string urlName, string urlLabel)
        {
            this.components = new Container();
            this.lblURL = new Label();
            this.txtURL = new TextBox();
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
            // lblURL
            // 
            this.lblURL.AutoSize = true;
            this.lblURL.Location = new Point(12, 12);
            this.lblURL.Name = "lblURL";
            this.lblURL.Text = urlLabel;
            // 
            // txtURL
            // 
            this.txtURL.Location = new Point(12, 30);
            this.txtURL.Name = urlName;
            this.txtURL.Size = new Size(400, 20);
            this.txtURL.TextChanged += new EventHandler(this.UpdateControls);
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
            // CaptionsForm
            // 
            this.AcceptButton = this.btnConnect;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(424, 163);
            this.Controls.Add(this.lblURL);
            this.Controls.Add(this.txtURL);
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
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
