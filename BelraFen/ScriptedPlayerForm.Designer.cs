namespace BelraFen
{
    partial class ScriptedPlayerForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptedPlayerForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.subtitleTimer = new System.Windows.Forms.Timer(this.components);
            this.baseTimer = new System.Windows.Forms.Timer(this.components);
            this.deleteTimer = new System.Windows.Forms.Timer(this.components);
            this.ttButtons = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new BelraFen.Components.MyPanel(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbxPasteTimed = new System.Windows.Forms.CheckBox();
            this.btnSendNextSubtitle = new System.Windows.Forms.Panel();
            this.pbSendNextSubtitle = new System.Windows.Forms.PictureBox();
            this.btnStop = new System.Windows.Forms.Panel();
            this.pbStop = new System.Windows.Forms.PictureBox();
            this.cbxDeleteText = new System.Windows.Forms.CheckBox();
            this.btnPlay = new System.Windows.Forms.Panel();
            this.pbPlay = new System.Windows.Forms.PictureBox();
            this.cbxRemoveLinebreaks = new System.Windows.Forms.CheckBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.welcomeLabel = new System.Windows.Forms.LinkLabel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.panelList = new System.Windows.Forms.Panel();
            this.dgvSubtitles = new System.Windows.Forms.DataGridView();
            this.sended = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.text = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subtitleItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.lblTitleScriptPlayer = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.playerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToNextSubtitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToPreviousBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteNextBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectResumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.btnSendNextSubtitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSendNextSubtitle)).BeginInit();
            this.btnStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStop)).BeginInit();
            this.btnPlay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlay)).BeginInit();
            this.panelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubtitles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitleItemBindingSource)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // subtitleTimer
            // 
            this.subtitleTimer.Tick += new System.EventHandler(this.subtitleTimer_Tick);
            // 
            // baseTimer
            // 
            this.baseTimer.Tick += new System.EventHandler(this.baseTimer_Tick);
            // 
            // deleteTimer
            // 
            this.deleteTimer.Tick += new System.EventHandler(this.deleteTimer_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.welcomeLabel);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.panelList);
            this.panel1.Controls.Add(this.btnOpen);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.lblTitleScriptPlayer);
            this.panel1.Controls.Add(this.menuStrip1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Enter += new System.EventHandler(this.panel1_Enter);
            this.panel1.Leave += new System.EventHandler(this.panel1_Leave);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.cbxPasteTimed);
            this.panel2.Controls.Add(this.btnSendNextSubtitle);
            this.panel2.Controls.Add(this.btnStop);
            this.panel2.Controls.Add(this.cbxDeleteText);
            this.panel2.Controls.Add(this.btnPlay);
            this.panel2.Controls.Add(this.cbxRemoveLinebreaks);
            this.panel2.Controls.Add(this.lblTime);
            this.panel2.Name = "panel2";
            // 
            // cbxPasteTimed
            // 
            resources.ApplyResources(this.cbxPasteTimed, "cbxPasteTimed");
            this.cbxPasteTimed.Name = "cbxPasteTimed";
            this.cbxPasteTimed.UseVisualStyleBackColor = true;
            this.cbxPasteTimed.CheckedChanged += new System.EventHandler(this.cbxPasteTimed_CheckedChanged);
            // 
            // btnSendNextSubtitle
            // 
            resources.ApplyResources(this.btnSendNextSubtitle, "btnSendNextSubtitle");
            this.btnSendNextSubtitle.BackColor = System.Drawing.Color.Transparent;
            this.btnSendNextSubtitle.Controls.Add(this.pbSendNextSubtitle);
            this.btnSendNextSubtitle.Name = "btnSendNextSubtitle";
            // 
            // pbSendNextSubtitle
            // 
            this.pbSendNextSubtitle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbSendNextSubtitle, "pbSendNextSubtitle");
            this.pbSendNextSubtitle.Image = BelraFen.Properties.Resources.next_02_32_gray;
            this.pbSendNextSubtitle.Name = "pbSendNextSubtitle";
            this.pbSendNextSubtitle.TabStop = false;
            this.pbSendNextSubtitle.Tag = "3";
            this.pbSendNextSubtitle.Click += new System.EventHandler(this.btnSendNextSubtitle_Click);
            this.pbSendNextSubtitle.MouseEnter += new System.EventHandler(this.btnPlay_MouseHover);
            this.pbSendNextSubtitle.MouseLeave += new System.EventHandler(this.btnPlay_MouseLeave);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.Controls.Add(this.pbStop);
            this.btnStop.Name = "btnStop";
            // 
            // pbStop
            // 
            this.pbStop.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbStop, "pbStop");
            this.pbStop.Image = BelraFen.Properties.Resources.stop02_32_gray;
            this.pbStop.Name = "pbStop";
            this.pbStop.TabStop = false;
            this.pbStop.Tag = "2";
            this.pbStop.Click += new System.EventHandler(this.btnStop_Click);
            this.pbStop.MouseEnter += new System.EventHandler(this.btnPlay_MouseHover);
            this.pbStop.MouseLeave += new System.EventHandler(this.btnPlay_MouseLeave);
            // 
            // cbxDeleteText
            // 
            resources.ApplyResources(this.cbxDeleteText, "cbxDeleteText");
            this.cbxDeleteText.Name = "cbxDeleteText";
            this.cbxDeleteText.UseVisualStyleBackColor = true;
            this.cbxDeleteText.CheckedChanged += new System.EventHandler(this.cbxDeleteText_CheckedChanged);
            // 
            // btnPlay
            // 
            resources.ApplyResources(this.btnPlay, "btnPlay");
            this.btnPlay.BackColor = System.Drawing.Color.Transparent;
            this.btnPlay.Controls.Add(this.pbPlay);
            this.btnPlay.Name = "btnPlay";
            // 
            // pbPlay
            // 
            this.pbPlay.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbPlay, "pbPlay");
            this.pbPlay.Image = BelraFen.Properties.Resources.play02_32_gray;
            this.pbPlay.Name = "pbPlay";
            this.pbPlay.TabStop = false;
            this.pbPlay.Tag = "1";
            this.pbPlay.Click += new System.EventHandler(this.btnPlay_Click);
            this.pbPlay.MouseEnter += new System.EventHandler(this.btnPlay_MouseHover);
            this.pbPlay.MouseLeave += new System.EventHandler(this.btnPlay_MouseLeave);
            // 
            // cbxRemoveLinebreaks
            // 
            this.cbxRemoveLinebreaks.Checked = true;
            this.cbxRemoveLinebreaks.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbxRemoveLinebreaks, "cbxRemoveLinebreaks");
            this.cbxRemoveLinebreaks.Name = "cbxRemoveLinebreaks";
            this.cbxRemoveLinebreaks.UseVisualStyleBackColor = true;
            this.cbxRemoveLinebreaks.CheckedChanged += new System.EventHandler(this.cbxRemoveLinebreaks_CheckedChanged);
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Name = "lblTime";
            // 
            // welcomeLabel
            // 
            this.welcomeLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.welcomeLabel, "welcomeLabel");
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.welcomeLabel_LinkClicked);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // panelList
            // 
            resources.ApplyResources(this.panelList, "panelList");
            this.panelList.Controls.Add(this.dgvSubtitles);
            this.panelList.Name = "panelList";
            // 
            // dgvSubtitles
            // 
            this.dgvSubtitles.AllowUserToAddRows = false;
            this.dgvSubtitles.AllowUserToDeleteRows = false;
            this.dgvSubtitles.AutoGenerateColumns = false;
            this.dgvSubtitles.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSubtitles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSubtitles.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowFrame;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSubtitles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSubtitles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSubtitles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sended,
            this.id,
            this.startOffset,
            this.endOffset,
            this.text});
            this.dgvSubtitles.DataSource = this.subtitleItemBindingSource;
            resources.ApplyResources(this.dgvSubtitles, "dgvSubtitles");
            this.dgvSubtitles.EnableHeadersVisualStyles = false;
            this.dgvSubtitles.MultiSelect = false;
            this.dgvSubtitles.Name = "dgvSubtitles";
            this.dgvSubtitles.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSubtitles.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSubtitles.RowHeadersVisible = false;
            this.dgvSubtitles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSubtitles.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSubtitles_CellDoubleClick);
            this.dgvSubtitles.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSubtitles_CellEndEdit);
            this.dgvSubtitles.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvSubtitles_ColumnWidthChanged);
            this.dgvSubtitles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSubtitles_DataError);
            this.dgvSubtitles.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvSubtitles_DefaultValuesNeeded);
            this.dgvSubtitles.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvSubtitles_RowPrePaint);
            this.dgvSubtitles.SizeChanged += new System.EventHandler(this.dgvSubtitles_SizeChanged);
            this.dgvSubtitles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSubtitles_KeyDown);
            // 
            // sended
            // 
            resources.ApplyResources(this.sended, "sended");
            this.sended.Name = "sended";
            this.sended.ReadOnly = true;
            this.sended.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sended.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // id
            // 
            this.id.DataPropertyName = "Id";
            resources.ApplyResources(this.id, "id");
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // startOffset
            // 
            this.startOffset.DataPropertyName = "StartOffset";
            dataGridViewCellStyle3.Format = "T";
            this.startOffset.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.startOffset, "startOffset");
            this.startOffset.Name = "startOffset";
            this.startOffset.ReadOnly = true;
            this.startOffset.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // endOffset
            // 
            this.endOffset.DataPropertyName = "EndOffset";
            resources.ApplyResources(this.endOffset, "endOffset");
            this.endOffset.Name = "endOffset";
            this.endOffset.ReadOnly = true;
            this.endOffset.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // text
            // 
            this.text.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.text.DataPropertyName = "Text";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.text.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.text, "text");
            this.text.Name = "text";
            this.text.ReadOnly = true;
            this.text.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // subtitleItemBindingSource
            // 
            this.subtitleItemBindingSource.DataSource = typeof(BelraFen.SRT.SubtitleItem);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lblTitleScriptPlayer
            // 
            resources.ApplyResources(this.lblTitleScriptPlayer, "lblTitleScriptPlayer");
            this.lblTitleScriptPlayer.Name = "lblTitleScriptPlayer";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playerToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // playerToolStripMenuItem
            // 
            this.playerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.moveToNextSubtitleToolStripMenuItem,
            this.moveToPreviousBlockToolStripMenuItem,
            this.pasteNextBlockToolStripMenuItem,
            this.selectResumeToolStripMenuItem});
            this.playerToolStripMenuItem.Name = "playerToolStripMenuItem";
            resources.ApplyResources(this.playerToolStripMenuItem, "playerToolStripMenuItem");
            this.playerToolStripMenuItem.Tag = "header";
            // 
            // playToolStripMenuItem
            // 
            this.playToolStripMenuItem.Name = "playToolStripMenuItem";
            resources.ApplyResources(this.playToolStripMenuItem, "playToolStripMenuItem");
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            resources.ApplyResources(this.stopToolStripMenuItem, "stopToolStripMenuItem");
            // 
            // moveToNextSubtitleToolStripMenuItem
            // 
            this.moveToNextSubtitleToolStripMenuItem.Name = "moveToNextSubtitleToolStripMenuItem";
            resources.ApplyResources(this.moveToNextSubtitleToolStripMenuItem, "moveToNextSubtitleToolStripMenuItem");
            this.moveToNextSubtitleToolStripMenuItem.Click += new System.EventHandler(this.moveToNextSubtitleToolStripMenuItem_Click);
            // 
            // moveToPreviousBlockToolStripMenuItem
            // 
            this.moveToPreviousBlockToolStripMenuItem.Name = "moveToPreviousBlockToolStripMenuItem";
            resources.ApplyResources(this.moveToPreviousBlockToolStripMenuItem, "moveToPreviousBlockToolStripMenuItem");
            this.moveToPreviousBlockToolStripMenuItem.Click += new System.EventHandler(this.moveToPreviousBlockToolStripMenuItem_Click);
            // 
            // pasteNextBlockToolStripMenuItem
            // 
            this.pasteNextBlockToolStripMenuItem.Name = "pasteNextBlockToolStripMenuItem";
            resources.ApplyResources(this.pasteNextBlockToolStripMenuItem, "pasteNextBlockToolStripMenuItem");
            this.pasteNextBlockToolStripMenuItem.Click += new System.EventHandler(this.pasteNextBlockToolStripMenuItem_Click);
            // 
            // selectResumeToolStripMenuItem
            // 
            this.selectResumeToolStripMenuItem.Name = "selectResumeToolStripMenuItem";
            resources.ApplyResources(this.selectResumeToolStripMenuItem, "selectResumeToolStripMenuItem");
            // 
            // ScriptedPlayerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ScriptedPlayerForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.btnSendNextSubtitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSendNextSubtitle)).EndInit();
            this.btnStop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbStop)).EndInit();
            this.btnPlay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPlay)).EndInit();
            this.panelList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubtitles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitleItemBindingSource)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox cbxDeleteText;
        private System.Windows.Forms.DataGridView dgvSubtitles;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Label lblTitleScriptPlayer;
        internal BelraFen.Components.MyPanel panel1;
        private System.Windows.Forms.Timer subtitleTimer;
        private System.Windows.Forms.BindingSource subtitleItemBindingSource;
        private System.Windows.Forms.Timer baseTimer;
        private System.Windows.Forms.ToolStripMenuItem playerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToNextSubtitleToolStripMenuItem;
        public System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel panelList;
        private System.Windows.Forms.CheckBox cbxRemoveLinebreaks;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.CheckBox cbxPasteTimed;
        private System.Windows.Forms.ToolStripMenuItem moveToPreviousBlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteNextBlockToolStripMenuItem;
        private System.Windows.Forms.Timer deleteTimer;
        private System.Windows.Forms.DataGridViewTextBoxColumn sended;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn startOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn endOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn text;
        private System.Windows.Forms.ToolStripMenuItem selectResumeToolStripMenuItem;
        private System.Windows.Forms.ToolTip ttButtons;
        private System.Windows.Forms.LinkLabel welcomeLabel;
        private System.Windows.Forms.Panel btnPlay;
        private System.Windows.Forms.PictureBox pbPlay;
        private System.Windows.Forms.Panel btnSendNextSubtitle;
        private System.Windows.Forms.PictureBox pbSendNextSubtitle;
        private System.Windows.Forms.Panel btnStop;
        private System.Windows.Forms.PictureBox pbStop;
        private System.Windows.Forms.Panel panel2;
    }
}
