using System;

namespace TextObjectModel
{
  // Values are those of the TOM constants in the Windows SDK's tom.h. Enums the library only
  // passes through as raw integers list no members.

  public enum tomConstants
  {
    tomFalse = 0,
    tomTrue = -1
  }

  public enum TOMVersion
  {
    TOM1 = 1,
    TOM2 = 2
  }

  /// <summary>Underline colors, held in bits 4 to 7 of the underline value; 0 is the text color.</summary>
  public enum TextUnderlineColor
  {
    Red = 1, Yellow, Green, Magenta, Blue, Cyan, White,
    DarkRed, DarkYellow, DarkGreen, DarkMagenta, DarkBlue, DarkCyan, DarkGray, LightGray
  }

  /// <summary>Underline styles, held in the low 4 bits of the underline value.</summary>
  public enum TextUnderlineStyle
  {
    None = 0, Single = 1, Words = 2, Double = 3, Dotted = 4, Dash = 5, DashDot = 6, DashDotDot = 7,
    Wave = 8, Thick = 9, Hair = 10
  }

  public enum TextAlignment
  {
    Left = 0, Center = 1, Right = 2, Justify = 3
  }

  public enum ListType
  {
    Undefined = -9999999
  }

  public enum ListNumberingFormat
  {
    Undefined = -9999999
  }

  public enum FontAlignment { }

  [Flags]
  public enum ParagraphEffects { }

  [Flags]
  public enum CellMergeFlags { }

  [Flags]
  public enum MathBuildFlags { }

  public enum TextEllipsisMode { }

  public enum TextEllipsisState { }

  public enum PlainTextFlags
  {
    Default = 0
  }

  public enum RichTextFlags
  {
    Default = 0
  }

  public enum MathDispAlign
  {
    CenterGroup = 0, Center = 1, Left = 2, Right = 3
  }

  public enum MathDocEmptyArg
  {
    Auto = 0, Always = 0x20, Never = 0x40
  }

  public enum MathDocDiff
  {
    Default = 0, Upright = 0x100, Italic = 0x200, OpenItalic = 0x300
  }

  public enum MathBrkBin
  {
    Before = 0, After = 0x10000, Duplicate = 0x20000
  }

  public enum MathBrkBinSub
  {
    MinusMinus = 0, PlusMinus = 0x40000, MinusPlus = 0x80000
  }

  public enum InlineObjectType
  {
    Ruby = 1, Box = 11, BoxedFormula = 12, Brackets = 13, EquationArray = 15, Matrix = 20, Nary = 21,
    Phantom = 24, Radical = 25, StretchStack = 28, SubSup = 30
  }

  public enum MathTeXStyle { }
  public enum RubyAlign { }
  public enum BoxAlign { }
  public enum BoxedFormulaAlign { }
  public enum BracketsAlign { }
  public enum EquationArrayAlign { }
  public enum MatrixAlign { }
  public enum NaryAlign { }
  public enum PhantomAlign { }
  public enum RadicalAlign { }
  public enum StretchStackAlign { }
  public enum SubSupAlign { }
}
