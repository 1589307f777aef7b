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

  public enum TOMVersion { }

  /// <summary>Underline colors, held in bits 4 to 7 of the underline value; 0 is the text color.</summary>
  public enum TextUnderlineColor
  {
    Red = 1, Yellow, Green, Magenta, Blue, Cyan, White,
    DarkRed, DarkYellow, DarkGreen, DarkMagenta, DarkBlue, DarkCyan, DarkGray, LightGray
  }

  /// <summary>Underline styles, held in the low 4 bits of the underline value.</summary>
  public enum TextUnderlineStyle { }

  public enum TextAlignment { }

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

  public enum MathDispAlign { }

  public enum MathDocEmptyArg { }

  public enum MathDocDiff { }

  public enum MathBrkBin { }

  public enum MathBrkBinSub { }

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
