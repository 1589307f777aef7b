/*
 * Shows a message's author in bold above its text in an editable multiline box. Send, from the
 * button or the Ctrl+Enter menu item, appends the box's text to the document form's editor as one
 * paragraph and sets the result to OK. Close, Esc or the menu's Close sets Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Message = Shortcuts.Message;

namespace BelraFen
{
    /// <summary>
    /// Shows one viewer's message; its text, edited if need be, can be sent into the document
    /// as a new paragraph.
    /// </summary>
    public class SendMessageForm : Form
    {
        DocumentForm documentForm;

        public MenuStrip menuStrip1;
        private ToolStripMenuItem mnuMessage;
        private ToolStripMenuItem mnuSend;
        private ToolStripMenuItem mnuClose;
        private Label lblAuthor;
        private TextBox txtText;
        private Button btnSend;
        private Button btnClose;

        public SendMessageForm(DocumentForm form, Message message)
        {
            InitializeComponent();
            // Kept for Send, which writes into this form's editor.
            this.documentForm = form;
            this.lblAuthor.Text = message.author;
            this.txtText.Text = message.text;
        }

        private void Send(object sender, EventArgs e)
        {
            // An emptied box appends nothing, but the dialog still ends with OK.
            if (txtText.Text.Length > 0)
            {
                documentForm.wpfrtb.AppendTextAsParagraph(txtText.Text);
            }
            this.DialogResult = DialogResult.OK;
        }

        private void CloseForm(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.mnuMessage = new ToolStripMenuItem();
            this.mnuSend = new ToolStripMenuItem();
            this.mnuClose = new ToolStripMenuItem();
            this.lblAuthor = new Label();
            this.txtText = new TextBox();
            this.btnSend = new Button();
            this.btnClose = new Button();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.mnuMessage});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Text = "Message";
            this.mnuMessage.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuSend,
            this.mnuClose});
            this.mnuMessage.Name = "mnuMessage";
            this.mnuMessage.Text = "&Message";
            this.mnuSend.Name = "mnuSend";
            this.mnuSend.Text = "&Send to document";
            this.mnuSend.ShortcutKeys = Keys.Control | Keys.Return;
            this.mnuSend.Click += new EventHandler(this.Send);
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Text = "&Close";
            this.mnuClose.ShortcutKeyDisplayString = "Esc";
            this.mnuClose.Click += new EventHandler(this.CloseForm);
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.Font = new Font(this.Font, FontStyle.Bold);
            this.lblAuthor.Location = new Point(12, 32);
            this.lblAuthor.Name = "lblAuthor";
            // 
            // txtText
            // 
            this.txtText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtText.Location = new Point(12, 56);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ScrollBars = ScrollBars.Vertical;
            this.txtText.Size = new Size(396, 150);
            this.txtText.TabIndex = 0;
            // 
            // btnSend
            // 
            this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSend.Location = new Point(220, 216);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(110, 26);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "Send to document";
            this.btnSend.Click += new EventHandler(this.Send);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(336, 216);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(72, 26);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            // 
            // SendMessageForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(420, 254);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.lblAuthor);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimizeBox = false;
            this.Name = "SendMessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Message";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
