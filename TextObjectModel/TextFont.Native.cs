using System;
using System.Runtime.InteropServices;

namespace TextObjectModel
{
  public partial class TextFont
  {
    /// <summary>Gets or sets whether the text is shadowed; null when the range mixes both.</summary>
    public unsafe bool? Shadow
    {
      get { int value; Tom.Check(_font->GetShadow(&value)); return FromTom(value); }
      set { Tom.Check(_font->SetShadow(ToTom(value))); }
    }

    /// <summary>Gets or sets the font size in points; null when the range mixes sizes.</summary>
    public unsafe float? Size
    {
      get
      {
        float value;
        Tom.Check(_font->GetSize(&value));
        if (value == -9999999f)
          return null;
        return value;
      }
      set { Tom.Check(_font->SetSize(value ?? -9999999f)); }
    }

    /// <summary>Gets or sets the font name; empty when the range mixes fonts.</summary>
    public unsafe string Name
    {
      get { IntPtr bstr; Tom.Check(_font->GetName(&bstr)); return Tom.TakeString(bstr); }
      set
      {
        IntPtr bstr = Marshal.StringToBSTR(value);
        try { Tom.Check(_font->SetName(bstr)); }
        finally { Marshal.FreeBSTR(bstr); }
      }
    }

    public unsafe bool? Bold { set { Tom.Check(_font->SetBold(ToTom(value))); } }
    public unsafe bool? Italic { set { Tom.Check(_font->SetItalic(ToTom(value))); } }
    public unsafe bool? Superscript { set { Tom.Check(_font->SetSuperscript(ToTom(value))); } }
    public unsafe bool? Subscript { set { Tom.Check(_font->SetSubscript(ToTom(value))); } }
    public unsafe bool? SmallCaps { set { Tom.Check(_font->SetSmallCaps(ToTom(value))); } }

    /// <summary>Gets the underline value: style in the low 4 bits, color in bits 4 to 7.</summary>
    public unsafe int GetUnderline()
    {
      int value;
      Tom.Check(_font->GetUnderline(&value));
      return value;
    }

    /// <summary>Tells whether both fonts have the same character format.</summary>
    public unsafe bool Equals(TextFont other)
    {
      if (other == null)
        return false;
      int result;
      Tom.Check(_font->IsEqual(other._font, &result));
      return result == (int)tomConstants.tomTrue;
    }

    /// <summary>Creates a font object that holds a copy of this character format.</summary>
    public unsafe TextFont Clone()
    {
      ITextFont* font;
      Tom.Check(_font->GetDuplicate(&font));
      return new TextFont(font);
    }

    /// <summary>Releases the native reference once; later calls do nothing.</summary>
    internal unsafe void InternalDispose()
    {
      ITextFont* font = _font;
      _font = null; _font2 = null;
      if (font != null)
        font->Release();
    }

    // tomTrue is -1, tomFalse 0; null stands for tomUndefined, which leaves the value as it is.
    private static int ToTom(bool? value)
    {
      if (value == null)
        return -9999999;
      return value.Value ? (int)tomConstants.tomTrue : (int)tomConstants.tomFalse;
    }

    private static bool? FromTom(int value)
    {
      if (value == (int)tomConstants.tomTrue)
        return true;
      if (value == (int)tomConstants.tomFalse)
        return false;
      return null;
    }
  }
}
