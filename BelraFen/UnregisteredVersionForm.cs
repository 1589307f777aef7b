/*
 * Shows a notice with two buttons: one closes it, and the other opens a modal RegistrationForm for
 * the same DocumentForm, then closes the notice once that dialog returns.
 */
namespace BelraFen
{
    using System;
    using System.Windows.Forms;

    public partial class UnregisteredVersionForm : Form
    {
        private DocumentForm documentForm;

        public UnregisteredVersionForm(DocumentForm parent)
        {
            this.InitializeComponent();
            this.documentForm = parent;
        }

        private void btnRegistration_Click(object sender, EventArgs e)
        {
            RegistrationForm registrationForm = new RegistrationForm(this.documentForm);
            registrationForm.ShowDialog();
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
