/*
 * Edits abbreviations grouped into categories. Each tree node owns its category's list, and the
 * grid edits, through bsShortcuts, whichever list the field shortcuts points at, so changes land
 * straight in that node's list. The host calls loadShortcutCategories and then ShowShortcuts.
 * getAllCategories turns the nodes back into storable categories, and GetAutocorrectDict flattens
 * them for expansion. Cell validation refuses a typed abbreviation that already exists in any
 * category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelraFen.Components;
using Shortcuts;
using Shortcut = Shortcuts.Shortcut;

namespace BelraFen
{
    /// <summary>
    /// Abbreviations panel: a tree of categories above a grid of abbreviation → text rows of the
    /// selected category. The form itself is never shown; DocumentForm docks panel1 into its
    /// window. The autocorrect expands the abbreviations of all categories.
    /// </summary>
    public class ShortcutsForm : Form
    {
        DocumentForm documentForm;

        /// <summary>
        /// Abbreviations of the selected category, as shown in the grid.
        /// </summary>
        public List<Shortcut> shortcuts = new List<Shortcut>();
        /// <summary>
        /// Category nodes in tree order. This order decides which duplicate wins in
        /// GetAutocorrectDict and AddFromRTB.
        /// </summary>
        public List<ShortcutsCategoryNode> shortcutCategories = new List<ShortcutsCategoryNode>();

        private IContainer components;
        public MyPanel panel1;
        private SplitContainer splitContainer;
        private TreeView tvCategories;
        private MyDataGridView dgvShortcuts;
        private DataGridViewTXTColumn colAbbreviation;
        private DataGridViewTXTColumn colText;
        private BindingSource bsShortcuts;
        public ContextMenuStrip popupMenuTreeView;
        private ToolStripMenuItem mnuAddCategory;
        private ToolStripMenuItem mnuRenameCategory;
        private ToolStripMenuItem mnuDeleteCategory;
        public ContextMenuStrip popupMenuGridView;
        private ToolStripMenuItem mnuAddShortcut;
        private ToolStripMenuItem mnuEditShortcut;
        private ToolStripMenuItem mnuDeleteShortcut;

        public ShortcutsForm(DocumentForm form)
        {
            InitializeComponent();
            this.documentForm = form;
        }

        public Control getControl()
        {
            return this.dgvShortcuts;
        }

        public void loadShortcutCategories(List<ShortcutsCategory> categories)
        {
            // Each node takes the category's own list, not a copy, so grid edits change the lists
            // of the passed categories; the tree is unchanged until ShowShortcuts runs.
            shortcutCategories = categories.Select(c => new ShortcutsCategoryNode(c)).ToList();
        }

        /// <summary>
        /// Fills the tree from shortcutCategories and shows the first category in the grid.
        /// </summary>
        public void ShowShortcuts()
        {
            tvCategories.BeginUpdate();
            tvCategories.Nodes.Clear();
            tvCategories.Nodes.AddRange(shortcutCategories.ToArray());
            tvCategories.EndUpdate();

            // With no categories first is null, and showCategory binds the grid to a fresh list
            // that belongs to no node.
            ShortcutsCategoryNode first = shortcutCategories.FirstOrDefault();
            tvCategories.SelectedNode = first;
            // Also called directly, because assigning null or the node already selected raises no
            // AfterSelect.
            showCategory(first);
        }

        public List<ShortcutsCategory> getAllCategories()
        {
            // A cell still being edited is committed first.
            dgvShortcuts.EndEdit();
            bsShortcuts.EndEdit();

            var categories = new List<ShortcutsCategory>();
            foreach (ShortcutsCategoryNode node in shortcutCategories)
            {
                var category = new ShortcutsCategory(node.Text);
                // Rows with a blank abbreviation, such as an added row never filled in, are
                // dropped; rows with empty text are kept. The new list holds the node's own
                // Shortcut objects.
                category.shortcuts = node.shortcuts.Where(s => !string.IsNullOrWhiteSpace(s.abbreviation)).ToList();
                categories.Add(category);
            }
            return categories;
        }

        /// <summary>
        /// Abbreviation → text of all categories. Rows without an abbreviation or text are left
        /// out; when an abbreviation is repeated, the first one counts.
        /// </summary>
        public Dictionary<string, string> GetAutocorrectDict()
        {
            var dict = new Dictionary<string, string>();
            foreach (ShortcutsCategoryNode node in shortcutCategories)
            {
                foreach (Shortcut shortcut in node.shortcuts)
                {
                    if (string.IsNullOrWhiteSpace(shortcut.abbreviation) || string.IsNullOrEmpty(shortcut.text))
                    {
                        continue;
                    }
                    // Example: category one holds " br " → "best regards" and category two holds
                    // "br" → "bye". Both trim to the key "br", so the first is added and the
                    // second skipped. Keys compare case-sensitively, and the text is not trimmed.
                    string key = shortcut.abbreviation.Trim();
                    if (!dict.ContainsKey(key))
                    {
                        dict.Add(key, shortcut.text);
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Makes the word selected in the editor an abbreviation of the selected category and
        /// moves to its text cell. For an abbreviation that already exists its category is shown
        /// and its text cell made current.
        /// </summary>
        public void AddFromRTB(string abbreviation)
        {
            // Commits an open cell edit into the list it was made in before the grid may be
            // rebound.
            dgvShortcuts.EndEdit();
            // The match is exact and case-sensitive on the stored value; the first category in
            // tree order that holds it is the owner.
            ShortcutsCategoryNode owner = shortcutCategories.FirstOrDefault(n => n.shortcuts.Any(s => s.abbreviation == abbreviation));
            if (owner != null && owner.shortcuts != shortcuts)
            {
                tvCategories.SelectedNode = owner;
                showCategory(owner);
            }
            // After a switch the owner's list is shown, so the row is found. Otherwise the word is
            // appended to the shown category with empty text, which GetAutocorrectDict skips until
            // text is typed.
            int index = shortcuts.FindIndex(s => s.abbreviation == abbreviation);
            if (index < 0)
            {
                index = bsShortcuts.Add(new Shortcut(abbreviation, ""));
            }

            // Typing in the current cell starts editing it.
            dgvShortcuts.Focus();
            // The list index serves as the row index; the columns are not sortable, so the rows
            // keep list order.
            dgvShortcuts.CurrentCell = dgvShortcuts.Rows[index].Cells[colText.Name];
        }

        /// <summary>
        /// The panel is at least as wide as the grid's column headers.
        /// </summary>
        public void calculateMinimalSize()
        {
            Font font = dgvShortcuts.ColumnHeadersDefaultCellStyle.Font ?? dgvShortcuts.Font;
            // Example: padding 2 on each side gives 4. With a 17-pixel scroll bar, headers 70 and
            // 40 pixels wide and a 15-pixel font, the width is 4 + 17 + (70 + 30) + (40 + 30) =
            // 191.
            int width = panel1.Padding.Horizontal + SystemInformation.VerticalScrollBarWidth;
            foreach (DataGridViewColumn column in dgvShortcuts.Columns)
            {
                width += TextRenderer.MeasureText(column.HeaderText, font).Width + 2 * font.Height;
            }
            this.MinimumSize = new Size(width, 0);
        }

        /// <summary>
        /// Focus counts anywhere inside panel1, wherever the panel is docked, rather than on the
        /// form's own window.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return panel1.hasFocusedControl();
            }
        }

        private void showCategory(ShortcutsCategoryNode node)
        {
            // An open edit is committed into the list being left before the grid is bound to
            // another.
            dgvShortcuts.EndEdit();
            shortcuts = node != null ? node.shortcuts : new List<Shortcut>();
            // Detached while the list changes, as the script player does.
            dgvShortcuts.DataSource = null;
            bsShortcuts.DataSource = shortcuts;
            dgvShortcuts.DataSource = bsShortcuts;
        }

        private bool isDuplicate(string abbreviation, Shortcut except)
        {
            // Objects compare by reference, so the edited row never counts against itself. Strings
            // compare exactly, and the caller trims the typed value.
            return shortcutCategories.Any(n => n.shortcuts.Any(s => s != except && s.abbreviation == abbreviation));
        }

        private void tvCategories_AfterSelect(object sender, TreeViewEventArgs e)
        {
            showCategory(e.Node as ShortcutsCategoryNode);
        }

        private void tvCategories_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click selects the node the menu acts on.
            if (e.Button == MouseButtons.Right)
            {
                tvCategories.SelectedNode = e.Node;
            }
        }

        // While a label is edited the menu keys (Delete, Insert) belong to the edit box.
        private void tvCategories_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            mnuAddCategory.Enabled = mnuDeleteCategory.Enabled = false;
        }

        private void tvCategories_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // An empty name keeps the old one.
            if (e.Label != null && e.Label.Trim().Length == 0)
            {
                // Label is null when the edit was abandoned, and the node keeps its text. A name
                // of only spaces is refused too. Other names are kept with their spaces and may
                // repeat another category's name.
                e.CancelEdit = true;
            }
            mnuAddCategory.Enabled = true;
            // Delete is re-enabled only when more than one category exists, the same rule as the
            // menu's Opening handler.
            mnuDeleteCategory.Enabled = shortcutCategories.Count > 1;
        }

        private void mnuAddCategory_Click(object sender, EventArgs e)
        {
            var node = new ShortcutsCategoryNode(new ShortcutsCategory(GlobalStrings.Untitled_file));
            shortcutCategories.Add(node);
            tvCategories.Nodes.Add(node);
            tvCategories.SelectedNode = node;
            showCategory(node);
            tvCategories.Focus();
            node.BeginEdit();
        }

        private void mnuRenameCategory_Click(object sender, EventArgs e)
        {
            if (tvCategories.SelectedNode != null)
            {
                tvCategories.SelectedNode.BeginEdit();
            }
        }

        private void mnuDeleteCategory_Click(object sender, EventArgs e)
        {
            var node = tvCategories.SelectedNode as ShortcutsCategoryNode;
            // The last category stays, so there is always one to add abbreviations to.
            if (node == null || shortcutCategories.Count < 2)
            {
                return;
            }
            // An empty category is deleted without asking; one with abbreviations needs a Yes.
            if (node.shortcuts.Count > 0 &&
                MessageBox.Show("Delete the category \"" + node.Text + "\" and its abbreviations?", node.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            shortcutCategories.Remove(node);
            tvCategories.Nodes.Remove(node);
            // Two or more nodes existed before the removal, so Nodes[0] is valid.
            tvCategories.SelectedNode = tvCategories.Nodes[0];
            showCategory(tvCategories.SelectedNode as ShortcutsCategoryNode);
        }

        private void popupMenuTreeView_Opening(object sender, CancelEventArgs e)
        {
            mnuDeleteCategory.Enabled = shortcutCategories.Count > 1;
        }

        private void mnuAddShortcut_Click(object sender, EventArgs e)
        {
            dgvShortcuts.EndEdit();
            // The new Shortcut has null fields. If left blank, getAllCategories drops it and
            // GetAutocorrectDict skips it.
            int index = bsShortcuts.Add(new Shortcut());
            dgvShortcuts.Focus();
            dgvShortcuts.CurrentCell = dgvShortcuts.Rows[index].Cells[colAbbreviation.Name];
            dgvShortcuts.BeginEdit(true);
        }

        private void mnuEditShortcut_Click(object sender, EventArgs e)
        {
            if (dgvShortcuts.CurrentCell != null)
            {
                dgvShortcuts.BeginEdit(true);
            }
        }

        private void mnuDeleteShortcut_Click(object sender, EventArgs e)
        {
            // The grid's placeholder row for new entries has no list item behind it, so it is
            // never removed.
            if (dgvShortcuts.CurrentRow != null && !dgvShortcuts.CurrentRow.IsNewRow)
            {
                bsShortcuts.RemoveAt(dgvShortcuts.CurrentRow.Index);
            }
        }

        private void dgvShortcuts_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click makes the clicked cell current, so the menu acts on its row.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                dgvShortcuts.EndEdit();
                dgvShortcuts.CurrentCell = dgvShortcuts.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        // While a cell is edited Delete belongs to the text box, not to the menu.
        private void dgvShortcuts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            mnuDeleteShortcut.Enabled = false;
        }

        private void dgvShortcuts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            mnuDeleteShortcut.Enabled = true;
        }

        private void dgvShortcuts_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // CellValidating also fires when the focus just leaves a cell, so only an abbreviation
            // cell being edited is checked.
            if (e.ColumnIndex != colAbbreviation.Index || !dgvShortcuts.IsCurrentCellInEditMode)
            {
                return;
            }
            // Example: typing " br " while "br" is stored in any category trims to "br" and finds
            // the other object. The warning appears, and e.Cancel keeps the cell in edit mode
            // until the value changes or the edit is cancelled.
            string abbreviation = (e.FormattedValue as string ?? "").Trim();
            if (abbreviation.Length > 0 && isDuplicate(abbreviation, dgvShortcuts.Rows[e.RowIndex].DataBoundItem as Shortcut))
            {
                MessageBox.Show(GlobalStrings.Dialog_AbbreviationsDuplicateName, GlobalStrings.Abbreviations_HeaderName_Abbreviation, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        private void dgvShortcuts_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            if (e.ColumnIndex == colAbbreviation.Index && e.Value is string)
            {
                // ParsingApplied makes the grid store e.Value as given, so typed abbreviations are
                // saved without leading or trailing spaces.
                e.Value = ((string)e.Value).Trim();
                e.ParsingApplied = true;
            }
        }

        private void panel1_Enter(object sender, EventArgs e)
        {
            // Colours the 2-pixel padding around the split container blue while the focus is
            // inside panel1; Leave clears it.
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
        /// Puts the tree in the fixed upper pane of a horizontal split, which keeps its height on
        /// resize, with the grid below bound to bsShortcuts over the shortcuts list. The two
        /// context menus share Insert, F2 and Delete, which the edit handlers switch off while
        /// editing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new MyPanel(this.components);
            this.splitContainer = new SplitContainer();
            this.tvCategories = new TreeView();
            this.dgvShortcuts = new MyDataGridView(this.components);
            this.colAbbreviation = new DataGridViewTXTColumn();
            this.colText = new DataGridViewTXTColumn();
            this.bsShortcuts = new BindingSource(this.components);
            this.popupMenuTreeView = new ContextMenuStrip(this.components);
            this.mnuAddCategory = new ToolStripMenuItem();
            this.mnuRenameCategory = new ToolStripMenuItem();
            this.mnuDeleteCategory = new ToolStripMenuItem();
            this.popupMenuGridView = new ContextMenuStrip(this.components);
            this.mnuAddShortcut = new ToolStripMenuItem();
            this.mnuEditShortcut = new ToolStripMenuItem();
            this.mnuDeleteShortcut = new ToolStripMenuItem();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((ISupportInitialize)(this.dgvShortcuts)).BeginInit();
            ((ISupportInitialize)(this.bsShortcuts)).BeginInit();
            this.popupMenuTreeView.SuspendLayout();
            this.popupMenuGridView.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupMenuTreeView
            // 
            this.popupMenuTreeView.Items.AddRange(new ToolStripItem[] {
            this.mnuAddCategory,
            this.mnuRenameCategory,
            this.mnuDeleteCategory});
            this.popupMenuTreeView.Name = "popupMenuTreeView";
            this.popupMenuTreeView.Text = "Abbreviation categories";
            this.popupMenuTreeView.Opening += new CancelEventHandler(this.popupMenuTreeView_Opening);
            this.mnuAddCategory.Name = "mnuAddCategory";
            this.mnuAddCategory.Text = "&Add category";
            this.mnuAddCategory.ShortcutKeys = Keys.Insert;
            this.mnuAddCategory.Click += new EventHandler(this.mnuAddCategory_Click);
            this.mnuRenameCategory.Name = "mnuRenameCategory";
            this.mnuRenameCategory.Text = "&Rename category";
            this.mnuRenameCategory.ShortcutKeys = Keys.F2;
            this.mnuRenameCategory.Click += new EventHandler(this.mnuRenameCategory_Click);
            this.mnuDeleteCategory.Name = "mnuDeleteCategory";
            this.mnuDeleteCategory.Text = "&Delete category";
            this.mnuDeleteCategory.ShortcutKeys = Keys.Delete;
            this.mnuDeleteCategory.Click += new EventHandler(this.mnuDeleteCategory_Click);
            // 
            // popupMenuGridView
            // 
            this.popupMenuGridView.Items.AddRange(new ToolStripItem[] {
            this.mnuAddShortcut,
            this.mnuEditShortcut,
            this.mnuDeleteShortcut});
            this.popupMenuGridView.Name = "popupMenuGridView";
            this.popupMenuGridView.Text = "Abbreviations";
            this.mnuAddShortcut.Name = "mnuAddShortcut";
            this.mnuAddShortcut.Text = "&Add abbreviation";
            this.mnuAddShortcut.ShortcutKeys = Keys.Insert;
            this.mnuAddShortcut.Click += new EventHandler(this.mnuAddShortcut_Click);
            this.mnuEditShortcut.Name = "mnuEditShortcut";
            this.mnuEditShortcut.Text = "&Edit abbreviation";
            this.mnuEditShortcut.ShortcutKeys = Keys.F2;
            this.mnuEditShortcut.Click += new EventHandler(this.mnuEditShortcut_Click);
            this.mnuDeleteShortcut.Name = "mnuDeleteShortcut";
            this.mnuDeleteShortcut.Text = "&Delete abbreviation";
            this.mnuDeleteShortcut.ShortcutKeys = Keys.Delete;
            this.mnuDeleteShortcut.Click += new EventHandler(this.mnuDeleteShortcut_Click);
            // 
            // tvCategories
            // 
            this.tvCategories.ContextMenuStrip = this.popupMenuTreeView;
            this.tvCategories.Dock = DockStyle.Fill;
            this.tvCategories.HideSelection = false;
            this.tvCategories.LabelEdit = true;
            this.tvCategories.Name = "tvCategories";
            this.tvCategories.AfterSelect += new TreeViewEventHandler(this.tvCategories_AfterSelect);
            this.tvCategories.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvCategories_NodeMouseClick);
            this.tvCategories.BeforeLabelEdit += new NodeLabelEditEventHandler(this.tvCategories_BeforeLabelEdit);
            this.tvCategories.AfterLabelEdit += new NodeLabelEditEventHandler(this.tvCategories_AfterLabelEdit);
            // 
            // bsShortcuts
            // 
            this.bsShortcuts.DataSource = this.shortcuts;
            // 
            // colAbbreviation, colText (the "Text" name makes DataGridViewTXTCell edit it on
            // several lines)
            // 
            this.colAbbreviation.DataPropertyName = "abbreviation";
            this.colAbbreviation.HeaderText = GlobalStrings.Abbreviations_HeaderName_Abbreviation;
            this.colAbbreviation.Name = "Abbreviation";
            this.colAbbreviation.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colAbbreviation.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colText.DataPropertyName = "text";
            this.colText.HeaderText = GlobalStrings.Abbreviations_HeaderName_Text;
            this.colText.Name = "Text";
            this.colText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colText.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvShortcuts
            // 
            this.dgvShortcuts.AutoGenerateColumns = false;
            this.dgvShortcuts.AllowUserToDeleteRows = false;
            this.dgvShortcuts.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvShortcuts.BackgroundColor = SystemColors.Window;
            this.dgvShortcuts.BorderStyle = BorderStyle.None;
            this.dgvShortcuts.Columns.AddRange(new DataGridViewColumn[] {
            this.colAbbreviation,
            this.colText});
            this.dgvShortcuts.ContextMenuStrip = this.popupMenuGridView;
            this.dgvShortcuts.DataSource = this.bsShortcuts;
            this.dgvShortcuts.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvShortcuts.Dock = DockStyle.Fill;
            this.dgvShortcuts.MultiSelect = false;
            this.dgvShortcuts.Name = "dgvShortcuts";
            this.dgvShortcuts.RowHeadersVisible = false;
            this.dgvShortcuts.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvShortcuts_CellBeginEdit);
            this.dgvShortcuts.CellEndEdit += new DataGridViewCellEventHandler(this.dgvShortcuts_CellEndEdit);
            this.dgvShortcuts.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvShortcuts_CellMouseDown);
            this.dgvShortcuts.CellParsing += new DataGridViewCellParsingEventHandler(this.dgvShortcuts_CellParsing);
            this.dgvShortcuts.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvShortcuts_CellValidating);
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = SystemColors.Control;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.tvCategories);
            this.splitContainer.Panel2.Controls.Add(this.dgvShortcuts);
            this.splitContainer.Size = new Size(224, 400);
            this.splitContainer.SplitterDistance = 90;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(2);
            this.panel1.Size = new Size(228, 404);
            this.panel1.Enter += new EventHandler(this.panel1_Enter);
            this.panel1.Leave += new EventHandler(this.panel1_Leave);
            // 
            // ShortcutsForm
            // 
            this.ClientSize = new Size(228, 404);
            this.Controls.Add(this.panel1);
            this.Name = "ShortcutsForm";
            this.Text = "Abbreviations";
            this.panel1.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvShortcuts)).EndInit();
            ((ISupportInitialize)(this.bsShortcuts)).EndInit();
            this.popupMenuTreeView.ResumeLayout(false);
            this.popupMenuGridView.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
