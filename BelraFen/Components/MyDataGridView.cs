/*
 * Extends the grid with clipboard shortcuts and spreadsheet-like Enter navigation. Ctrl+V and
 * Ctrl+X act only while the grid itself has focus, so an active cell editor keeps its own handling
 * of them. Outside edit mode, Enter moves one cell right, wraps to the first cell of the next row,
 * and at the last cell of the last row either calls EndEdit when NewLineOnEnd is set or does
 * nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelraFen.Components
{
    public class MyDataGridView : DataGridView
    {
        private bool newLineOnEnd;
        private IContainer components;

        [DefaultValue(false)]
        public bool NewLineOnEnd
        {
            get { return newLineOnEnd; }
            set { newLineOnEnd = value; }
        }

        public MyDataGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container lets the grid be disposed along with that container.
        /// </summary>
        public MyDataGridView(IContainer container)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            container.Add(this);
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (this.Focused && keyData == (Keys.V | Keys.Control) && CurrentCell != null)
            {
                // The clipboard text replaces the current cell's value directly, without entering
                // edit mode.
                CurrentCell.Value = System.Windows.Forms.Clipboard.GetText();
                return true;
            }
            if (this.Focused && keyData == (Keys.X | Keys.Control))
            {
                // If there is no current cell or its value is null, the exception is swallowed and
                // the key is still consumed.
                try
                {
                    System.Windows.Forms.Clipboard.SetText(CurrentCell.Value.ToString());
                    CurrentCell.Value = "";
                }
                catch { }
                return true;
            }

            if (keyData == Keys.Enter && CurrentCell != null) // указанная комбинация клавиш
            {
                if (!CurrentCell.IsInEditMode)
                {
                    // Example with 3 columns and 5 rows: Enter at column 0 or 1 moves one cell
                    // right in the same row.
                    if (CurrentCell.ColumnIndex < this.ColumnCount - 1)
                    {
                        CurrentCell = this.Rows[CurrentCell.RowIndex].Cells[CurrentCell.ColumnIndex + 1];
                        return true;
                    }
                    else
                    {

                        
                        try
                        {
                            // In that grid, column 2 of row 4 is the last cell. Column 2 of row 1
                            // instead jumps to column 0 of row 2.
                            if (this.CurrentCellAddress.X == this.ColumnCount - 1 && this.CurrentCellAddress.Y == this.RowCount - 1)
                            {
                                if (NewLineOnEnd)
                                    this.EndEdit();
                                    else
                                    return true;
                            }
                            else
                                CurrentCell = this.Rows[CurrentCell.RowIndex + 1].Cells[0];
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }
                        return true;
                    }
                }
            }

            // Other keys, and Enter while the cell is being edited, get the standard grid
            // handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }    
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent before the base grid is
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
