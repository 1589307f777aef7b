/*
 * Provides the TextBox that the grid hosts while a DataGridViewTXTCell is edited, implementing
 * IDataGridViewEditingControl. Text serves both as the formatted value given in and as the value
 * read back. Each text change sets the changed flag and marks the grid's current cell dirty, so
 * the grid treats the cell as edited. Arrow, paging and Home/End keys stay in the box, while
 * Return stays only in the cases chosen below.
 */
using System;
using System.Windows.Forms;

namespace BelraFen.Components
{

    public class DataGridViewTXTEditingControl : TextBox, IDataGridViewEditingControl
    {
        private DataGridView _dataGridView;
        private int _rowIndex;
        private bool _valueChanged;

        public DataGridViewTXTEditingControl()
        {
            // Borderless so it fills the cell; the cell switches to Fixed3D for the "Text" column.
            BorderStyle = BorderStyle.None;
        }



        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // EditingControlDataGridView must already be assigned when text changes, because it is
            // used without a check.
            _valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        /// <summary>
        /// Reporting Return as an input key lets a multiline box receive it and insert a line
        /// break.
        /// </summary>
        protected override bool IsInputKey(Keys keyData) // Return is an input key only for a multiline text box.
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Return:
                    return this.Multiline;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font is taken from the style; colors and alignment are not applied.
            this.Font = dataGridViewCellStyle.Font;
        }

        // Implements the IDataGridViewEditingControl.EditingControlDataGridView  property.
       public DataGridView EditingControlDataGridView
        {
            get
            {
                return _dataGridView;
            }
            set
            {
                _dataGridView = value;
            }
        }
        // Implements the IDataGridViewEditingControl.EditingControlFormattedValue property.
        public object EditingControlFormattedValue
        {
            get
            {
                return this.Text;
            }
            set
            {
                // Non-string values, null included, leave the current text as it is.
                if (value is String)
                {
                    this.Text = value as String;
                }
            }
        }

        // Implements the IDataGridViewEditingControl.EditingControlRowIndex property.
        public int EditingControlRowIndex
        {
            get
            {
                return _rowIndex;
            }
            set
            {
                _rowIndex = value;
            }
        }

        // Implements the IDataGridViewEditingControl.EditingControlValueChanged property.
        public bool EditingControlValueChanged
        {
            get
            {
                return _valueChanged;
            }
            set
            {
                _valueChanged = value;
            }
        }

        // Implements the IDataGridViewEditingControl.EditingControlWantsInputKey method.
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Let the text box handle the keys listed.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Return:
                    // Shift+Return always stays in a multiline box. In every other Return case the
                    // box keeps the key only when the grid does not want it.
                    if ((keyData & Keys.Shift) == Keys.Shift && this.Multiline)
                        return true;
                    else
                        return !dataGridViewWantsInputKey;
                case Keys.Right:
                case Keys.Left:
                case Keys.Down:
                case Keys.Up:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    // Navigation keys always stay in the box, so they move the caret within the
                    // text instead of moving the grid to another cell.
                    return true;

                default:
                    return !dataGridViewWantsInputKey;
            }
        }
        // Implements the IDataGridViewEditingControl.EditingPanelCursor property.
        public Cursor EditingPanelCursor
        {
            get
            {
                return this.Cursor;
            }
        }

        // Implements the IDataGridViewEditingControl.GetEditingControlFormattedValue method.
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }

        // Implements the IDataGridViewEditingControl.PrepareEditingControlForEdit method.
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }

        // Implements the IDataGridViewEditingControl.RepositionEditingControlOnValueChange property.
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // The grid does not reposition the control as text changes, so the height chosen
                // by the cell stays fixed while typing.
                return false;
            }
        }
    }
}
