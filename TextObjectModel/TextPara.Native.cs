/*
 * Exposes a paragraph's format through TextPara by calling the native paragraph interfaces: each
 * property reads one value into a local, passes the HRESULT to Tom.Check and returns the value.
 * Version-1 properties use _para and version-2 ones _para2, while Equals, Clone and
 * InternalDispose act on _para alone.
 */
namespace TextObjectModel
{
  public partial class TextPara
  {
    /// <summary>Gets or sets the raw list value: list type, numbering format and alignment, or a bullet character.</summary>
    internal unsafe int ListTypeInternal
    {
      // Returns the value as the control gives it, with no splitting into its parts.
      get { int value; Tom.Check(_para->GetListType(&value)); return value; }
      set { Tom.Check(_para->SetListType(value)); }
    }

    public unsafe int Style { get { int value; Tom.Check(_para->GetStyle(&value)); return value; } }
    public unsafe int Alignment { get { int value; Tom.Check(_para->GetAlignment(&value)); return value; } }
    public unsafe int Hyphenation { get { int value; Tom.Check(_para->GetHyphenation(&value)); return value; } }
    /// <summary>
    /// Indents and spacing come back as floats and are returned without any unit conversion.
    /// </summary>
    public unsafe float FirstLineIndent { get { float value; Tom.Check(_para->GetFirstLineIndent(&value)); return value; } }
    public unsafe float LeftIndent { get { float value; Tom.Check(_para->GetLeftIndent(&value)); return value; } }
    public unsafe float RightIndent { get { float value; Tom.Check(_para->GetRightIndent(&value)); return value; } }
    public unsafe int ListAlignment { get { int value; Tom.Check(_para->GetListAlignment(&value)); return value; } }
    public unsafe int ListLevelIndex { get { int value; Tom.Check(_para->GetListLevelIndex(&value)); return value; } }
    public unsafe int ListStart { get { int value; Tom.Check(_para->GetListStart(&value)); return value; } }
    public unsafe float ListTab { get { float value; Tom.Check(_para->GetListTab(&value)); return value; } }
    public unsafe float SpaceAfter { get { float value; Tom.Check(_para->GetSpaceAfter(&value)); return value; } }
    public unsafe float SpaceBefore { get { float value; Tom.Check(_para->GetSpaceBefore(&value)); return value; } }
    public unsafe int TabCount { get { int value; Tom.Check(_para->GetTabCount(&value)); return value; } }

    // Version 2 properties; they need a paragraph built from the version 2 interface.
    public unsafe int FontAlignment { get { int value; Tom.Check(_para2->GetFontAlignment(&value)); return value; } }
    /// <summary>
    /// Only tomTrue (-1) maps to true; tomFalse and any other value, such as an undefined one, give
    /// false.
    /// </summary>
    public unsafe bool HangingPunctuation { get { int value; Tom.Check(_para2->GetHangingPunctuation(&value)); return value == (int)tomConstants.tomTrue; } }
    public unsafe bool SnapToGrid { get { int value; Tom.Check(_para2->GetSnapToGrid(&value)); return value == (int)tomConstants.tomTrue; } }
    public unsafe bool TrimPunctuationAtStart { get { int value; Tom.Check(_para2->GetTrimPunctuationAtStart(&value)); return value == (int)tomConstants.tomTrue; } }
    /// <summary>
    /// The native call also fills mask, which is dropped; only value is returned.
    /// </summary>
    public unsafe int Effects { get { int value, mask; Tom.Check(_para2->GetEffects(&value, &mask)); return value; } }

    /// <summary>Tells whether both paragraphs have the same format.</summary>
    public unsafe bool Equals(TextPara other)
    {
      if (other == null)
        return false;
      int result;
      // The formats are compared in native code, and only a tomTrue result counts as equal.
      Tom.Check(_para->IsEqual(other._para, &result));
      return result == (int)tomConstants.tomTrue;
    }

    /// <summary>Creates a paragraph object that holds a copy of this format.</summary>
    public unsafe TextPara Clone()
    {
      ITextPara* para;
      // The duplicate is a separate reference owned by the new TextPara and released by it, apart
      // from this one.
      Tom.Check(_para->GetDuplicate(&para));
      return new TextPara(para);
    }

    /// <summary>Releases the native reference once; later calls do nothing.</summary>
    internal unsafe void InternalDispose()
    {
      // The fields are copied and nulled before Release, so a second call finds null and releases
      // nothing.
      ITextPara* para = _para;
      _para = null; _para2 = null;
      if (para != null)
        para->Release();
    }
  }
}
