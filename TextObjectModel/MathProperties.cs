/*
 * Presents the parent document's packed math settings word as separate properties. Each getter
 * fetches the whole word with GetMathProperties and extracts its field. Each setter passes
 * SetMathProperty a mask naming the field's bits together with the new bits. Boolean fields occupy
 * one bit each, while enum fields span several bits and are read and written in place without
 * shifting.
 */
namespace TextObjectModel
{
  public class MathProperties
  {
    private TextDocument _parent;

    public MathDispAlign DispAlign
    {
      get { return (MathDispAlign)(_parent.GetMathProperties() & 0x00000003); }
      set { _parent.SetMathProperty(0x00000003, (int)value); }
    }
    public bool DispIntUnderOver
    {
      // Example: for a settings word of 0x14, shifting by 2 gives 0x5 and masking with 1 gives 1,
      // so this reads true; DispNaryGrow reads true on the same word.
      get { return ((_parent.GetMathProperties() >> 2) & 0x00000001) != 0; }
      set
      {
        // The bit is written at its own position (0x4) rather than as 1, because it is passed
        // alongside the unshifted mask.
        int bit = 0;
        if (value) { bit = 0x00000004; }
        _parent.SetMathProperty(0x00000004, bit);
      }
    }
    public bool DispFracTeX
    {
      get { return ((_parent.GetMathProperties() >> 3) & 0x00000001) != 0; }
      set
      {
        int bit = 0;
        if (value) { bit = 0x00000008; }
        _parent.SetMathProperty(0x00000008, bit);
      }
    }
    public bool DispNaryGrow
    {
      get { return ((_parent.GetMathProperties() >> 4) & 0x00000001) != 0; }
      set
      {
        int bit = 0;
        if (value) { bit = 0x00000010; }
        _parent.SetMathProperty(0x00000010, bit);
      }
    }
    public TextObjectModel.MathDocEmptyArg DocEmptyArg
    {
      // Because nothing is shifted, a value reads back unchanged only if it lies within 0x60; for
      // example, 0x20 round-trips as 0x20.
      get { return (TextObjectModel.MathDocEmptyArg)(_parent.GetMathProperties() & 0x00000060); }
      set { _parent.SetMathProperty(0x00000060, (int)value); }
    }
    public bool DocSbSpOpUnchanged
    {
      get { return ((_parent.GetMathProperties() >> 7) & 0x00000001) != 0; }
      set
      {
        int bit = 0;
        if (value) { bit = 0x00000080; }
        _parent.SetMathProperty(0x00000080, bit);
      }
    }
    public TextObjectModel.MathDocDiff DocDiff
    {
      get { return (TextObjectModel.MathDocDiff)(_parent.GetMathProperties() & 0x00000300); }
      set { _parent.SetMathProperty(0x00000300, (int)value); }
    }
    public bool DispNarySubSup
    {
      get { return ((_parent.GetMathProperties() >> 10) & 0x00000001) != 0; }
      set
      {
        int bit = 0;
        if (value) { bit = 0x00000400; }
        _parent.SetMathProperty(0x00000400, bit);
      }
    }
    public bool DispDef
    {
      get { return ((_parent.GetMathProperties() >> 11) & 0x00000001) != 0; }
      set
      {
        int bit = 0;
        if (value) { bit = 0x00000800; }
        _parent.SetMathProperty(0x00000800, bit);
      }
    }
    public bool EnableRtl
    {
      get { return ((_parent.GetMathProperties() >> 12) & 0x00000001) != 0; }
      set
      {
        int bit = 0;
        if (value) { bit = 0x00001000; }
        _parent.SetMathProperty(0x00001000, bit);
      }
    }
    public TextObjectModel.MathBrkBin BrkBin
    {
      // This mask covers bits 16 and 17, and BrkBinSub uses the next two bits (0xC0000), so the
      // two fields do not overlap.
      get { return (TextObjectModel.MathBrkBin)(_parent.GetMathProperties() & 0x00030000); }
      set { _parent.SetMathProperty(0x00030000, (int)value); }
    }
    public TextObjectModel.MathBrkBinSub BrkBinSub
    {
      get { return (TextObjectModel.MathBrkBinSub)(_parent.GetMathProperties() & 0x000C0000); }
      set { _parent.SetMathProperty(0x000C0000, (int)value); }
    }

    internal MathProperties(MathProperties that)
    {
      _parent = that._parent;
    }
    internal MathProperties(TextDocument parent)
    {
      _parent = parent;
    }
  }
}
