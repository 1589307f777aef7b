/*
 * A dialog for creating or editing a named format profile (background colour, text colour, font,
 * line spacing), with a live preview in a read-only rich text box. One constructor seeds the
 * values from the current editor formatting for a new profile; the other copies an existing
 * profile for editing. Every colour, font and spacing change is written both to the working copy
 * newFormatProfil and to the preview at once. On confirm, the working copy is either added to the
 * owner form's binding source or copied field by field onto the edited profile. Cancelling just
 * closes the dialog.
 */
using BelraFen.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WpfEditor;

namespace BelraFen
{
    public class FormatProfilCreateForm : Form
    {
        private FormatProfilesForm formatProfilesForm;
        /// <summary>
        /// Working copy that every handler edits; in edit mode it stays separate from the edited
        /// profile until the confirm button is pressed.
        /// </summary>
        private FormatProfil newFormatProfil;
        /// <summary>
        /// Profile being edited; null when creating a new one.
        /// </summary>
        private FormatProfil editFormatProfil;

        private IContainer components;
        private Label label1;
        private TextBox txtName;
        private Button btnStorno;
        private Button btnAdd;
        private Button btnSetBackgroundColor;
        private Button btnSetTextColor;
        private Button btnSetFont;
        private MyRichTextBox rtbPreviewFormat;
        private ComboBox cmbLinespacing;
        private Label label2;

        /// <summary>
        /// Decides in btnAdd_Click whether to add a new entry or overwrite an existing one; only
        /// the edit constructor sets it to false.
        /// </summary>
        private bool isNew = true;

        public FormatProfilCreateForm(FormatProfilesForm form, WpfRTBEditor wpfEditor)
        {
            this.InitializeComponent();
            this.formatProfilesForm = form;

            // Calculate the new location so it will appear in the middle
            this.StartPosition = FormStartPosition.Manual;
            // Centres the dialog over the owner form. Example: owner X=100 and width 600, dialog
            // width 400, gives X = 100 + (600 - 400) / 2 = 200.
            this.Location = new Point(
                        (form.Location.X + (form.Width - this.Width) / 2),
                        (form.Location.Y + (form.Height - this.Height) / 2));

            // Create Format Profile object
            this.newFormatProfil = new FormatProfil();
            this.editFormatProfil = null;

            // Runs after InitializeComponent because it writes into the preview control, which
            // must already exist.
            this.setFormatProfilFromRTB(wpfEditor);
        }

        public FormatProfilCreateForm(FormatProfilesForm form, FormatProfil formatProfil)
        {
            this.InitializeComponent();
            this.formatProfilesForm = form;

            // Calculate the new location so it will appear in the middle
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(
                        (form.Location.X + (form.Width - this.Width) / 2),
                        (form.Location.Y + (form.Height - this.Height) / 2));

            // Create Format Profile object
            this.newFormatProfil = new FormatProfil();
            this.editFormatProfil = formatProfil;
            // Switches btnAdd_Click to the copy-back branch.
            this.isNew = false;

            btnAdd.Text = GlobalStrings.FormatProfil_Edit;
            txtName.Text = formatProfil.name;

            // Copies the profile's values into the working copy, so edits made before a cancel
            // never reach the profile in the list.
            this.setFormatProfil(formatProfil);
        }

        private void FormatProfilCreateForm_Load(object sender, EventArgs e)
        {
            this.txtName.Select();
            // Done on Load, after the preview control has been created and laid out.
            this.rtbPreviewFormat.SetInnerMargins(5);
        }

        private void btnSetBackgroundColor_Click(object sender, EventArgs e)
        {
            try
            {
                ColorDialogWithTitle colorDlg = new ColorDialogWithTitle();
                // The dialog opens on the current working colour; if it is cancelled, neither the
                // profile nor the preview changes.
                colorDlg.Color = newFormatProfil.backgroundColor;
                colorDlg.Title = GlobalStrings.Dialog_BackgroundColor_Title;

                if (colorDlg.ShowDialog() == DialogResult.OK)
                {
                    //set RTB the back color
                    this.rtbPreviewFormat.BackColor = newFormatProfil.backgroundColor = colorDlg.Color;
                }
            }
            catch (Exception ex)
            {
                // Any error from the dialog is shown to the user instead of escaping the click
                // handler.
                MessageBox.Show(ex.Message, GlobalStrings.Exception_Error);
            }
        }

        private void btnSetTextColor_Click(object sender, EventArgs e)
        {
            try
            {
                ColorDialogWithTitle colorDlg = new ColorDialogWithTitle();
                colorDlg.Color = newFormatProfil.textColor;
                colorDlg.Title = GlobalStrings.Dialog_TextColor_Title;

                if (colorDlg.ShowDialog() == DialogResult.OK)
                {
                    //set RTB the text color
                    this.rtbPreviewFormat.ForeColor = newFormatProfil.textColor = colorDlg.Color;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GlobalStrings.Exception_Error);
            }
        }

        private void btnSetFont_Click(object sender, EventArgs e)
        {
            try
            {
                FontDialog fontDlg = new FontDialog();
                // Starts the font dialog on the working font; only a result of OK replaces it.
                fontDlg.Font = newFormatProfil.font;
                fontDlg.ShowApply = true;

                if (fontDlg.ShowDialog() == DialogResult.OK)
                {
                    this.rtbPreviewFormat.Font = newFormatProfil.font = fontDlg.Font;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GlobalStrings.Exception_Error);
            }
        }

        private void cmbLinespacing_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's display text is the key into the line spacing list, and the
            // numeric factor found there goes to both the preview and the working copy.
            ComboBox comboBoxLinespacing = sender as ComboBox;

            float linespacing = 1F;
            DocumentForm.getLineSpacingList().TryGetValue(comboBoxLinespacing.SelectedItem as string, out linespacing);
            rtbPreviewFormat.LineSpacing = newFormatProfil.linespacing = linespacing;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The name is read from the text box only at confirm time, with no check, so an empty
            // name is stored as it is.
            newFormatProfil.name = txtName.Text;

            if (isNew)
            {
                // A new profile is added as the working copy object itself.
                formatProfilesForm.getFormatProfilBindingSource().Add(newFormatProfil);
            }
            else
            {
                // Copies values onto the existing object rather than replacing it, so the entry
                // already in the binding source keeps its place and identity.
                editFormatProfil.name = newFormatProfil.name;
                editFormatProfil.backgroundColor = newFormatProfil.backgroundColor;
                editFormatProfil.textColor = newFormatProfil.textColor;
                editFormatProfil.font = newFormatProfil.font;
                editFormatProfil.linespacing = newFormatProfil.linespacing;

                //refresh source
                formatProfilesForm.getFormatProfilBindingSource().ResetBindings(false);
            }
            this.Close();
        }

        private void btnStorno_Click(object sender, EventArgs e)
        {
            // Closing without copying discards the working copy, so the owner's list is left as it
            // was.
            this.Close();
        }

        /// <summary>
        /// Takes the editor's current back colour, fore colour, font family and size, and line
        /// spacing as the starting values for a new profile.
        /// </summary>
        private void setFormatProfilFromRTB(WpfRTBEditor wpfRTBEditor)
        {
            //Background Color
            this.rtbPreviewFormat.BackColor = newFormatProfil.backgroundColor = wpfRTBEditor.GetBackColor();

            //Text color
            this.rtbPreviewFormat.ForeColor = newFormatProfil.textColor = wpfRTBEditor.GetForeColor();

            //Font
            this.rtbPreviewFormat.Font = newFormatProfil.font = new Font(wpfRTBEditor.GetFontFamily(), wpfRTBEditor.GetFontSize());

            //Line spacing
            rtbPreviewFormat.LineSpacing = newFormatProfil.linespacing = wpfRTBEditor.currentSpacing;
        }

        /// <summary>
        /// Copies each format value of the given profile into the working copy and the preview,
        /// leaving the name to the constructor.
        /// </summary>
        private void setFormatProfil(FormatProfil formatProfil)
        {
            //Background Color
            this.rtbPreviewFormat.BackColor = newFormatProfil.backgroundColor = formatProfil.backgroundColor;

            //Text color
            this.rtbPreviewFormat.ForeColor = newFormatProfil.textColor = formatProfil.textColor;

            //Font
            this.rtbPreviewFormat.Font = newFormatProfil.font = formatProfil.font;

            //Line spacing
            rtbPreviewFormat.LineSpacing = newFormatProfil.linespacing = formatProfil.linespacing;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatProfilCreateForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnStorno = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSetBackgroundColor = new System.Windows.Forms.Button();
            this.btnSetTextColor = new System.Windows.Forms.Button();
            this.btnSetFont = new System.Windows.Forms.Button();
            this.cmbLinespacing = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rtbPreviewFormat = new BelraFen.Components.MyRichTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // btnStorno
            // 
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.UseVisualStyleBackColor = true;
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSetBackgroundColor
            // 
            resources.ApplyResources(this.btnSetBackgroundColor, "btnSetBackgroundColor");
            this.btnSetBackgroundColor.Name = "btnSetBackgroundColor";
            this.btnSetBackgroundColor.UseVisualStyleBackColor = true;
            this.btnSetBackgroundColor.Click += new System.EventHandler(this.btnSetBackgroundColor_Click);
            // 
            // btnSetTextColor
            // 
            resources.ApplyResources(this.btnSetTextColor, "btnSetTextColor");
            this.btnSetTextColor.Name = "btnSetTextColor";
            this.btnSetTextColor.UseVisualStyleBackColor = true;
            this.btnSetTextColor.Click += new System.EventHandler(this.btnSetTextColor_Click);
            // 
            // btnSetFont
            // 
            resources.ApplyResources(this.btnSetFont, "btnSetFont");
            this.btnSetFont.Name = "btnSetFont";
            this.btnSetFont.UseVisualStyleBackColor = true;
            this.btnSetFont.Click += new System.EventHandler(this.btnSetFont_Click);
            // 
            // cmbLinespacing
            // 
            resources.ApplyResources(this.cmbLinespacing, "cmbLinespacing");
            this.cmbLinespacing.FormattingEnabled = true;
            this.cmbLinespacing.Items.AddRange(new object[] {
            resources.GetString("cmbLinespacing.Items"),
            resources.GetString("cmbLinespacing.Items1"),
            resources.GetString("cmbLinespacing.Items2"),
            resources.GetString("cmbLinespacing.Items3")});
            this.cmbLinespacing.Name = "cmbLinespacing";
            this.cmbLinespacing.SelectedIndexChanged += new System.EventHandler(this.cmbLinespacing_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // rtbPreviewFormat
            // 
            resources.ApplyResources(this.rtbPreviewFormat, "rtbPreviewFormat");
            this.rtbPreviewFormat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbPreviewFormat.LineSpacing = 1F;
            this.rtbPreviewFormat.Name = "rtbPreviewFormat";
            this.rtbPreviewFormat.ReadOnly = true;
            // 
            // FormatProfilCreateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbLinespacing);
            this.Controls.Add(this.btnSetFont);
            this.Controls.Add(this.btnSetTextColor);
            this.Controls.Add(this.btnSetBackgroundColor);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnStorno);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rtbPreviewFormat);
            this.Name = "FormatProfilCreateForm";
            this.Load += new System.EventHandler(this.FormatProfilCreateForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
