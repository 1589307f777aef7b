/*
 * Describes an inline object as a mutable value type whose setters store values without any
 * checks. Align is kept as a bare Enum, and AlignType reports which enum type suits the current
 * kind, but nothing ties the two together, so callers choose a value of the reported type
 * themselves. Because this is a struct, each assignment copies every field.
 */
using System;

namespace TextObjectModel
{
  public struct InlineObjectProperties
  {
    private InlineObjectType _type;
    /// <summary>
    /// Null in a default instance, and setting Type leaves it unchanged.
    /// </summary>
    private Enum _align;
    private char _char;
    private char _char1;
    private char _char2;
    private int _count;
    private MathTeXStyle _texStyle;
    private int _col;
    private int _level;

    public InlineObjectType Type
    {
      get { return _type; }
      set { _type = value; }
    }
    public Enum Align
    {
      get { return _align; }
      set { _align = value; }
    }

    /// <summary>Gets the enumeration type that describes the alignment of the current inline object type.</summary>
    /// <value>The alignment enumeration type, or null if the inline object type has no alignment.</value>
    public Type AlignType
    {
      // Computed from _type on each read. For example, a Matrix type yields typeof(MatrixAlign),
      // while any kind without a case yields null.
      get
      {
        switch (_type)
        {
        case InlineObjectType.Ruby: return typeof(RubyAlign);
        case InlineObjectType.Box: return typeof(BoxAlign);
        case InlineObjectType.BoxedFormula: return typeof(BoxedFormulaAlign);
        case InlineObjectType.Brackets: return typeof(BracketsAlign);
        case InlineObjectType.EquationArray: return typeof(EquationArrayAlign);
        case InlineObjectType.Matrix: return typeof(MatrixAlign);
        case InlineObjectType.Nary: return typeof(NaryAlign);
        case InlineObjectType.Phantom: return typeof(PhantomAlign);
        case InlineObjectType.Radical: return typeof(RadicalAlign);
        case InlineObjectType.StretchStack: return typeof(StretchStackAlign);
        case InlineObjectType.SubSup: return typeof(SubSupAlign);
        default: return null;
        }
      }
    }
    public char Char
    {
      get { return _char; }
      set { _char = value; }
    }
    public char Char1
    {
      get { return _char1; }
      set { _char1 = value; }
    }
    public char Char2
    {
      get { return _char2; }
      set { _char2 = value; }
    }
    public int ArgCount
    {
      get { return _count; }
      set { _count = value; }
    }
    public MathTeXStyle TeXStyle
    {
      get { return _texStyle; }
      set { _texStyle = value; }
    }
    public int ColCount
    {
      get { return _col; }
      set { _col = value; }
    }
    public int Level
    {
      get { return _level; }
      // Only code in this assembly can set the level; other callers can only read it.
      internal set { _level = value; }
    }
  }
}
