/*
 * Wraps a native text-font interface pointer. An instance built from the version-2 interface keeps
 * the same pointer in both fields, while one built from the older interface leaves the version-2
 * field null. The underline value packs a style into its low four bits and a color into the next
 * four; helpers split and join it, and the sentinel -9999999 reads as style and color zero.
 * Dispose and the finalizer both release the native reference through InternalDispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using SWF = System.Windows.Forms;

namespace TextObjectModel
{
  public partial class TextFont : IEquatable<TextFont>, ICloneable, IDisposable
  {
    private unsafe ITextFont* _font;
    private unsafe ITextFont2* _font2;

    /// <summary>Gets the underline color of the text range.</summary>
    public TextUnderlineColor UnderlineColor
    {
      get
      {
        int underline = this.GetUnderline();
        // Example: an underline value of 0x23 gives color (0x23 >> 4) & 0xF = 2. The sentinel
        // -9999999 gives 0 instead of bits taken from a negative number.
        int color; if (underline != -9999999) { color = (underline >> 4) & 0xF; } else { color = 0; }
        return (TextUnderlineColor)color;
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object other)
    {
      TextFont otherFont = other as TextFont;
      if (otherFont != null)
        return this.Equals(otherFont);
      else
        return base.Equals(other);
    }

    internal unsafe TextFont(ITextFont2* font) 
    {
      // The version-2 pointer is also stored as the base pointer, so ComObject works for both
      // constructors.
      _font2 = font; _font = (ITextFont*)font;
    }

    internal unsafe TextFont(ITextFont* font)
    {
      _font = font; _font2 = null;
    }

    internal unsafe nint ComObject
    {
      get { return (nint)_font; }
    }

    // Reference counted
    ~TextFont() { this.InternalDispose(); }

    #region ICloneable Members

    object ICloneable.Clone() { return this.Clone(); }

    #endregion

    #region Helper methods

    /// <summary>
    /// Colors come back with red in the lowest byte: Red is 0xFF and Blue is 0xFF0000. Any code
    /// without a case maps to 0.
    /// </summary>
    private int GetRGB(TextUnderlineColor code)
    {
      switch (code)
      {
      case TextUnderlineColor.Red: return 0xFF; // Win32 color orientation
      case TextUnderlineColor.Yellow: return 0x00FFFF;
      case TextUnderlineColor.Green: return 0xFF00;
      case TextUnderlineColor.Magenta: return 0xFF00FF;
      case TextUnderlineColor.Blue: return 0xFF0000;
      case TextUnderlineColor.Cyan: return 0xFFFF00;
      case TextUnderlineColor.White: return 0xFFFFFF;
      case TextUnderlineColor.DarkRed: return 0x80;
      case TextUnderlineColor.DarkYellow: return 0x8080;
      case TextUnderlineColor.DarkGreen: return 0x8000;
      case TextUnderlineColor.DarkMagenta: return 0x800080;
      case TextUnderlineColor.DarkBlue: return 0x800000;
      case TextUnderlineColor.DarkCyan: return 0x808000;
      case TextUnderlineColor.DarkGray: return 0x404040;
      case TextUnderlineColor.LightGray: return 0x808080;
      default: return 0x00000;
      }
    }

    private int JoinStyle(TextUnderlineStyle style, TextUnderlineColor color)
    {
      // Inverse of SplitStyle for values 0 to 15: style 3 with color 2 gives (2 << 4) | 3 = 0x23.
      // Neither input is masked, so a style above 15 spills into the color bits.
      return ((int)color << 4) | (int)style;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private unsafe bool SplitStyle(int value, TextUnderlineStyle* style, TextUnderlineColor* color)
    {
      // Either pointer may be null, so a caller can ask for only one part; the return value tells
      // whether real bits were present.
      if (value != -9999999)
      {
        if (style != null) { *style = (TextUnderlineStyle)(value & 0xF); }
        if (color != null) { *color = (TextUnderlineColor)((value >> 4) & 0xF); }
        return true;
      }
      else
      {
        if (style != null) { *style = 0; }
        if (color != null) { *color = 0; }
        return false;
      }
    }
    #endregion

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
      // Stops the finalizer from calling InternalDispose again after the explicit release.
      GC.SuppressFinalize(this);
    }
  }
}
