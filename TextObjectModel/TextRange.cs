using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using SWF = System.Windows.Forms;

namespace TextObjectModel
{
  public partial class TextRange : IDisposable, IEquatable<TextRange>, ICloneable
  {
    private unsafe ITextRange* _range;
    private unsafe ITextRange2* _range2;

    /// <summary>Gets or sets the length of a text range.</summary>
    public int Length 
    { 
      // Derived from the ends: start 5, end 12 gives length 7. Setting it moves only End.
      get { return this.End - this.Start; }
      set { this.End = this.Start + value; }
    }

    #region ToString
    public override string ToString()
    {
      return this.Text;
    }
    #endregion
    #region IEquatable members
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object other)
    {
      TextRange otherRange = other as TextRange;
      if (otherRange != null)
        return this.Equals(otherRange);
      else
        return base.Equals(other);
    }
    #endregion

    public override int GetHashCode()
    {
      int start = this.Start;
      int end = this.End;
      // Hash depends on live text and positions, so it changes whenever the range moves or its
      // text is edited; do not keep ranges as dictionary keys across edits.
      int hashCode = this.Text.GetHashCode() ^ end.GetHashCode();
      hashCode = start.GetHashCode() ^ hashCode;
      return hashCode;
    }

    internal unsafe TextRange(ITextRange2* range)
    {
      _range2 = range; _range = (ITextRange*)range;
    }

    internal unsafe TextRange(ITextRange* range)
    {
      _range = range; _range2 = null;
    }

    internal unsafe TOMVersion SupportedVersion
    {
      get
      {
        int value;
        // Version 2 is reported only when the range was built from the newer interface pointer.
        if (_range2 != null)
          value = 2;
        else
          value = 1;
        return (TOMVersion)value;
      }
    }

    internal unsafe nint ComObject
    {
      get { return (nint)_range; }
    }

    // Reference counted
    ~TextRange() { this.InternalDispose(); }

    #region ICloneable Members

    object ICloneable.Clone() { return this.Clone(); }

    #endregion

    /// <summary>Internal method calculates the TOM position constant for the equivalent System.Drawing.ContentAlignment position</summary>
    /// <param name="position">The alignment position.</param>
    /// <returns>The equivalent TOM value.</returns>
    private int ToPositionFlags(ContentAlignment position)
    {
      // Values are bit flags: 2 for right, 6 for center, 8 for bottom, 24 for middle; for example
      // MiddleRight is 24 | 2 = 26.
      switch (position)
      {
      case ContentAlignment.TopLeft: return 0;
      case ContentAlignment.TopCenter: return 6;
      case ContentAlignment.TopRight: return 2;
      case ContentAlignment.MiddleLeft: return 24;
      case ContentAlignment.MiddleCenter: return 30;
      case ContentAlignment.MiddleRight: return 26;
      case ContentAlignment.BottomLeft: return 8;
      case ContentAlignment.BottomCenter: return 14;
      case ContentAlignment.BottomRight: return 10;
      // Flag combinations of ContentAlignment are rejected rather than mapped.
      default: throw new ArgumentException("Invalid content alignment", "position");
      }
    }

    /// <summary>Releases the object's unmanaged resources and optionally releases the managed resources.</summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      this.InternalDispose(); // Must call to release reference
    }

    /// <summary>
    /// Releases all resources used by this class.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
