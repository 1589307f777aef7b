/*
 * Immutable holder for a font name, a pitch-and-family value and a size, built only by code in
 * this assembly; the parameterless constructor gives an empty name and zero for both numbers.
 */
namespace TextObjectModel
{
  public class PreferredFontInfo
  {
    private string _fontName;
    private int _pitchAndFamily;
    private int _fontSize;

    public string FontName { get { return _fontName; } }
    public int PitchAndFamily { get { return _pitchAndFamily; } }
    public int FontSize { get { return _fontSize; } }

    internal PreferredFontInfo(string fontName, int pitchAndFamily, int fontSize)
    {
      _fontName = fontName;
      _pitchAndFamily = pitchAndFamily;
      _fontSize = fontSize;
    }

    internal PreferredFontInfo()
    {
      _fontName = string.Empty;
      _pitchAndFamily = 0;
      _fontSize = 0;
    }
  }
}
