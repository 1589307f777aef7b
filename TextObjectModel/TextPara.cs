using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace TextObjectModel
{
  public partial class TextPara : IEquatable<TextPara>, ICloneable, IDisposable
  {
    private unsafe ITextPara* _para;
    private unsafe ITextPara2* _para2;
    
    #region Properties


    /// <summary>Gets or sets the list type of a selected paragraph.</summary>
    /// <value>The list type, or <see cref="TextObjectModel.ListType.Undefined"/> if the 
    /// value is undefined.</value>
    public ListType ListType
    {
      // Note that list type includes numbering style and alignment
      get
      {
        // The list value packs the list type in the low 16 bits and numbering format in bits 16 to
        // 19; -9999999 means undefined.
        int value = this.ListTypeInternal;
        if (value == -9999999) 
          return ListType.Undefined; 
        else 
          return (ListType)(value & 0xFFFF);
      }
      set
      {
        int current = this.ListTypeInternal;
        // Undefined is treated as 0 so the sentinel's bits are not merged into the new value.
        current = (current != -9999999) ? current : 0;
        // Keeps only the numbering format bits so the new list type replaces the old one; the
        // given value must fit in 16 bits.
        current &= 0xF0000; // numbering style and alignment
        this.ListTypeInternal = (current | (int)value);
      }
    }
    /// <summary>Gets or sets the list format of a selected paragraph.</summary>
    /// <value>The list number format, or <see cref="TextObjectModel.ListNumberingFormat.Undefined"/> if the 
    /// value is undefined.</value>
    public ListNumberingFormat ListNumberingFormat
    {
      // Note that list type includes numbering style and alignment
      get
      {
        int value = this.ListTypeInternal;
        if (value == -9999999) 
          return ListNumberingFormat.Undefined; 
        else 
          return (ListNumberingFormat)(value & 0xF0000);
      }
      set
      {
        int current = this.ListTypeInternal;
        current = (current != -9999999) ? current : 0;
        // Keeps only the list type bits; the format enum values must lie within 0xF0000.
        current &= 0xFFFF; // list type
        this.ListTypeInternal = (current | (int)value);
      }
    }
    public char ListBulletChar
    {
      get
      {
        int value = this.ListTypeInternal;
        // Values above 32 are read as the bullet character itself; 1 maps to the default bullet
        // U+2022 and anything else to '\0'.
        if (value > 32) 
          return (char)value; 
        else 
          return (value == 1) ? '\x2022' : '\x0000'; // Default bullet char
      }
      set
      {
        // The whole list value is overwritten with the character, dropping any type or format bits
        // set before.
        if (value > 32) 
          this.ListTypeInternal = value; 
        else 
          throw new ArgumentException("Bullet character must have a Unicode value greater than 32");
      } 
    }
    #endregion
    #region IEquatable<TextPara> Members

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object other)
    {
      TextPara otherPara = other as TextPara;
      if (otherPara != null)
        return this.Equals(otherPara);
      else
        return base.Equals(other);
    }

    public override unsafe int GetHashCode()
    {
      // XOR of many fields means equal hashes are likely for swapped values; it is consistent only
      // while the paragraph is unchanged, since each read goes to the native object.
      int hashCode = FirstLineIndent.GetHashCode() ^ Hyphenation.GetHashCode() ^ LeftIndent.GetHashCode() ^
        ListLevelIndex.GetHashCode() ^ ListStart.GetHashCode() ^ ListTab.GetHashCode()^ ListTypeInternal.GetHashCode() ^
        RightIndent.GetHashCode() ^ SpaceAfter.GetHashCode() ^ SpaceBefore.GetHashCode() ^ Style.GetHashCode() ^
        TabCount.GetHashCode() ^ ((TextAlignment)this.Alignment).GetHashCode() ^ ((TextAlignment)this.ListAlignment).GetHashCode() ;
      // Hashcode of CJS properties
      if (_para2 != null)
        hashCode ^= HangingPunctuation.GetHashCode() ^ SnapToGrid.GetHashCode() ^ TrimPunctuationAtStart.GetHashCode() ^
          ((FontAlignment)this.FontAlignment).GetHashCode() ^ ((ParagraphEffects)this.Effects).GetHashCode();

      return hashCode;
    }

    #endregion

    internal unsafe TextPara(ITextPara2* para)
    {
      _para2 = para; _para = (ITextPara*)para;
    }

    internal unsafe TextPara(ITextPara* para)
    {
      _para = para; _para2 = null;
    }

    internal unsafe nint ComObject
    {
      get { return (nint)_para; }
    }

    // Reference counted
    ~TextPara() { this.InternalDispose(); }

    #region ICloneable Members

    object ICloneable.Clone() { return this.Clone(); }

    #endregion

    /// <summary>Releases the object's unmanaged resources and optionally releases the managed resources.</summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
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
