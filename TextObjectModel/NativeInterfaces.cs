/*
 * Wraps the native Text Object Model COM interfaces as unmanaged structs whose only field is the
 * vtable pointer, so a method call becomes an indexed function-pointer call with the interface
 * pointer passed first. Each wrapper pins its own address with fixed to get that pointer, reads
 * the slot, and casts it to a stdcall signature matching the native method. Callers hold the raw
 * pointers, pass each returned HRESULT to Tom.Check, turn returned BSTRs into strings with
 * Tom.TakeString, and call Release once per pointer they were handed. Getters that differ only in
 * slot and value type share private helpers.
 */
using System;
using System.Runtime.InteropServices;

namespace TextObjectModel
{
  // The native Text Object Model interfaces of the RichEdit control, laid out as in the Windows
  // SDK's tom.h: a COM object starts with its vtable pointer, slots 0-2 are IUnknown and 3-6
  // IDispatch (ITextStory derives from IUnknown only). Only the slots this library calls are
  // wrapped; every method returns the HRESULT.

  internal unsafe struct ITextDocument
  {
    /// <summary>
    /// Interface ID given to QueryInterface when the control's OLE object is asked for this
    /// interface.
    /// </summary>
    public static readonly Guid IID = new Guid("8CC497C0-A1DF-11CE-8098-00AA0047BE5D");
    /// <summary>
    /// Must stay the first field: the struct overlays the native object, whose first word is the
    /// vtable pointer, so lpVtbl[n] is the address of method n.
    /// </summary>
    public void** lpVtbl;

    /// <summary>
    /// Slot 2 is IUnknown::Release, which returns the new reference count.
    /// </summary>
    public uint Release() { fixed (ITextDocument* p = &this) return ((delegate* unmanaged[Stdcall]<ITextDocument*, uint>)lpVtbl[2])(p); }
    /// <summary>
    /// Writes a new selection pointer through selection; by COM rules the caller owns that
    /// reference and must release it.
    /// </summary>
    public int GetSelection(ITextSelection** selection) { fixed (ITextDocument* p = &this) return ((delegate* unmanaged[Stdcall]<ITextDocument*, ITextSelection**, int>)lpVtbl[8])(p, selection); }
    /// <summary>
    /// cp1 and cp2 are character positions; Range(0, 0) gives an empty range at the story start,
    /// which TextDocument.EntireRange then stretches with MoveEnd.
    /// </summary>
    public int Range(int cp1, int cp2, ITextRange** range) { fixed (ITextDocument* p = &this) return ((delegate* unmanaged[Stdcall]<ITextDocument*, int, int, ITextRange**, int>)lpVtbl[24])(p, cp1, cp2, range); }
  }

  /// <summary>
  /// Version 2 of the document interface; TextDocument casts the same pointer to ITextDocument for
  /// the version-1 calls, since version 2 keeps those slots at the same indices.
  /// </summary>
  internal unsafe struct ITextDocument2
  {
    public static readonly Guid IID = new Guid("C241F5E0-7206-11D8-A2C7-00A0D1D6C6B3");
    public void** lpVtbl;

    /// <summary>
    /// These slots exist only in the version-2 vtable, which is why TextDocument reaches them only
    /// through Document2, which throws when the query for version 2 failed.
    /// </summary>
    public int GetDocumentFont(ITextFont2** font) { fixed (ITextDocument2* p = &this) return ((delegate* unmanaged[Stdcall]<ITextDocument2*, ITextFont2**, int>)lpVtbl[29])(p, font); }
    /// <summary>
    /// type selects the document property that is written into value; SetProperty takes the same
    /// type codes.
    /// </summary>
    public int GetProperty(int type, int* value) { fixed (ITextDocument2* p = &this) return ((delegate* unmanaged[Stdcall]<ITextDocument2*, int, int*, int>)lpVtbl[50])(p, type, value); }
    public int SetProperty(int type, int value) { fixed (ITextDocument2* p = &this) return ((delegate* unmanaged[Stdcall]<ITextDocument2*, int, int, int>)lpVtbl[58])(p, type, value); }
    public int GetMathProperties(int* options) { fixed (ITextDocument2* p = &this) return ((delegate* unmanaged[Stdcall]<ITextDocument2*, int*, int>)lpVtbl[63])(p, options); }
    /// <summary>
    /// mask chooses which option bits may change: mask 0x3 with options 0x1 sets bit 0, clears bit
    /// 1 and leaves the rest. TextDocument.SetMathProperty takes its arguments as mask, value and
    /// passes them here as value, mask.
    /// </summary>
    public int SetMathProperties(int options, int mask) { fixed (ITextDocument2* p = &this) return ((delegate* unmanaged[Stdcall]<ITextDocument2*, int, int, int>)lpVtbl[64])(p, options, mask); }
  }

  /// <summary>
  /// Range interface; TextRange wraps one of these pointers and releases it once in
  /// InternalDispose.
  /// </summary>
  internal unsafe struct ITextRange
  {
    public void** lpVtbl;

    public uint Release() { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, uint>)lpVtbl[2])(p); }
    /// <summary>
    /// The BSTR written to bstr is owned by the caller; TextRange.Text hands it to Tom.TakeString,
    /// which frees it.
    /// </summary>
    public int GetText(IntPtr* bstr) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, IntPtr*, int>)lpVtbl[7])(p, bstr); }
    /// <summary>
    /// Gives a second, separately released range over the same text; TextRange.Clone wraps it in a
    /// new TextRange.
    /// </summary>
    public int GetDuplicate(ITextRange** range) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, ITextRange**, int>)lpVtbl[11])(p, range); }
    public int GetStart(int* cp) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, int*, int>)lpVtbl[14])(p, cp); }
    public int SetStart(int cp) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, int, int>)lpVtbl[15])(p, cp); }
    public int GetEnd(int* cp) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, int*, int>)lpVtbl[16])(p, cp); }
    public int SetEnd(int cp) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, int, int>)lpVtbl[17])(p, cp); }
    public int GetFont(ITextFont** font) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, ITextFont**, int>)lpVtbl[18])(p, font); }
    /// <summary>
    /// anchor and active are character positions; TextRange.SetRange passes start and start +
    /// length, so start 4 with length 3 gives anchor 4 and active 7.
    /// </summary>
    public int SetRange(int anchor, int active) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, int, int, int>)lpVtbl[28])(p, anchor, active); }
    /// <summary>
    /// result receives tomTrue (-1) for equal ranges; the wrappers compare it to tomTrue, so any
    /// other value counts as unequal.
    /// </summary>
    public int IsEqual(ITextRange* range, int* result) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, ITextRange*, int*, int>)lpVtbl[31])(p, range, result); }
    /// <summary>
    /// With unit tomStory (6) and count 1, as EntireRange calls it, the end moves to the end of the
    /// story; delta receives how far it moved.
    /// </summary>
    public int MoveEnd(int unit, int count, int* delta) { fixed (ITextRange* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRange*, int, int, int*, int>)lpVtbl[37])(p, unit, count, delta); }
  }

  // The derived interfaces start with their base's slots, so their pointers are used through
  // the base structs.
  internal unsafe struct ITextRange2 { public void** lpVtbl; }
  internal unsafe struct ITextSelection { public void** lpVtbl; }
  internal unsafe struct ITextSelection2 { public void** lpVtbl; }
  internal unsafe struct ITextFont2 { public void** lpVtbl; }

  /// <summary>
  /// Character-format interface wrapped by TextFont; the plain int getters and setters differ only
  /// in slot, so they go through GetLong and SetLong.
  /// </summary>
  internal unsafe struct ITextFont
  {
    public void** lpVtbl;

    public uint Release() { fixed (ITextFont* p = &this) return ((delegate* unmanaged[Stdcall]<ITextFont*, uint>)lpVtbl[2])(p); }
    public int GetDuplicate(ITextFont** font) { fixed (ITextFont* p = &this) return ((delegate* unmanaged[Stdcall]<ITextFont*, ITextFont**, int>)lpVtbl[7])(p, font); }
    public int IsEqual(ITextFont* font, int* result) { fixed (ITextFont* p = &this) return ((delegate* unmanaged[Stdcall]<ITextFont*, ITextFont*, int*, int>)lpVtbl[10])(p, font, result); }
    /// <summary>
    /// Takes the int that TextFont.ToTom builds from a bool?, not a C# bool.
    /// </summary>
    public int SetBold(int value) { return this.SetLong(21, value); }
    public int SetItalic(int value) { return this.SetLong(31, value); }
    public int GetName(IntPtr* bstr) { fixed (ITextFont* p = &this) return ((delegate* unmanaged[Stdcall]<ITextFont*, IntPtr*, int>)lpVtbl[36])(p, bstr); }
    /// <summary>
    /// The BSTR stays the caller's after the call; TextFont.Name frees it in a finally.
    /// </summary>
    public int SetName(IntPtr bstr) { fixed (ITextFont* p = &this) return ((delegate* unmanaged[Stdcall]<ITextFont*, IntPtr, int>)lpVtbl[37])(p, bstr); }
    public int GetShadow(int* value) { return this.GetLong(44, value); }
    public int SetShadow(int value) { return this.SetLong(45, value); }
    /// <summary>
    /// Size travels as a float in points; TextFont.Size reads -9999999 as a mixed size.
    /// </summary>
    public int GetSize(float* value) { fixed (ITextFont* p = &this) return ((delegate* unmanaged[Stdcall]<ITextFont*, float*, int>)lpVtbl[46])(p, value); }
    public int SetSize(float value) { fixed (ITextFont* p = &this) return ((delegate* unmanaged[Stdcall]<ITextFont*, float, int>)lpVtbl[47])(p, value); }
    public int SetSmallCaps(int value) { return this.SetLong(49, value); }
    public int SetSubscript(int value) { return this.SetLong(55, value); }
    public int SetSuperscript(int value) { return this.SetLong(57, value); }
    public int GetUnderline(int* value) { return this.GetLong(58, value); }

    /// <summary>
    /// Shared by every int getter here: slot must name a method taking one int* after the interface
    /// pointer, or the call runs with the wrong signature.
    /// </summary>
    private int GetLong(int slot, int* value) { fixed (ITextFont* p = &this) return ((delegate* unmanaged[Stdcall]<ITextFont*, int*, int>)lpVtbl[slot])(p, value); }
    /// <summary>
    /// Same rule for int setters; methods taking another type, such as SetSize and SetName, need
    /// their own call.
    /// </summary>
    private int SetLong(int slot, int value) { fixed (ITextFont* p = &this) return ((delegate* unmanaged[Stdcall]<ITextFont*, int, int>)lpVtbl[slot])(p, value); }
  }

  /// <summary>
  /// Paragraph-format interface; getters go through GetLong or GetFloat by the native value type,
  /// with indents, spacing and the list tab read as floats.
  /// </summary>
  internal unsafe struct ITextPara
  {
    public void** lpVtbl;

    public uint Release() { fixed (ITextPara* p = &this) return ((delegate* unmanaged[Stdcall]<ITextPara*, uint>)lpVtbl[2])(p); }
    public int GetDuplicate(ITextPara** para) { fixed (ITextPara* p = &this) return ((delegate* unmanaged[Stdcall]<ITextPara*, ITextPara**, int>)lpVtbl[7])(p, para); }
    public int IsEqual(ITextPara* para, int* result) { fixed (ITextPara* p = &this) return ((delegate* unmanaged[Stdcall]<ITextPara*, ITextPara*, int*, int>)lpVtbl[10])(p, para, result); }
    public int GetStyle(int* value) { return this.GetLong(12, value); }
    public int GetAlignment(int* value) { return this.GetLong(14, value); }
    public int GetHyphenation(int* value) { return this.GetLong(16, value); }
    public int GetFirstLineIndent(float* value) { return this.GetFloat(18, value); }
    public int GetLeftIndent(float* value) { return this.GetFloat(23, value); }
    public int GetListAlignment(int* value) { return this.GetLong(26, value); }
    public int GetListLevelIndex(int* value) { return this.GetLong(28, value); }
    public int GetListStart(int* value) { return this.GetLong(30, value); }
    public int GetListTab(float* value) { return this.GetFloat(32, value); }
    /// <summary>
    /// Returns the raw list value that TextPara.ListTypeInternal exposes as is.
    /// </summary>
    public int GetListType(int* value) { return this.GetLong(34, value); }
    public int SetListType(int value) { fixed (ITextPara* p = &this) return ((delegate* unmanaged[Stdcall]<ITextPara*, int, int>)lpVtbl[35])(p, value); }
    public int GetRightIndent(float* value) { return this.GetFloat(40, value); }
    public int GetSpaceAfter(float* value) { return this.GetFloat(44, value); }
    public int GetSpaceBefore(float* value) { return this.GetFloat(46, value); }
    public int GetTabCount(int* value) { return this.GetLong(50, value); }

    private int GetLong(int slot, int* value) { fixed (ITextPara* p = &this) return ((delegate* unmanaged[Stdcall]<ITextPara*, int*, int>)lpVtbl[slot])(p, value); }
    private int GetFloat(int slot, float* value) { fixed (ITextPara* p = &this) return ((delegate* unmanaged[Stdcall]<ITextPara*, float*, int>)lpVtbl[slot])(p, value); }
  }

  /// <summary>
  /// Version-2 paragraph interface; its slots lie after the version-1 ones, and TextPara keeps this
  /// pointer in _para2 next to _para.
  /// </summary>
  internal unsafe struct ITextPara2
  {
    public void** lpVtbl;

    public int GetFontAlignment(int* value) { return this.GetLong(58, value); }
    public int GetHangingPunctuation(int* value) { return this.GetLong(60, value); }
    public int GetSnapToGrid(int* value) { return this.GetLong(62, value); }
    public int GetTrimPunctuationAtStart(int* value) { return this.GetLong(64, value); }
    /// <summary>
    /// Writes both a value and a mask; TextPara.Effects returns only the value.
    /// </summary>
    public int GetEffects(int* value, int* mask) { fixed (ITextPara2* p = &this) return ((delegate* unmanaged[Stdcall]<ITextPara2*, int*, int*, int>)lpVtbl[66])(p, value, mask); }

    private int GetLong(int slot, int* value) { fixed (ITextPara2* p = &this) return ((delegate* unmanaged[Stdcall]<ITextPara2*, int*, int>)lpVtbl[slot])(p, value); }
  }

  /// <summary>
  /// Table-row interface wrapped by TextRow; nearly all getters read one int, so they share
  /// GetLong.
  /// </summary>
  internal unsafe struct ITextRow
  {
    public void** lpVtbl;

    public uint Release() { fixed (ITextRow* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRow*, uint>)lpVtbl[2])(p); }
    public int GetAlignment(int* value) { return this.GetLong(7, value); }
    public int GetCellCount(int* value) { return this.GetLong(9, value); }
    public int GetCellCountCache(int* value) { return this.GetLong(11, value); }
    public int GetCellIndex(int* value) { return this.GetLong(13, value); }
    public int GetCellMargin(int* value) { return this.GetLong(15, value); }
    public int GetHeight(int* value) { return this.GetLong(17, value); }
    public int GetIndent(int* value) { return this.GetLong(19, value); }
    public int GetKeepTogether(int* value) { return this.GetLong(21, value); }
    public int GetKeepWithNext(int* value) { return this.GetLong(23, value); }
    public int GetNestLevel(int* value) { return this.GetLong(25, value); }
    public int GetRTL(int* value) { return this.GetLong(26, value); }
    public int GetCellAlignment(int* value) { return this.GetLong(28, value); }
    public int GetCellColorBack(int* value) { return this.GetLong(30, value); }
    public int GetCellColorFore(int* value) { return this.GetLong(32, value); }
    public int GetCellMergeFlags(int* value) { return this.GetLong(34, value); }
    public int GetCellShading(int* value) { return this.GetLong(36, value); }
    public int GetCellVerticalText(int* value) { return this.GetLong(38, value); }
    public int GetCellWidth(int* value) { return this.GetLong(40, value); }
    /// <summary>
    /// The native method writes left, top, right, bottom in that order; TextRow.GetCellBorderColors
    /// reorders them into its top-first out parameters.
    /// </summary>
    public int GetCellBorderColors(int* left, int* top, int* right, int* bottom) { return this.GetFour(42, left, top, right, bottom); }
    public int GetCellBorderWidths(int* left, int* top, int* right, int* bottom) { return this.GetFour(43, left, top, right, bottom); }
    public int IsEqual(ITextRow* row, int* result) { fixed (ITextRow* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRow*, ITextRow*, int*, int>)lpVtbl[50])(p, row, result); }

    private int GetLong(int slot, int* value) { fixed (ITextRow* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRow*, int*, int>)lpVtbl[slot])(p, value); }
    /// <summary>
    /// Like GetLong but for methods that write four ints; used for border colors (slot 42) and
    /// widths (slot 43).
    /// </summary>
    private int GetFour(int slot, int* left, int* top, int* right, int* bottom) { fixed (ITextRow* p = &this) return ((delegate* unmanaged[Stdcall]<ITextRow*, int*, int*, int*, int*, int>)lpVtbl[slot])(p, left, top, right, bottom); }
  }

  internal unsafe struct ITextStory
  {
    public void** lpVtbl;

    public uint Release() { fixed (ITextStory* p = &this) return ((delegate* unmanaged[Stdcall]<ITextStory*, uint>)lpVtbl[2])(p); }
    /// <summary>
    /// flags chooses how the story text is read; the returned BSTR belongs to the caller and must
    /// be freed, as Tom.TakeString does.
    /// </summary>
    public int GetText(int flags, IntPtr* bstr) { fixed (ITextStory* p = &this) return ((delegate* unmanaged[Stdcall]<ITextStory*, int, IntPtr*, int>)lpVtbl[11])(p, flags, bstr); }
    /// <summary>
    /// The BSTR is only read by the callee; the caller still frees it after the call.
    /// </summary>
    public int SetText(int flags, IntPtr bstr) { fixed (ITextStory* p = &this) return ((delegate* unmanaged[Stdcall]<ITextStory*, int, IntPtr, int>)lpVtbl[14])(p, flags, bstr); }
  }

  /// <summary>
  /// Helpers shared by the wrapper classes for what native calls hand back: an HRESULT from each
  /// call and, from text getters, a BSTR.
  /// </summary>
  internal static class Tom
  {
    /// <summary>Throws the exception that a failed HRESULT stands for.</summary>
    internal static void Check(int hr)
    {
      // Only negative HRESULTs fail: S_OK (0) and S_FALSE (1) pass, while any code with the high
      // bit set is negative as an int and throws.
      if (hr < 0)
        Marshal.ThrowExceptionForHR(hr);
    }

    /// <summary>Reads a BSTR the callee allocated and frees it; a null BSTR is the empty string.</summary>
    internal static string TakeString(IntPtr bstr)
    {
      // A null BSTR is handled before any marshalling, so nothing is read or freed for it.
      if (bstr == IntPtr.Zero)
        return string.Empty;
      // The text is turned into a managed string before FreeBSTR, since the BSTR memory is gone
      // after that call.
      string result = Marshal.PtrToStringBSTR(bstr);
      Marshal.FreeBSTR(bstr);
      return result;
    }
  }
}
