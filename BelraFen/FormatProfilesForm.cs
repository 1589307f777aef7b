/*
 * Every edit goes through one BindingSource: the list box is bound to it and shows each profile's
 * name field. FormatProfilCreateForm receives this form and writes to the same source through
 * getFormatProfilBindingSource. Add opens that dialog seeded from the DocumentForm's wpfrtb
 * editor, Edit opens it on the selected profile, and Remove deletes the selection. The two set
 * buttons hand the selected profile to DocumentForm. getAllFormatProfiles and setFormatProfiles
 * copy the list out and replace it wholesale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// Lists the format profiles held in formatProfilBindingSource, shown by name, and applies the
    /// selected one to the writer's screen or the secondary screen.
    /// </summary>
    public class FormatProfilesForm : Form
    {
        /// <summary>
        /// The DocumentForm passed to the constructor; its wpfrtb seeds new profiles and its
        /// setRtbdocFormat and setRtbPresentationFormat methods apply one.
        /// </summary>
        public DocumentForm form;

        private IContainer components;
        private ListBox lstFormatProfil;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnSetReportersScreen;
        private Button btnSetSecondaryScreen;
        /// <summary>
        /// Its DataSource is the FormatProfil type, so it starts as an empty list of that type;
        /// because lstFormatProfil is bound to it, adding, removing or resetting it updates the
        /// list box.
        /// </summary>
        private BindingSource formatProfilBindingSource;
        private Button btnEdit;

        public FormatProfilesForm(DocumentForm form)
        {
            this.InitializeComponent();

            this.form = form;
        }

        /// <summary>
        /// Returns the live source rather than a copy, because FormatProfilCreateForm adds to it or
        /// calls ResetBindings on it directly.
        /// </summary>
        public BindingSource getFormatProfilBindingSource()
        {
            return formatProfilBindingSource;
        }

        /// <summary>
        /// Returns a new list, so changing it does not change the dialog's profiles. The list is
        /// empty when there is no binding source.
        /// </summary>
        public List<FormatProfil> getAllFormatProfiles()
        {
            List<FormatProfil> profileList = new List<FormatProfil>();

            if (formatProfilBindingSource != null)
            {
                foreach (FormatProfil item in formatProfilBindingSource.List)
                {
                    // Only the list is new: each FormatProfil is the same object the dialog holds,
                    // so changing a profile through the returned list changes it here too.
                    profileList.Add(item);
                }
            }
            return profileList;
        }

        /// <summary>
        /// Replaces every profile, and a null list leaves the dialog empty.
        /// </summary>
        public void setFormatProfiles(List<FormatProfil> profiles)
        {
            formatProfilBindingSource.Clear();
            if (profiles != null)
            {
                foreach (FormatProfil item in profiles)
                {
                    formatProfilBindingSource.List.Add(item);
                }
            }
        }
        #region Buttons
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The new profile starts from the main editor's current formatting.
            FormatProfilCreateForm f = new FormatProfilCreateForm(this, this.form.wpfrtb);

            // The dialog is modal, and the create dialog adds to the binding source itself before
            // this returns.
            f.ShowDialog();
            f.Dispose();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // With no selection this button does nothing.
            if (lstFormatProfil.SelectedItem != null)
            {
                formatProfilBindingSource.Remove(lstFormatProfil.SelectedItem);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lstFormatProfil.SelectedItem != null)
            {
                // The dialog copies edited values into this same object when confirmed, so the
                // entry keeps its place in the list.
                FormatProfilCreateForm f = new FormatProfilCreateForm(this, lstFormatProfil.SelectedItem as FormatProfil);

                f.ShowDialog();
                f.Dispose();
            }
        }

        private void btnSetReportersScreen_Click(object sender, EventArgs e)
        {
            if (lstFormatProfil.SelectedItem != null)
            {
                // With no selection nothing is applied.
                form.setRtbdocFormat(lstFormatProfil.SelectedItem as FormatProfil);
            }
        }

        private void btnSetSecondaryScreen_Click(object sender, EventArgs e)
        {
            if (lstFormatProfil.SelectedItem != null)
            {
                form.setRtbPresentationFormat(lstFormatProfil.SelectedItem as FormatProfil);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatProfilesForm));
            this.lstFormatProfil = new System.Windows.Forms.ListBox();
            this.formatProfilBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnSetReportersScreen = new System.Windows.Forms.Button();
            this.btnSetSecondaryScreen = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.formatProfilBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // lstFormatProfil
            // 
            resources.ApplyResources(this.lstFormatProfil, "lstFormatProfil");
            this.lstFormatProfil.DataSource = this.formatProfilBindingSource;
            this.lstFormatProfil.DisplayMember = "name";
            this.lstFormatProfil.FormattingEnabled = true;
            this.lstFormatProfil.Name = "lstFormatProfil";
            // 
            // formatProfilBindingSource
            // 
            this.formatProfilBindingSource.DataSource = typeof(BelraFen.FormatProfil);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSetReportersScreen
            // 
            resources.ApplyResources(this.btnSetReportersScreen, "btnSetReportersScreen");
            this.btnSetReportersScreen.Name = "btnSetReportersScreen";
            this.btnSetReportersScreen.UseVisualStyleBackColor = true;
            this.btnSetReportersScreen.Click += new System.EventHandler(this.btnSetReportersScreen_Click);
            // 
            // btnSetSecondaryScreen
            // 
            resources.ApplyResources(this.btnSetSecondaryScreen, "btnSetSecondaryScreen");
            this.btnSetSecondaryScreen.Name = "btnSetSecondaryScreen";
            this.btnSetSecondaryScreen.UseVisualStyleBackColor = true;
            this.btnSetSecondaryScreen.Click += new System.EventHandler(this.btnSetSecondaryScreen_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // FormatProfilesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnSetSecondaryScreen);
            this.Controls.Add(this.btnSetReportersScreen);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lstFormatProfil);
            this.Name = "FormatProfilesForm";
            ((System.ComponentModel.ISupportInitialize)(this.formatProfilBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
