/*
 * Holds four integer margins in public fields that the user edits as text. MarginsForm_Load is
 * wired to VisibleChanged, so it copies the fields into the boxes both when the form is shown and
 * when it is hidden. OK and Enter run SetNewValues before hiding, which writes back all four
 * fields only when every box parses. Cancel and Esc hide without writing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// The caller sets the four margins, shows the form, then reads them back. Its own buttons and
    /// keys only hide it. The boxes are filled from the margins whenever the form is shown or
    /// hidden, so each showing starts from the current margins.
    /// </summary>
    public class MarginsForm : Form
    {
        /// <summary>
        /// Written only by SetNewValues and with no range check, so a box holding "-5" becomes -5.
        /// </summary>
        public int left;
        public int right;
        public int top;
        public int bottom;

        IContainer components;
        Label label1;
        TextBox txtMarginLeft;
        TextBox txtMarginRight;
        Label label2;
        Label label3;
        TextBox txtMarginTop;
        Label label4;
        TextBox txtMarginBottom;
        Button btnOK;
        Button btnCancel;

        public MarginsForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// When OK or Enter hides the form, this rerun writes the stored values back into the
        /// boxes. If a box held "abc", the parse failed, so the boxes go back to the old margins.
        /// </summary>
        private void MarginsForm_Load(object sender, EventArgs e)
        {
            this.txtMarginLeft.Text = left.ToString();
            this.txtMarginRight.Text = right.ToString();
            this.txtMarginTop.Text = top.ToString();
            this.txtMarginBottom.Text = bottom.ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Hide leaves the form undisposed, so its fields can still be read and the form shown
            // again.
            this.Hide();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            //set new values
            SetNewValues();

            //close
            this.Hide();
        }

        private void SetNewValues()
        {
            // Empty or non-numeric text in any box leaves all four margins as they were.
            int newLeft, newRight, newTop, newBottom;
            // The && chain stops at the first failure. With left "10" and right "x", the right
            // parse fails, top and bottom are never parsed, and no field is assigned.
            if (int.TryParse(this.txtMarginLeft.Text, out newLeft) && int.TryParse(this.txtMarginRight.Text, out newRight) &&
                int.TryParse(this.txtMarginTop.Text, out newTop) && int.TryParse(this.txtMarginBottom.Text, out newBottom))
            {
                left = newLeft;
                right = newRight;
                top = newTop;
                bottom = newBottom;
            }
        }

        /// <summary>
        /// Wired to every text box and both buttons: Enter (13) confirms and Esc (27) cancels.
        /// Handled stops the key from reaching the control.
        /// </summary>
        private void KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Check for ENTER
            if (e.KeyChar == '\r')
            {
                // Follows the same steps as btnOK_Click, so Enter in any text box or on either
                // button confirms.
                SetNewValues();
                this.Hide();
                e.Handled = true;
            }
            // Check for ESC
            else if (e.KeyChar == 27)
            {
                this.Hide();
                e.Handled = true;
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarginsForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtMarginLeft = new System.Windows.Forms.TextBox();
            this.txtMarginRight = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMarginTop = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMarginBottom = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtMarginLeft
            // 
            resources.ApplyResources(this.txtMarginLeft, "txtMarginLeft");
            this.txtMarginLeft.Name = "txtMarginLeft";
            this.txtMarginLeft.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            // 
            // txtMarginRight
            // 
            resources.ApplyResources(this.txtMarginRight, "txtMarginRight");
            this.txtMarginRight.Name = "txtMarginRight";
            this.txtMarginRight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtMarginTop
            // 
            resources.ApplyResources(this.txtMarginTop, "txtMarginTop");
            this.txtMarginTop.Name = "txtMarginTop";
            this.txtMarginTop.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtMarginBottom
            // 
            resources.ApplyResources(this.txtMarginBottom, "txtMarginBottom");
            this.txtMarginBottom.Name = "txtMarginBottom";
            this.txtMarginBottom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            // 
            // MarginsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMarginBottom);
            this.Controls.Add(this.txtMarginRight);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMarginTop);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMarginLeft);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MarginsForm";
            this.VisibleChanged += new System.EventHandler(this.MarginsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
