namespace BelraFen
{
    partial class PresentationScreenForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresentationScreenForm));
            this.rtbPresentation = new BelraFen.Components.MyRichTextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.displayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFullscreenToggle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFullscreenClose = new System.Windows.Forms.ToolStripMenuItem();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.wpfRTB1 = new WpfRichTextBox.WpfRTB();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbPresentation
            // 
            resources.ApplyResources(this.rtbPresentation, "rtbPresentation");
            this.rtbPresentation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbPresentation.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.rtbPresentation.LineSpacing = 1F;
            this.rtbPresentation.Name = "rtbPresentation";
            this.rtbPresentation.ReadOnly = true;
            this.rtbPresentation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbPresentation_KeyDown);
            this.rtbPresentation.Resize += new System.EventHandler(this.rtbPresentation_Resize);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.displayToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // displayToolStripMenuItem
            // 
            this.displayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFullscreenToggle,
            this.mnuFullscreenClose});
            this.displayToolStripMenuItem.Name = "displayToolStripMenuItem";
            resources.ApplyResources(this.displayToolStripMenuItem, "displayToolStripMenuItem");
            // 
            // mnuFullscreenToggle
            // 
            this.mnuFullscreenToggle.Name = "mnuFullscreenToggle";
            resources.ApplyResources(this.mnuFullscreenToggle, "mnuFullscreenToggle");
            this.mnuFullscreenToggle.Click += new System.EventHandler(this.mnuFullscreenToggle_Click_1);
            // 
            // mnuFullscreenClose
            // 
            this.mnuFullscreenClose.Name = "mnuFullscreenClose";
            resources.ApplyResources(this.mnuFullscreenClose, "mnuFullscreenClose");
            this.mnuFullscreenClose.Click += new System.EventHandler(this.mnuFullscreenClose_Click);
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.wpfRTB1;
            // 
            // PresentationScreenForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.elementHost1);
            this.Controls.Add(this.rtbPresentation);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "PresentationScreenForm";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PresentationScreenForm_FormClosing);
            this.Shown += new System.EventHandler(this.PresentationScreenForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PresentationScreenForm_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal BelraFen.Components.MyRichTextBox rtbPresentation;
        private System.Windows.Forms.ToolStripMenuItem displayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuFullscreenToggle;
        private System.Windows.Forms.ToolStripMenuItem mnuFullscreenClose;
        public System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private WpfRichTextBox.WpfRTB wpfRTB1;
    }
}
