/*
 * Shows a modal update prompt whose buttons map to dialog results: Update gives Yes, Later gives
 * No and is also the Cancel button, and Skip calls the updater's skipNewVersion before answering
 * Ignore. The changelog box is shown only when VersionUpdater reports one, and it is loaded from
 * an RTF file in the roaming app-data folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JSUtilities;

namespace BelraFen
{
    /// <summary>
    /// Asks whether to update to the new version found by VersionUpdater, showing the downloaded
    /// changelog when there is one. Update answers Yes (the caller starts the download), Skip
    /// records the version as seen so it is not offered again, Later answers No.
    /// </summary>
    public class UpdateConfirmationForm : Form
    {
        IContainer components;
        Label lblUpdateAvailable;
        Label lblClickToUpdate;
        RichTextBox rtbChangelog;
        Button btnUpdate;
        Button btnSkip;
        Button btnLater;

        public UpdateConfirmationForm()
        {
            this.InitializeComponent();
            this.Text = GlobalStrings.Version_UpdateAvailable;
            this.lblUpdateAvailable.Text = GlobalStrings.Version_UpdateAvailable;
            this.lblClickToUpdate.Text = GlobalStrings.Version_ClickToUpdate;

            this.rtbChangelog.Visible = VersionUpdater.changelogAvailable;
            if (VersionUpdater.changelogAvailable)
            {
                this.rtbChangelog.LoadFile(Utils.pathAppDataRoaming + "changelog.rtf", RichTextBoxStreamType.RichText);
            }
            else
            {
                // Without a changelog the form shrinks by the box height plus the 8 px gap, e.g.
                // 323 − 220 − 8 = 95; the bottom-anchored buttons move up with it.
                this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height - this.rtbChangelog.Height - 8);
            }
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            Program.updater.skipNewVersion();
            // Ignore is a separate result from Later's No, so the caller can tell the two apart.
            this.DialogResult = DialogResult.Ignore;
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
            this.lblUpdateAvailable = new Label();
            this.lblClickToUpdate = new Label();
            this.rtbChangelog = new RichTextBox();
            this.btnUpdate = new Button();
            this.btnSkip = new Button();
            this.btnLater = new Button();
            this.SuspendLayout();
            // 
            // lblUpdateAvailable
            // 
            this.lblUpdateAvailable.Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
            this.lblUpdateAvailable.Location = new Point(12, 12);
            this.lblUpdateAvailable.Name = "lblUpdateAvailable";
            this.lblUpdateAvailable.Size = new Size(440, 20);
            // 
            // lblClickToUpdate
            // 
            this.lblClickToUpdate.Location = new Point(12, 34);
            this.lblClickToUpdate.Name = "lblClickToUpdate";
            this.lblClickToUpdate.Size = new Size(440, 20);
            // 
            // rtbChangelog
            // 
            this.rtbChangelog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtbChangelog.BackColor = SystemColors.Window;
            this.rtbChangelog.Location = new Point(12, 60);
            this.rtbChangelog.Name = "rtbChangelog";
            this.rtbChangelog.ReadOnly = true;
            this.rtbChangelog.Size = new Size(440, 220);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnUpdate.DialogResult = DialogResult.Yes;
            this.btnUpdate.Location = new Point(215, 288);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(75, 23);
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            // 
            // btnSkip
            // 
            this.btnSkip.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSkip.Location = new Point(296, 288);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new Size(75, 23);
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new EventHandler(this.btnSkip_Click);
            // 
            // btnLater
            // 
            this.btnLater.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnLater.DialogResult = DialogResult.No;
            this.btnLater.Location = new Point(377, 288);
            this.btnLater.Name = "btnLater";
            this.btnLater.Size = new Size(75, 23);
            this.btnLater.Text = "Later";
            this.btnLater.UseVisualStyleBackColor = true;
            // 
            // UpdateConfirmationForm
            // 
            this.AcceptButton = this.btnUpdate;
            this.CancelButton = this.btnLater;
            this.ClientSize = new Size(464, 323);
            this.Controls.Add(this.lblUpdateAvailable);
            this.Controls.Add(this.lblClickToUpdate);
            this.Controls.Add(this.rtbChangelog);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.btnLater);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateConfirmationForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
