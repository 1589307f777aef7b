/*
 * Edits video width, height, margin and line count in four NumericUpDown boxes filled from
 * Program.settings. OK copies the boxes into the public fields and returns OK. Cancel leaves the
 * fields at zero, so callers read them only after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// Output > Video > size and lines. The boxes start from the current settings; OK copies
    /// them into the public fields, which the caller stores.
    /// </summary>
    public class VideoSettings : Form
    {
        public int videoWidth;
        public int videoHeight;
        public int videoMargin;
        public int videoLines;

        IContainer components;
        Label lblWidth;
        NumericUpDown numWidth;
        Label lblHeight;
        NumericUpDown numHeight;
        Label lblMargin;
        NumericUpDown numMargin;
        Label lblLines;
        NumericUpDown numLines;
        Button btnOK;
        Button btnCancel;

        public VideoSettings()
        {
            this.InitializeComponent();

            this.numWidth.Value = Program.settings.VideoFormatWidth;
            this.numHeight.Value = Program.settings.VideoFormatHeight;
            this.numMargin.Value = Program.settings.VideoMargin;
            this.numLines.Value = Program.settings.VideoNumLines;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The casts are exact because the boxes have no decimal places.
            videoWidth = (int)this.numWidth.Value;
            videoHeight = (int)this.numHeight.Value;
            videoMargin = (int)this.numMargin.Value;
            videoLines = (int)this.numLines.Value;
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
            this.lblWidth = new Label();
            this.numWidth = new NumericUpDown();
            this.lblHeight = new Label();
            this.numHeight = new NumericUpDown();
            this.lblMargin = new Label();
            this.numMargin = new NumericUpDown();
            this.lblLines = new Label();
            this.numLines = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new Point(12, 14);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Text = "Width (px):";
            // 
            // numWidth
            // 
            this.numWidth.Location = new Point(130, 12);
            this.numWidth.Maximum = 7680;
            this.numWidth.Minimum = 1;
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new Size(80, 20);
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new Point(12, 42);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "Height (px):";
            // 
            // numHeight
            // 
            this.numHeight.Location = new Point(130, 40);
            this.numHeight.Maximum = 4320;
            this.numHeight.Minimum = 1;
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new Size(80, 20);
            // 
            // lblMargin
            // 
            this.lblMargin.AutoSize = true;
            this.lblMargin.Location = new Point(12, 70);
            this.lblMargin.Name = "lblMargin";
            this.lblMargin.Text = "Margin (px):";
            // 
            // numMargin
            // 
            this.numMargin.Location = new Point(130, 68);
            this.numMargin.Maximum = 1000;
            this.numMargin.Name = "numMargin";
            this.numMargin.Size = new Size(80, 20);
            // 
            // lblLines
            // 
            this.lblLines.AutoSize = true;
            this.lblLines.Location = new Point(12, 98);
            this.lblLines.Name = "lblLines";
            this.lblLines.Text = "Lines:";
            // 
            // numLines
            // 
            this.numLines.Location = new Point(130, 96);
            this.numLines.Maximum = 50;
            this.numLines.Minimum = 1;
            this.numLines.Name = "numLines";
            this.numLines.Size = new Size(80, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(54, 132);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(135, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // VideoSettings
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(224, 167);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.numHeight);
            this.Controls.Add(this.lblMargin);
            this.Controls.Add(this.numMargin);
            this.Controls.Add(this.lblLines);
            this.Controls.Add(this.numLines);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VideoSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Video";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
