/*
 * Shows a fixed-size About dialog: the constructor lays out the controls and then fills in the
 * title, program name and assembly version. The one OK button is both the accept and the cancel
 * button, so Enter and Esc close it the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// Help > About: the program name and the version of the running assembly.
    /// </summary>
    public class AboutForm : Form
    {
        IContainer components;
        Label lblName;
        Label lblVersion;
        Button btnOK;

        public AboutForm()
        {
            this.InitializeComponent();
            this.Text = GlobalStrings.AboutTitle;
            this.lblName.Text = GlobalStrings.ApplicationName;
            this.lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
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
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new Font(SystemFonts.DefaultFont.FontFamily, 14F, FontStyle.Bold);
            this.lblName.Location = new Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(270, 28);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(12, 50);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(270, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(207, 82);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(294, 117);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
