namespace BelraFen
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using BelraFen.Components;

    public partial class ShortcutsHelpForm
    {
        private IContainer components;
        private Button btnPrint;
        private Button btnClose;
        private MyDataGridView dtvHelpShortcuts;
        private DataGridViewTextBoxColumn functionality;
        private DataGridViewTextBoxColumn shortcut;
        private PrintDocument printDocument1;
        internal PrintDialog PrintDialog1;
        private WebBrowser wb;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShortcutsHelpForm));
            this.btnPrint = new Button();
            this.btnClose = new Button();
            this.printDocument1 = new PrintDocument();
            this.PrintDialog1 = new PrintDialog();
            this.wb = new WebBrowser();
            this.dtvHelpShortcuts = new MyDataGridView(this.components);
            this.functionality = new DataGridViewTextBoxColumn();
            this.shortcut = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dtvHelpShortcuts).BeginInit();
            this.SuspendLayout();
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // PrintDialog1
            // 
            this.PrintDialog1.UseEXDialog = true;
            // 
            // wb
            // 
            resources.ApplyResources(this.wb, "wb");
            this.wb.Name = "wb";
            // 
            // dtvHelpShortcuts
            // 
            this.dtvHelpShortcuts.AllowUserToAddRows = false;
            this.dtvHelpShortcuts.AllowUserToDeleteRows = false;
            this.dtvHelpShortcuts.AllowUserToResizeRows = false;
            this.dtvHelpShortcuts.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dtvHelpShortcuts.BackgroundColor = SystemColors.Window;
            this.dtvHelpShortcuts.BorderStyle = BorderStyle.Fixed3D;
            this.dtvHelpShortcuts.ColumnHeadersVisible = false;
            this.dtvHelpShortcuts.Columns.AddRange(new DataGridViewColumn[] { this.functionality, this.shortcut });
            resources.ApplyResources(this.dtvHelpShortcuts, "dtvHelpShortcuts");
            this.dtvHelpShortcuts.Name = "dtvHelpShortcuts";
            this.dtvHelpShortcuts.ReadOnly = true;
            this.dtvHelpShortcuts.RowHeadersVisible = false;
            this.dtvHelpShortcuts.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            // 
            // functionality
            // 
            this.functionality.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.functionality, "functionality");
            this.functionality.Name = "functionality";
            this.functionality.ReadOnly = true;
            // 
            // shortcut
            // 
            resources.ApplyResources(this.shortcut, "shortcut");
            this.shortcut.Name = "shortcut";
            this.shortcut.ReadOnly = true;
            this.shortcut.Resizable = DataGridViewTriState.False;
            // 
            // ShortcutsHelpForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.dtvHelpShortcuts);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.wb);
            this.Name = "ShortcutsHelpForm";
            this.FormClosing += new FormClosingEventHandler(this.ShortcutsHelpForm_FormClosing);
            this.Shown += new System.EventHandler(this.ShortcutsHelpForm_Shown);
            this.SizeChanged += new System.EventHandler(this.ShortcutsHelpForm_SizeChanged);
            ((ISupportInitialize)this.dtvHelpShortcuts).EndInit();
            this.ResumeLayout(false);
        }
    }
}
