/*
 * Shows subtitle items from a BindingSource in an editable four-column grid (id, start time, end
 * time, text) and lets the user insert, edit and delete rows through a context menu, mouse clicks
 * and Enter or Tab. The constructor fills the rows and calls SubResize, which sizes the columns by
 * measuring sample text in the grid font plus cellOffset. Inserts and deletes renumber the
 * following rows through ChangeIDs. The deleteRow menu item is disabled while a cell is being
 * edited. Closing the form yields OK unless Cancel set Abort, and the edited rows stay in the
 * public dgvSubtitles grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelraFen.SRT;

namespace BelraFen.Document
{
	public class SubEdit : Form
	{
		/// <summary>
		/// Set to true whenever a cell edit ends, even if the value did not change; nothing in this
		/// class sets it back to false.
		/// </summary>
		public bool edited;
		private IContainer components;
		private Button bCancel;
		private Button bOK;
		public ContextMenuStrip popupMenu;
		private ToolStripMenuItem addRow;
		private ToolStripMenuItem editCell;
		private ToolStripMenuItem deleteRow;
		public SubEdit(BindingSource bs)
		{
			InitializeComponent();
			// Truncated to whole points, so a 9.75pt font adds 9 pixels to each measured column.
			cellOffset = (int)this.dgvSubtitles.Font.SizeInPoints;
			this.dgvSubtitles.ForeColor = Program.settings.FontColor;
			// Row i is filled from item i in list order, and its id cell is the index as text.
			for (int i = 0; i < bs.List.Count; i++)
			{
				// Any exception for an item is swallowed, so that item's row keeps only the cells
				// set before the failure.
				try
				{
					this.dgvSubtitles.Rows.Add();
					this.dgvSubtitles.Rows[i].Cells[0].Value = i.ToString();
					this.dgvSubtitles.Rows[i].Cells[1].Value = (bs.List[i] as SubtitleItem).StartOffset.ToString();
					this.dgvSubtitles.Rows[i].Cells[2].Value = (bs.List[i] as SubtitleItem).EndOffset.ToString();
					// Line breaks become "\r\n": "a\nb" turns into "a\r\nb", while "a\r\nb" first
					// becomes "a\r\r\nb" and the next line folds it back to "a\r\nb".
					string subtitleText = (bs.List[i] as SubtitleItem).Text.Replace("\n", "\r\n");
					subtitleText = subtitleText.Replace("\r\r\n", "\r\n");
					this.dgvSubtitles.Rows[i].Cells[3].Value = subtitleText;
				}
				catch { }
			}
			// An empty list still gets one zero-timed row numbered 0, so there is always a row to
			// right-click and edit.
			if (bs.List.Count == 0)
			{
				this.dgvSubtitles.Rows.Add();
				this.dgvSubtitles.Rows[0].Cells[0].Value = "0";
				this.dgvSubtitles.Rows[0].Cells[1].Value = "00:00:00";
				this.dgvSubtitles.Rows[0].Cells[2].Value = "00:00:00";
				this.dgvSubtitles.Rows[0].Cells[3].Value = "";
			}
			// Columns are measured here with the designer font, before the settings font is
			// applied below; later size changes measure again with the new font.
			SubResize();
			this.dgvSubtitles.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvSubtitles_RowsAdded);
			this.dgvSubtitles.Font = new Font(Program.settings.FontFamily, Program.settings.FontSize);
		}

		private void dgvSubtitles_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			this.deleteRow.Enabled = true;
			this.edited = true;
			try
			{
				// A null cell value throws in ToString, so the catch skips both the trim and the
				// row resize.
				this.dgvSubtitles.CurrentCell.Value = this.dgvSubtitles.CurrentCell.Value.ToString().Trim();
				this.dgvSubtitles.AutoResizeRow(this.dgvSubtitles.CurrentCell.RowIndex);
			}
			catch { }
		}

		private void dgvSubtitles_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
		{
			// The new row's id is its own index, which stays consistent with the numbering
			// ChangeIDs keeps.
			e.Row.Cells["id"].Value = e.Row.Index;
			try
			{
				// A new row starts and ends at the previous row's end time; on row 0 the index -1
				// throws and both times stay empty.
				TimeSpan ts = TimeSpan.Parse(this.dgvSubtitles.Rows[e.Row.Index - 1].Cells["endOffset"].Value.ToString());
				e.Row.Cells["startOffset"].Value = ts.ToString();
				e.Row.Cells["endOffset"].Value = ts.ToString();
			}
			catch { }
		}

		private void dgvSubtitles_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Shown when the grid cannot convert or format a cell value.
			MessageBox.Show(GlobalStrings.Dialog_ScritpedPlayer_IncorrectTimeFormat_Text, GlobalStrings.Dialog_ScritpedPlayer_IncorrectTimeFormat_Title);
			// Escape abandons the rejected edit after the message.
			SendKeys.Send("{ESC}");
		}

		private void SubEdit_Resize(object sender, EventArgs e)
		{
			// Keeps the grid's bottom 10 pixels above the OK button.
			this.dgvSubtitles.Height = this.bOK.Top - 10;
		}

		private void SubEdit_SizeChanged(object sender, EventArgs e)
		{
			SubResize();
		}

		private void SubResize()
		{
			// Worked example: if "00:00:00" measures 50.6 pixels, ToSize truncates it to 50, and
			// with a cellOffset of 9 each time column becomes 59 pixels wide.
			Graphics g = this.dgvSubtitles.CreateGraphics();
			SizeF sizeF = default(SizeF);
			sizeF = g.MeasureString("00:00:00", this.dgvSubtitles.Font);
			this.dgvSubtitles.Columns["startOffset"].Width = sizeF.ToSize().Width + this.cellOffset;
			this.dgvSubtitles.Columns["endOffset"].Width = sizeF.ToSize().Width + this.cellOffset;
			// The id column is sized for three digits, so ids of four or more digits may not fit
			// its width.
			sizeF = g.MeasureString("000", this.dgvSubtitles.Font);
			this.dgvSubtitles.Columns["ID"].Width = sizeF.ToSize().Width + this.cellOffset;
			g.Dispose();
			// The text column takes whatever width is left, so its wrapping and the row heights
			// depend on the widths set above.
			this.dgvSubtitles.Columns["Text"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			for (int i = 0; i < this.dgvSubtitles.Rows.Count; i++)
			{
				// Row heights are recomputed because a change in column width changes how the text
				// wraps.
				this.dgvSubtitles.AutoResizeRow(i, DataGridViewAutoSizeRowMode.AllCells);
			}
		}
		/// <summary>
		/// Holds 10 only until the constructor replaces it with the truncated font size in points.
		/// </summary>
		public int cellOffset = 10;

		private void dgvSubtitles_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			// Reapplied on every paint so selection swaps the font and background colours.
			this.dgvSubtitles.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Program.settings.FontColor;
			this.dgvSubtitles.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = Program.settings.BackgroundColor;
			this.dgvSubtitles.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Program.settings.FontColor;
			this.dgvSubtitles.Rows[e.RowIndex].DefaultCellStyle.BackColor = Program.settings.BackgroundColor;
		}

		private void addRow_Click(object sender, EventArgs e)
		{
			try
			{
				// With no current cell this throws a NullReferenceException, which the catch below
				// writes to the console.
				int curIdx = this.dgvSubtitles.CurrentCell.RowIndex;
				if (curIdx >= 0)
				{
					// The inserted row takes the current row's index and pushes it down, so the
					// rows from curIdx onward are renumbered.
					this.dgvSubtitles.Rows.Insert(curIdx, 1);
					// Inserting above the first row gives the new row zero times.
					if (curIdx == 0)
					{
						this.dgvSubtitles.Rows[curIdx].Cells["startOffset"].Value = "00:00:00";
						this.dgvSubtitles.Rows[curIdx].Cells["endOffset"].Value = "00:00:00";
					}
					else
					{
						// The new row starts and ends at the previous row's end, e.g. 00:01:05 for
						// both when the row above ends at 00:01:05.
						this.dgvSubtitles.Rows[curIdx].Cells["startOffset"].Value = this.dgvSubtitles.Rows[curIdx - 1].Cells["endOffset"].Value;
						this.dgvSubtitles.Rows[curIdx].Cells["endOffset"].Value = this.dgvSubtitles.Rows[curIdx - 1].Cells["endOffset"].Value;
					}
					ChangeIDs(curIdx);
					// Passing true starts the edit with the cell's text selected.
					this.dgvSubtitles.CurrentCell = this.dgvSubtitles.Rows[curIdx].Cells["Text"];
					this.dgvSubtitles.BeginEdit(true);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// IDs always equal the row index as text from index on; earlier rows keep theirs.
		/// </summary>
		private void ChangeIDs(int index)
		{
			for (int i = index; i < this.dgvSubtitles.Rows.Count; i++)
			{
				this.dgvSubtitles.Rows[i].Cells[0].Value = i.ToString();
			}
		}

		private void editCell_Click(object sender, EventArgs e)
		{
			try
			{
				int curIdx = this.dgvSubtitles.CurrentCell.RowIndex;
				int curColIdx = this.dgvSubtitles.CurrentCell.ColumnIndex;
				if (curIdx >= 0)
				{
					// Re-assigning the current cell to itself commits any pending edit before a
					// new edit starts on it.
					this.dgvSubtitles.CurrentCell = this.dgvSubtitles.Rows[curIdx].Cells[curColIdx];
					this.dgvSubtitles.BeginEdit(true);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		private void deleteRow_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.dgvSubtitles.Rows.Count > 0)
				{
					// Deleting is refused while a cell is in edit mode; the menu item is also
					// disabled from CellBeginEdit until CellEndEdit.
					if (this.dgvSubtitles.CurrentCell != null && this.dgvSubtitles.CurrentCell.IsInEditMode)
					{
						return;
					}
					// Reached only when the current cell is not being edited; a null current cell
					// throws here and is logged.
					int curIdx = this.dgvSubtitles.CurrentCell.RowIndex;
					if (curIdx >= 0)
					{
						// Marking the uncommitted new row dirty and ending the edit commits it, so
						// RemoveAt can remove it.
						if (this.dgvSubtitles.Rows[curIdx].IsNewRow)
						{
							this.dgvSubtitles.NotifyCurrentCellDirty(true);
							this.dgvSubtitles.EndEdit();
							this.dgvSubtitles.NotifyCurrentCellDirty(false);
						}
						this.dgvSubtitles.Rows.RemoveAt(curIdx);
						// Example: deleting row 2 of 5 renumbers the former rows 3 and 4 as 2 and
						// 3, and rows 0 and 1 keep their ids.
						ChangeIDs(curIdx);
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		private void dgvSubtitles_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && this.dgvSubtitles.Rows.Count > 0)
			{
				// A pending edit is committed and the clicked cell becomes current, so menu
				// commands act on it; a header click throws and is ignored.
				if (this.dgvSubtitles.CurrentCell != null && this.dgvSubtitles.CurrentCell.IsInEditMode)
				{
					this.dgvSubtitles.EndEdit();
				}
				try
				{
					this.dgvSubtitles.CurrentCell = this.dgvSubtitles.Rows[e.RowIndex].Cells[e.ColumnIndex];
				}
				catch { }
			}
		}
		private void dgvSubtitles_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Re-enabled in dgvSubtitles_CellEndEdit.
			this.deleteRow.Enabled = false;
		}

		private void dgvSubtitles_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
		}
		private void bCancel_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a form shown modally closes it, and SubEdit_FormClosing then
			// leaves Abort in place.
			DialogResult = DialogResult.Abort;
		}
		private void SubEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any close not started by Cancel, including the window's close box, is reported as
			// OK.
			if (this.DialogResult != DialogResult.Abort)
			{
				this.DialogResult = DialogResult.OK;
			}
		}
		private void bOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		private void dgvSubtitles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
		}
		/// <summary>
		/// Starts at (-1, -1), which matches no cell, so the first click never starts an edit by
		/// itself.
		/// </summary>
		public Point curCell = new Point(-1, -1);
		private void dgvSubtitles_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// A second click on the cell recorded by the last mouse click starts editing without
			// selecting its text.
			if (e.ColumnIndex == curCell.X && e.RowIndex == curCell.Y)
			{
				// Passing false places the caret in the cell without selecting its contents.
				this.dgvSubtitles.BeginEdit(false);
			}
		}
		private void dgvSubtitles_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			string columnName = this.dgvSubtitles.Columns[e.ColumnIndex].Name;
			if (columnName == "startOffset" || columnName == "endOffset")
			{
				try
				{
					// Only checks that the text parses as a date or time such as "00:01:02"; a
					// failure cancels and keeps focus in the cell.
					DateTime.Parse(e.FormattedValue.ToString());
					// ok, no action needed
				}
				catch
				{
					e.Cancel = true;
				}
			}
		}
		private DataGridViewTextBoxColumn ID;
		private Components.DataGridViewTXTColumn startOffset;
		private Components.DataGridViewTXTColumn endOffset;
		private Components.DataGridViewTXTColumn Text;
		public Components.MyDataGridView dgvSubtitles;

		private void dgvSubtitles_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				// Holds the current cell's column as X and row as Y, the same layout that
				// dgvSubtitles_CellClick compares against.
				curCell = this.dgvSubtitles.CurrentCellAddress;
			}
			catch { }
		}

		private void dgvSubtitles_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Tab and Enter are seen here before the grid moves the current cell.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
			{
				// Enter or Tab in the last cell of the last row adds a row through the menu
				// command, but only when NewLineOnEnd is set.
				if (this.dgvSubtitles.CurrentCellAddress.Y == this.dgvSubtitles.RowCount - 1)
				{
					if (this.dgvSubtitles.CurrentCellAddress.X == this.dgvSubtitles.ColumnCount - 1 && this.dgvSubtitles.NewLineOnEnd)
					{
						this.addRow.PerformClick();
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The designer's components container owns popupMenu and dgvSubtitles, so disposing it
			// releases them too.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Columns are added in the order id, startOffset, endOffset, Text, which must match the
		/// cell indexes 0 to 3 that the constructor and ChangeIDs use. Both time columns use the
		/// "T" long-time format. The form opens maximized, with sizes and positions loaded from
		/// resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubEdit));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.popupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addRow = new System.Windows.Forms.ToolStripMenuItem();
			this.editCell = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteRow = new System.Windows.Forms.ToolStripMenuItem();
			this.bCancel = new System.Windows.Forms.Button();
			this.bOK = new System.Windows.Forms.Button();
			this.dgvSubtitles = new BelraFen.Components.MyDataGridView(this.components);
			this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.startOffset = new BelraFen.Components.DataGridViewTXTColumn();
			this.endOffset = new BelraFen.Components.DataGridViewTXTColumn();
			this.Text = new BelraFen.Components.DataGridViewTXTColumn();
			this.popupMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvSubtitles)).BeginInit();
			this.SuspendLayout();
			// 
			// popupMenu
			// 
			this.popupMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.popupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRow,
            this.editCell,
            this.deleteRow});
			this.popupMenu.Name = "popupMenuGridData";
			resources.ApplyResources(this.popupMenu, "popupMenu");
			// 
			// addRow
			// 
			this.addRow.Name = "addRow";
			resources.ApplyResources(this.addRow, "addRow");
			this.addRow.Click += new System.EventHandler(this.addRow_Click);
			// 
			// editCell
			// 
			this.editCell.Name = "editCell";
			resources.ApplyResources(this.editCell, "editCell");
			this.editCell.Click += new System.EventHandler(this.editCell_Click);
			// 
			// deleteRow
			// 
			this.deleteRow.Name = "deleteRow";
			resources.ApplyResources(this.deleteRow, "deleteRow");
			this.deleteRow.Click += new System.EventHandler(this.deleteRow_Click);
			// 
			// bCancel
			// 
			resources.ApplyResources(this.bCancel, "bCancel");
			this.bCancel.Name = "bCancel";
			this.bCancel.UseVisualStyleBackColor = true;
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// bOK
			// 
			resources.ApplyResources(this.bOK, "bOK");
			this.bOK.Name = "bOK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// dgvSubtitles
			// 
			this.dgvSubtitles.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvSubtitles.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.AppWorkspace;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvSubtitles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvSubtitles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSubtitles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.startOffset,
            this.endOffset,
            this.Text});
			this.dgvSubtitles.ContextMenuStrip = this.popupMenu;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.471698F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvSubtitles.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.dgvSubtitles, "dgvSubtitles");
			this.dgvSubtitles.EnableHeadersVisualStyles = false;
			this.dgvSubtitles.MultiSelect = false;
			this.dgvSubtitles.Name = "dgvSubtitles";
			this.dgvSubtitles.NewLineOnEnd = true;
			this.dgvSubtitles.RowHeadersVisible = false;
			this.dgvSubtitles.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvSubtitles.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvSubtitles_CellBeginEdit);
			this.dgvSubtitles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSubtitles_CellClick);
			this.dgvSubtitles.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSubtitles_CellDoubleClick);
			this.dgvSubtitles.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSubtitles_CellEndEdit);
			this.dgvSubtitles.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSubtitles_CellMouseDown);
			this.dgvSubtitles.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSubtitles_CellValidating);
			this.dgvSubtitles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSubtitles_DataError);
			this.dgvSubtitles.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvSubtitles_DefaultValuesNeeded);
			this.dgvSubtitles.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvSubtitles_RowPrePaint);
			this.dgvSubtitles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvSubtitles_MouseClick);
			this.dgvSubtitles.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dgvSubtitles_PreviewKeyDown);
			// 
			// ID
			// 
			resources.ApplyResources(this.ID, "ID");
			this.ID.Name = "ID";
			this.ID.ReadOnly = true;
			this.ID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// startOffset
			// 
			dataGridViewCellStyle3.Format = "T";
			dataGridViewCellStyle3.NullValue = null;
			this.startOffset.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.startOffset, "startOffset");
			this.startOffset.Name = "startOffset";
			// 
			// endOffset
			// 
			dataGridViewCellStyle4.Format = "T";
			dataGridViewCellStyle4.NullValue = null;
			this.endOffset.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.endOffset, "endOffset");
			this.endOffset.Name = "endOffset";
			// 
			// Text
			// 
			resources.ApplyResources(this.Text, "Text");
			this.Text.Name = "Text";
			// 
			// SubEdit
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.dgvSubtitles);
			this.Name = "SubEdit";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubEdit_FormClosing);
			this.SizeChanged += new System.EventHandler(this.SubEdit_SizeChanged);
			this.Resize += new System.EventHandler(this.SubEdit_Resize);
			this.popupMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvSubtitles)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
