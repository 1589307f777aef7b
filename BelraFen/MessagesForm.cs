/*
 * Shows the viewer messages in a read-only grid bound to messagesData, so changing that list is
 * what changes the view. A message opens by double click, Enter or the menu: the current row's
 * bound Message goes to a modal SendMessageForm owned by documentForm. Deleting removes by the
 * current row's index, which matches the list index because the grid shows the list in order with
 * sorting turned off. A right click first moves the current cell to the clicked row, so the
 * context menu acts on that row. The panel turns blue while focus is inside it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelraFen.Components;
using Message = Shortcuts.Message;

namespace BelraFen
{
    /// <summary>
    /// Messages panel: the messages viewers sent through the sharing web page, newest first.
    /// The form itself is never shown; DocumentForm docks panel1 into its window. A message is
    /// opened in SendMessageForm, from where it can be written into the document.
    /// </summary>
    public class MessagesForm : Form
    {
        /// <summary>
        /// Owner of the message dialog and passed on to it; it is set after InitializeComponent, so
        /// nothing in the designer code may use it.
        /// </summary>
        DocumentForm documentForm;

        /// <summary>
        /// Bound to the grid, so a message inserted here shows at once.
        /// </summary>
        public BindingList<Message> messagesData = new BindingList<Message>();

        private IContainer components;
        public MyPanel panel1;
        private DataGridView dgvMessages;
        private DataGridViewTextBoxColumn colAuthor;
        private DataGridViewTextBoxColumn colText;
        public ContextMenuStrip popupMenuMessages;
        private ToolStripMenuItem mnuOpenMessage;
        private ToolStripMenuItem mnuDeleteMessage;
        private ToolStripMenuItem mnuDeleteAllMessages;

        public MessagesForm(DocumentForm form)
        {
            InitializeComponent();
            this.documentForm = form;
        }

        /// <summary>
        /// Returns the grid itself, the control inside panel1 that takes the keys and holds the
        /// current row.
        /// </summary>
        public Control getControl()
        {
            return this.dgvMessages;
        }

        /// <summary>
        /// Focus is judged by panel1, the part docked into the document window, not by the form.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return panel1.hasFocusedControl();
            }
        }

        /// <summary>
        /// CurrentRow is null when the list is empty, so nothing opens; the using block disposes
        /// the dialog once ShowDialog returns.
        /// </summary>
        private void openMessage()
        {
            if (dgvMessages.CurrentRow != null)
            {
                using (var sendMessageForm = new SendMessageForm(documentForm, dgvMessages.CurrentRow.DataBoundItem as Message))
                {
                    sendMessageForm.ShowDialog(documentForm);
                }
            }
        }

        private void mnuOpenMessage_Click(object sender, EventArgs e)
        {
            openMessage();
        }

        private void mnuDeleteMessage_Click(object sender, EventArgs e)
        {
            if (dgvMessages.CurrentRow != null)
            {
                messagesData.RemoveAt(dgvMessages.CurrentRow.Index);
            }
        }

        private void mnuDeleteAllMessages_Click(object sender, EventArgs e)
        {
            messagesData.Clear();
        }

        private void dgvMessages_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                openMessage();
            }
        }

        private void dgvMessages_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Enter opens the message. SuppressKeyPress stops the grid's own Enter
            // handling, which would move to the next row, so the row that opens stays current.
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Shift && !e.Control)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                openMessage();
            }
        }

        private void dgvMessages_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click makes the clicked row current, so the menu acts on it.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                dgvMessages.CurrentCell = dgvMessages.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        private void popupMenuMessages_Opening(object sender, CancelEventArgs e)
        {
            // One flag drives all three items. With an empty list they are disabled, which also
            // stops their Delete and Shift+Delete shortcuts.
            mnuOpenMessage.Enabled = mnuDeleteMessage.Enabled = mnuDeleteAllMessages.Enabled = messagesData.Count > 0;
        }

        private void panel1_Enter(object sender, EventArgs e)
        {
            // With the 2-pixel padding around the grid, the blue back colour shows as a frame
            // while focus is inside.
            panel1.BackColor = Color.Blue;
        }

        private void panel1_Leave(object sender, EventArgs e)
        {
            panel1.BackColor = Color.Transparent;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The columns bind to author and text through DataPropertyName, and auto-generation is
        /// off, so only these two columns show. DataSource is set here, which works because the
        /// messagesData field initializer has already run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new MyPanel(this.components);
            this.dgvMessages = new DataGridView();
            this.colAuthor = new DataGridViewTextBoxColumn();
            this.colText = new DataGridViewTextBoxColumn();
            this.popupMenuMessages = new ContextMenuStrip(this.components);
            this.mnuOpenMessage = new ToolStripMenuItem();
            this.mnuDeleteMessage = new ToolStripMenuItem();
            this.mnuDeleteAllMessages = new ToolStripMenuItem();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dgvMessages)).BeginInit();
            this.popupMenuMessages.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupMenuMessages
            // 
            this.popupMenuMessages.Items.AddRange(new ToolStripItem[] {
            this.mnuOpenMessage,
            this.mnuDeleteMessage,
            this.mnuDeleteAllMessages});
            this.popupMenuMessages.Name = "popupMenuMessages";
            this.popupMenuMessages.Text = "Messages";
            this.popupMenuMessages.Opening += new CancelEventHandler(this.popupMenuMessages_Opening);
            this.mnuOpenMessage.Name = "mnuOpenMessage";
            this.mnuOpenMessage.Text = "&Open message";
            this.mnuOpenMessage.ShortcutKeyDisplayString = "Enter";
            this.mnuOpenMessage.Click += new EventHandler(this.mnuOpenMessage_Click);
            this.mnuDeleteMessage.Name = "mnuDeleteMessage";
            this.mnuDeleteMessage.Text = "&Delete message";
            this.mnuDeleteMessage.ShortcutKeys = Keys.Delete;
            this.mnuDeleteMessage.Click += new EventHandler(this.mnuDeleteMessage_Click);
            this.mnuDeleteAllMessages.Name = "mnuDeleteAllMessages";
            this.mnuDeleteAllMessages.Text = "Delete &all messages";
            this.mnuDeleteAllMessages.ShortcutKeys = Keys.Shift | Keys.Delete;
            this.mnuDeleteAllMessages.Click += new EventHandler(this.mnuDeleteAllMessages_Click);
            // 
            // colAuthor, colText
            // 
            this.colAuthor.DataPropertyName = "author";
            this.colAuthor.HeaderText = "Author";
            this.colAuthor.Name = "author";
            this.colAuthor.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colAuthor.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colText.DataPropertyName = "text";
            this.colText.HeaderText = "Message";
            this.colText.Name = "text";
            this.colText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colText.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvMessages
            // 
            this.dgvMessages.AllowUserToAddRows = false;
            this.dgvMessages.AllowUserToDeleteRows = false;
            this.dgvMessages.AutoGenerateColumns = false;
            this.dgvMessages.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvMessages.BackgroundColor = SystemColors.Window;
            this.dgvMessages.BorderStyle = BorderStyle.None;
            this.dgvMessages.Columns.AddRange(new DataGridViewColumn[] {
            this.colAuthor,
            this.colText});
            this.dgvMessages.ContextMenuStrip = this.popupMenuMessages;
            this.dgvMessages.DataSource = this.messagesData;
            this.dgvMessages.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvMessages.Dock = DockStyle.Fill;
            this.dgvMessages.MultiSelect = false;
            this.dgvMessages.Name = "dgvMessages";
            this.dgvMessages.ReadOnly = true;
            this.dgvMessages.RowHeadersVisible = false;
            this.dgvMessages.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMessages.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvMessages_CellDoubleClick);
            this.dgvMessages.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvMessages_CellMouseDown);
            this.dgvMessages.KeyDown += new KeyEventHandler(this.dgvMessages_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvMessages);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(2);
            this.panel1.Enter += new EventHandler(this.panel1_Enter);
            this.panel1.Leave += new EventHandler(this.panel1_Leave);
            // 
            // MessagesForm
            // 
            this.ClientSize = new Size(228, 300);
            this.Controls.Add(this.panel1);
            this.Name = "MessagesForm";
            this.Text = "Messages";
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvMessages)).EndInit();
            this.popupMenuMessages.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
