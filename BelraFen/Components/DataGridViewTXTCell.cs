/*
 * Defines a grid text cell that edits through DataGridViewTXTEditingControl. The control becomes a
 * four-line, multiline box when the grid's current column is named "Text", and a single-line box
 * elsewhere. PositionEditingControl enlarges the bounds for that column before the base panel
 * layout is applied, and InitializeEditingControl loads the text and selects all of it. Bit 0x01
 * of flagsState is set when the cell is entered by a mouse click and cleared on leave. Because of
 * it, the click that selects a cell does not start editing, and a later left click on the same
 * cell does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelraFen.Components
{
    public class DataGridViewTXTCell : DataGridViewTextBoxCell
    {
        private static readonly TextBox _editingControl = new TextBox();

        public DataGridViewTXTCell()
            : base()
        {

        }
        public override Type EditType // Gets the type of the cell's editing control.
        {
            get
            {
                return typeof(DataGridViewTXTEditingControl);
            }
        }
        public override Type ValueType // Gets the default value type of the editing control's Value property.
        {
            get
            {
                return typeof(string);
            }
            set
            {
                base.ValueType = value;
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }

        // Positions the editing control; in the "Text" column it is made four lines high.
        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {

            // The test reads the grid's current cell column rather than this cell's own index, and
            // matches the column Name exactly.
            if (this.DataGridView.Columns[this.DataGridView.CurrentCell.ColumnIndex].Name == "Text")
            {
                Graphics g = this.DataGridView.CreateGraphics();

                SizeF size = new SizeF();
                // Measuring a single character gives one line height in the grid's font; the
                // Graphics object is released right after.
                size = g.MeasureString("1", this.DataGridView.Font);
                g.Dispose();

                // The cast binds before the multiply: a measured height of 15.6 becomes 15, giving
                // a clip and bounds height of 60.
                cellClip.Height = (int)size.Height*4;
                cellBounds.Height = cellClip.Height;
            }

            // PositionEditingPanel lays out the hosting panel from the possibly enlarged bounds
            // and returns the rectangle that the editing control itself is given.
            Rectangle editingControlBounds = PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            this.DataGridView.EditingControl.Location = editingControlBounds.Location;
            this.DataGridView.EditingControl.Size = editingControlBounds.Size;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            TextBox ctl = this.DataGridView.EditingControl as TextBox;
            if (ctl != null)
            {

                if (this.DataGridView.Columns[this.DataGridView.CurrentCell.ColumnIndex].Name == "Text") // set multiline attributes only if editing "Text"
                {
                    ctl.Multiline = true;
                    ctl.ScrollBars = ScrollBars.Vertical;
                    ctl.BorderStyle = BorderStyle.Fixed3D;
                }
                else
                {
                    // The grid can reuse one editing control for cells of the same type, so
                    // multiline settings from a "Text" cell are switched back off here.
                    ctl.Multiline = false;
                    ctl.ScrollBars = ScrollBars.None;
                }

                // A null value opens the editor empty rather than failing on ToString.
                if (initialFormattedValue != null)
                {
                    ctl.Text = initialFormattedValue.ToString();
                }
                else
                {
                    ctl.Text = "";
                }

                // Selecting the whole text means the first typed character replaces it.
                ctl.SelectionStart = 0;
                ctl.SelectionLength = ctl.Text.Length;
            }

        }

        // The method that will return the formatted value of the cell when asked.
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // The raw value is returned unformatted, so a null value stays null.
            return value;
        }

        /// <summary>
        /// Bit 0x01 means the cell was entered by a mouse click that has not yet been followed by
        /// another click on it.
        /// </summary>
        byte flagsState = 0;
         
        protected override void OnEnter(Int32 rowIndex, Boolean throughMouseClick)
        {
            base.OnEnter(rowIndex, throughMouseClick);
            if (this.DataGridView != null & throughMouseClick)
            {
                flagsState |= 0x01;
            }
        }
        protected override void OnLeave(Int32 rowIndex, Boolean throughMouseClick)
        {
            base.OnLeave(rowIndex, throughMouseClick);
            if (this.DataGridView != null)
            {
                flagsState = (Byte)(flagsState & ~0x01);
            }
        }
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (this.DataGridView != null)
            {
                Point p = DataGridView.CurrentCellAddress;
                // Only a left click on the grid's current cell is considered.
                if (p.X == e.ColumnIndex && p.Y == e.RowIndex && e.Button == MouseButtons.Left)
                {
                    // This is the click that entered the cell: the bit is consumed and no edit
                    // starts.
                    if ((flagsState & 0x01) != 0)
                    {
                        flagsState = (Byte)(flagsState & ~0x01);
                        return;
                    }
                    // In EditProgrammatically mode, clicks never start editing.
                    if (DataGridView.EditMode != DataGridViewEditMode.EditProgrammatically)
                    {
                        DataGridView.BeginEdit(false);
                    }
                }
            }
        }

        // Decides which keys start editing the cell.
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // Keys A–Z and D0–D9 have the same codes as their characters, so casting to char tests
            // them directly. F1–F24 (codes 112–135) are excluded because some of them cast to
            // letters, such as F1 to 'p'. Numpad keys, OEM punctuation and Space without Shift
            // also qualify. Any key with Alt or Control does not, unless the base rule accepts it.
            return (((Char.IsLetterOrDigit((Char)e.KeyCode) && (e.KeyCode < Keys.F1 || e.KeyCode > Keys.F24))||
            ((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.Divide) || (e.KeyCode >= Keys.OemSemicolon && e.KeyCode <= Keys.OemBackslash)|| (e.KeyCode == Keys.Space && !e.Shift))) &&
            !e.Alt && !e.Control) || base.KeyEntersEditMode(e);
        }
    }
}
