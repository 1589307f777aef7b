/*
 * Takes a name and a key, trims both, and hands them to LicenceChecker for checking and storing;
 * only the Register handler writes anything. The form is built once and shown again, so each time
 * it appears it reloads the last checked values and clears the note. Success closes a modal show
 * by setting DialogResult to OK; Cancel closes through the button's own DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// Help > Registration and the button of UnregisteredVersionForm. The name and product key
    /// are accepted only when LicenceChecker.isLicenceValid(name, key) passes; they are then
    /// saved and the main window title is refreshed. A wrong pair leaves the form open with a
    /// note and saves nothing.
    /// </summary>
    public class RegistrationForm : Form
    {
        private DocumentForm documentForm;

        IContainer components;
        Label lblName;
        TextBox txtName;
        Label lblKey;
        TextBox txtKey;
        Label lblStatus;
        Button btnOK;
        Button btnCancel;

        public RegistrationForm(DocumentForm parent)
        {
            this.InitializeComponent();
            this.documentForm = parent;
        }

        /// <summary>
        /// The form is kept and shown again, so the stored licence data is filled in at every
        /// show.
        /// </summary>
        private void RegistrationForm_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires on hiding; only a show reloads the fields.
            if (this.Visible)
            {
                this.txtName.Text = LicenceChecker.lastCheckedRegName;
                this.txtKey.Text = LicenceChecker.lastCheckedProductKey;
                this.lblStatus.Text = "";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The trimmed values are the ones both checked and saved, so what is stored matches
            // what passed the check.
            string name = this.txtName.Text.Trim();
            string key = this.txtKey.Text.Trim();

            // btnOK has no DialogResult of its own, so returning here, whether by click or by
            // Enter as AcceptButton, keeps the form open.
            if (!LicenceChecker.isLicenceValid(name, key))
            {
                this.lblStatus.Text = "The product key is not valid for this name.";
                return;
            }

            SaveRegistration(name, key);
        }

        /// <summary>
        /// The title is refreshed after saving so it can show the new registration. DialogResult is
        /// set last because it closes the dialog.
        /// </summary>
        private void SaveRegistration(string name, string key)
        {
            LicenceChecker.saveLicenceData(name, key);
            this.documentForm.updateApplicationtitle();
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
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblKey = new Label();
            this.txtKey = new TextBox();
            this.lblStatus = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(110, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(260, 20);
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Location = new Point(12, 45);
            this.lblKey.Name = "lblKey";
            this.lblKey.Text = "Product key:";
            // 
            // txtKey
            // 
            this.txtKey.Location = new Point(110, 42);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new Size(260, 20);
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = Color.DarkRed;
            this.lblStatus.Location = new Point(12, 72);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(358, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(214, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "Register";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(295, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // RegistrationForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 135);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Registration";
            this.VisibleChanged += new EventHandler(this.RegistrationForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
