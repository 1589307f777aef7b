using System;
using System.Runtime.InteropServices;

namespace TextObjectModel
{
  public partial class TextStory
  {
    /// <summary>Gets the text of the story.</summary>
    public unsafe string GetText(PlainTextFlags flags)
    {
      IntPtr bstr;
      Tom.Check(_story->GetText((int)flags, &bstr));
      return Tom.TakeString(bstr);
    }

    /// <summary>Replaces the text of the story.</summary>
    public unsafe void SetText(string text, RichTextFlags flags)
    {
      IntPtr bstr = Marshal.StringToBSTR(text);
      try { Tom.Check(_story->SetText((int)flags, bstr)); }
      finally { Marshal.FreeBSTR(bstr); }
    }

    /// <summary>Releases the native reference once; later calls do nothing.</summary>
    internal unsafe void InternalDispose()
    {
      ITextStory* story = _story;
      _story = null;
      if (story != null)
        story->Release();
    }
  }
}
