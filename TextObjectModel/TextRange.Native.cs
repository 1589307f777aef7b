using System;

namespace TextObjectModel
{
  public partial class TextRange
  {
    /// <summary>Gets or sets the character position where the range starts.</summary>
    public unsafe int Start
    {
      get { int value; Tom.Check(_range->GetStart(&value)); return value; }
      set { Tom.Check(_range->SetStart(value)); }
    }

    /// <summary>Gets or sets the character position where the range ends.</summary>
    public unsafe int End
    {
      get { int value; Tom.Check(_range->GetEnd(&value)); return value; }
      set { Tom.Check(_range->SetEnd(value)); }
    }

    /// <summary>Gets the plain text of the range.</summary>
    public unsafe string Text
    {
      get { IntPtr bstr; Tom.Check(_range->GetText(&bstr)); return Tom.TakeString(bstr); }
    }

    /// <summary>Gets a new font object for the character format of the range.</summary>
    public unsafe TextFont Font
    {
      get { ITextFont* font; Tom.Check(_range->GetFont(&font)); return new TextFont(font); }
    }

    /// <summary>Moves the range to cover <paramref name="length"/> characters from <paramref name="start"/>.</summary>
    public unsafe void SetRange(int start, int length)
    {
      Tom.Check(_range->SetRange(start, start + length));
    }

    /// <summary>Tells whether both ranges cover the same text of the same story.</summary>
    public unsafe bool Equals(TextRange other)
    {
      if (other == null)
        return false;
      int result;
      Tom.Check(_range->IsEqual(other._range, &result));
      return result == (int)tomConstants.tomTrue;
    }

    /// <summary>Creates a new range over the same text.</summary>
    public unsafe TextRange Clone()
    {
      ITextRange* range;
      Tom.Check(_range->GetDuplicate(&range));
      return new TextRange(range);
    }

    /// <summary>Releases the native reference once; later calls do nothing.</summary>
    internal unsafe void InternalDispose()
    {
      ITextRange* range = _range;
      _range = null; _range2 = null;
      if (range != null)
        range->Release();
    }
  }
}
