/*
 * A grid column whose cell template is a DataGridViewTXTCell. Assigning any other template,
 * including null, throws InvalidCastException.
 */
using System;
using System.Windows.Forms;

namespace BelraFen.Components
{
    public class DataGridViewTXTColumn : DataGridViewColumn
    {
    public DataGridViewTXTColumn()
        : base(new DataGridViewTXTCell())
        {
        }

    public override DataGridViewCell CellTemplate
    {
        get
        {
            return base.CellTemplate;
        }
        set
        {
            // Ensure that the cell used for the template is a DataGridViewTXTCell.
            if (!(value is DataGridViewTXTCell))
            {
                throw new InvalidCastException("CellTemplate must be a DataGridViewTXTCell");
            }
            base.CellTemplate = value;
        }
        }
    }
}
