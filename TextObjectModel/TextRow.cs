/*
 * Wraps a native table-row interface pointer, and builds its hash code from the row's current
 * formatting rather than from the pointer. GetHashCode reads the row-wide properties and the four
 * border colors and widths, and adds cell-level formatting only when the row reports a
 * non-negative cell index. ConvertColor turns Win32 RGB integers into Color values and maps two
 * sentinel values to Color.Empty. Disposal and finalization both release the native reference
 * through InternalDispose.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using SWF = System.Windows.Forms;

namespace TextObjectModel
{
  public partial class TextRow : IDisposable, IEquatable<TextRow>
  {
    private unsafe ITextRow* _row;

    #region IEquatable<TextRow> Members

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object other)
    {
      TextRow otherRow = other as TextRow;
      if (otherRow != null)
        return this.Equals(otherRow);
      else
        return base.Equals(other);
    }

    public override int GetHashCode()
    {
      // Every value is read live through the native row, so the hash follows the row's current
      // formatting, and a row whose formatting changes can hash differently afterwards.
      Color borderTop, borderLeft, borderRight, borderBottom;
      this.GetCellBorderColors(out borderTop, out borderLeft, out borderRight, out borderBottom);
      int borderWidthTop, borderWidthLeft, borderWidthBottom, borderWidthRight;
      this.GetCellBorderWidths(out borderWidthTop, out borderWidthLeft, out borderWidthRight, out borderWidthBottom);
      int nestLevel, indent, height, cellMargin, cellCountCache, cellCount, cellWidth, cellIndex;
      bool rtlRow, keepWithNext, keepTogether;
      cellIndex = this.CellIndex;
      cellWidth = this.CellWidth;
      cellCount = this.CellCount;
      cellCountCache = this.CellCountCache;
      cellMargin = this.CellMargin;
      height = this.Height;
      indent = this.Indent;
      keepTogether = this.KeepTogether;
      keepWithNext = this.KeepWithNext;
      nestLevel = this.NestLevel;
      rtlRow = this.RTL;
      // All parts are combined with XOR, so the order of the terms does not affect the result.
      int hashCode = ((TextAlignment)this.Alignment).GetHashCode() ^ borderWidthTop.GetHashCode() ^ borderWidthLeft.GetHashCode() ^
        borderWidthRight.GetHashCode() ^ borderWidthBottom.GetHashCode() ^ rtlRow.GetHashCode() ^ nestLevel.GetHashCode() ^ keepWithNext.GetHashCode();
      hashCode ^= keepTogether.GetHashCode() ^ indent.GetHashCode() ^ height.GetHashCode() ^ cellMargin.GetHashCode();
      hashCode ^= cellCountCache.GetHashCode() ^ cellCount.GetHashCode() ^ cellWidth.GetHashCode() ^ cellIndex.GetHashCode() ^ borderBottom.GetHashCode() ^
        borderRight.GetHashCode() ^ borderLeft.GetHashCode() ^ borderTop.GetHashCode();
      // Cell-level properties are read only for a non-negative cell index; otherwise the hash
      // rests on row-wide values alone.
      if (this.CellIndex >= 0)
      {
        int cellAlignment = this.CellAlignment;
        Color backColor = this.CellBackColor;
        Color foreColor = this.CellForeColor;
        int shading = this.CellShading;
        int cellVerticalText = this.CellVerticalText;
        hashCode ^= cellAlignment.GetHashCode() ^ backColor.GetHashCode() ^ foreColor.GetHashCode() ^ shading.GetHashCode() ^ cellVerticalText.GetHashCode() ^
          ((CellMergeFlags)this.CellMergeFlags).GetHashCode();
      }
      return hashCode;
    }

    #endregion

    internal unsafe TextRow(ITextRow* row)
    {
      _row = row;
    }

    // Reference counted
    ~TextRow() { this.InternalDispose(); }

    #region Helper methods

    /// <summary>Utility method to convert from Win32 RGB ints to Color</summary>
    /// <param name="value">The RGB value</param>
    private static Color ConvertColor(int value)
    {
      // Either sentinel gives Color.Empty. Any other value goes through ColorTranslator.FromWin32,
      // which reads red from the lowest byte, so 0x0000FF becomes red.
      return ((value == -9999997) || (value == -9999999)) ?
        Color.Empty : ColorTranslator.FromWin32(value);
    }

    #endregion

    /// <summary>Releases the object's unmanaged resources and optionally releases the managed resources.</summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The disposing flag is ignored, so the explicit and finalizer paths release the reference
      // the same way.
      this.InternalDispose(); // Must call to release reference
    }

    /// <summary>
    /// Releases all resources used by this class.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      // Keeps the finalizer from releasing the reference a second time.
      GC.SuppressFinalize(this);
    }
  }
}
