/*
 * Exposes a table row's properties through TextRow by calling the native row interface: each
 * getter reads into a local, checks the HRESULT with Tom.Check and returns the value, mapping
 * tomTrue to true and passing color values through ConvertColor.
 */
using System.Drawing;

namespace TextObjectModel
{
  public partial class TextRow
  {
    public unsafe int Alignment { get { int value; Tom.Check(_row->GetAlignment(&value)); return value; } }
    public unsafe int CellCount { get { int value; Tom.Check(_row->GetCellCount(&value)); return value; } }
    /// <summary>
    /// CellCountCache is read from its own native slot, separate from CellCount, in the same way.
    /// </summary>
    public unsafe int CellCountCache { get { int value; Tom.Check(_row->GetCellCountCache(&value)); return value; } }
    public unsafe int CellIndex { get { int value; Tom.Check(_row->GetCellIndex(&value)); return value; } }
    public unsafe int CellMargin { get { int value; Tom.Check(_row->GetCellMargin(&value)); return value; } }
    public unsafe int Height { get { int value; Tom.Check(_row->GetHeight(&value)); return value; } }
    public unsafe int Indent { get { int value; Tom.Check(_row->GetIndent(&value)); return value; } }
    public unsafe int NestLevel { get { int value; Tom.Check(_row->GetNestLevel(&value)); return value; } }
    public unsafe int CellAlignment { get { int value; Tom.Check(_row->GetCellAlignment(&value)); return value; } }
    public unsafe int CellMergeFlags { get { int value; Tom.Check(_row->GetCellMergeFlags(&value)); return value; } }
    public unsafe int CellShading { get { int value; Tom.Check(_row->GetCellShading(&value)); return value; } }
    public unsafe int CellVerticalText { get { int value; Tom.Check(_row->GetCellVerticalText(&value)); return value; } }
    public unsafe int CellWidth { get { int value; Tom.Check(_row->GetCellWidth(&value)); return value; } }
    /// <summary>
    /// Only tomTrue (-1) gives true; tomFalse and any other value give false.
    /// </summary>
    public unsafe bool KeepTogether { get { int value; Tom.Check(_row->GetKeepTogether(&value)); return value == (int)tomConstants.tomTrue; } }
    public unsafe bool KeepWithNext { get { int value; Tom.Check(_row->GetKeepWithNext(&value)); return value == (int)tomConstants.tomTrue; } }
    public unsafe bool RTL { get { int value; Tom.Check(_row->GetRTL(&value)); return value == (int)tomConstants.tomTrue; } }
    /// <summary>
    /// The raw int from the row is handed to ConvertColor, which decides the resulting Color.
    /// </summary>
    public unsafe Color CellBackColor { get { int value; Tom.Check(_row->GetCellColorBack(&value)); return ConvertColor(value); } }
    public unsafe Color CellForeColor { get { int value; Tom.Check(_row->GetCellColorFore(&value)); return ConvertColor(value); } }

    /// <summary>Gets the border colors of the active cell, in top, left, right, bottom order.</summary>
    public unsafe void GetCellBorderColors(out Color top, out Color left, out Color right, out Color bottom)
    {
      int l, t, r, b;
      // The native order is left, top, right, bottom, so the locals are filled in that order and
      // then moved to the top-first out parameters; native values 1, 2, 3, 4 give top 2, left 1,
      // right 3, bottom 4.
      Tom.Check(_row->GetCellBorderColors(&l, &t, &r, &b));
      top = ConvertColor(t); left = ConvertColor(l); right = ConvertColor(r); bottom = ConvertColor(b);
    }

    /// <summary>Gets the border widths of the active cell, in top, left, right, bottom order.</summary>
    public unsafe void GetCellBorderWidths(out int top, out int left, out int right, out int bottom)
    {
      int l, t, r, b;
      // Same reordering as for the colors, with the widths passed through unchanged.
      Tom.Check(_row->GetCellBorderWidths(&l, &t, &r, &b));
      top = t; left = l; right = r; bottom = b;
    }

    /// <summary>Tells whether both rows have the same properties.</summary>
    public unsafe bool Equals(TextRow other)
    {
      if (other == null)
        return false;
      int result;
      // result is compared to tomTrue, so any other value counts as different.
      Tom.Check(_row->IsEqual(other._row, &result));
      return result == (int)tomConstants.tomTrue;
    }

    /// <summary>Releases the native reference once; later calls do nothing.</summary>
    internal unsafe void InternalDispose()
    {
      // _row is nulled before Release, so a later call finds null and does nothing.
      ITextRow* row = _row;
      _row = null;
      if (row != null)
        row->Release();
    }
  }
}
