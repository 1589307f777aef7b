using System;
using System.Runtime.InteropServices;
using SWF = System.Windows.Forms;

namespace TextObjectModel
{
  /// <summary>
  /// The text document of a RichEdit control. Holds one native document reference, released when
  /// the control is disposed, by Dispose or by the finalizer.
  /// </summary>
  public class TextDocument : IDisposable
  {
    private const int WM_USER = 0x400;
    private const int EM_GETOLEINTERFACE = WM_USER + 60;
    private const int EM_SETTYPOGRAPHYOPTIONS = WM_USER + 202;
    private const int TO_ADVANCEDTYPOGRAPHY = 1;
    private const int tomStory = 6;

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, out IntPtr lParam);

    private unsafe ITextDocument* _document;
    private unsafe ITextDocument2* _document2;

    /// <summary>Gets the text document of a rich text box.</summary>
    /// <param name="richTextBox">The control; its handle is created if it has none yet.</param>
    /// <param name="advancedTypography">Whether the control turns advanced typography on.</param>
    public static unsafe TextDocument FromRichTextBox(SWF.RichTextBox richTextBox, bool advancedTypography)
    {
      IntPtr handle = richTextBox.Handle;
      SendMessage(handle, EM_SETTYPOGRAPHYOPTIONS, (IntPtr)(advancedTypography ? TO_ADVANCEDTYPOGRAPHY : 0), (IntPtr)TO_ADVANCEDTYPOGRAPHY);

      IntPtr richEditOle;
      SendMessage(handle, EM_GETOLEINTERFACE, IntPtr.Zero, out richEditOle);
      if (richEditOle == IntPtr.Zero)
        throw new NotSupportedException("The control offers no text object model");

      TextDocument document;
      try
      {
        // The version 2 interface is asked for first; older controls give only version 1.
        IntPtr pointer;
        Guid iid = ITextDocument2.IID;
        if (Marshal.QueryInterface(richEditOle, ref iid, out pointer) == 0)
          document = new TextDocument((ITextDocument2*)pointer);
        else
        {
          iid = ITextDocument.IID;
          Marshal.ThrowExceptionForHR(Marshal.QueryInterface(richEditOle, ref iid, out pointer));
          document = new TextDocument((ITextDocument*)pointer);
        }
      }
      finally
      {
        Marshal.Release(richEditOle);
      }
      richTextBox.Disposed += delegate { document.Dispose(); };
      return document;
    }

    /// <summary>Gets a new range over the whole story.</summary>
    public unsafe TextRange EntireRange
    {
      get
      {
        ITextRange* range;
        Tom.Check(_document->Range(0, 0, &range));
        TextRange result = new TextRange(range);
        int delta;
        Tom.Check(range->MoveEnd(tomStory, 1, &delta));
        return result;
      }
    }

    /// <summary>Gets the active selection.</summary>
    public unsafe TextSelection Selection
    {
      get
      {
        ITextSelection* selection;
        Tom.Check(_document->GetSelection(&selection));
        return new TextSelection(selection);
      }
    }

    /// <summary>Gets the default character format of the document (version 2 only).</summary>
    public unsafe TextFont DocumentFont
    {
      get
      {
        ITextFont2* font;
        Tom.Check(this.Document2->GetDocumentFont(&font));
        return new TextFont(font);
      }
    }

    public unsafe int GetProperty(int type)
    {
      int value;
      Tom.Check(this.Document2->GetProperty(type, &value));
      return value;
    }

    public unsafe void SetProperty(int type, int value)
    {
      Tom.Check(this.Document2->SetProperty(type, value));
    }

    public unsafe int GetMathProperties()
    {
      int options;
      Tom.Check(this.Document2->GetMathProperties(&options));
      return options;
    }

    /// <summary>Sets the bits of <paramref name="mask"/> in the math properties to those of <paramref name="value"/>.</summary>
    public unsafe void SetMathProperty(int mask, int value)
    {
      Tom.Check(this.Document2->SetMathProperties(value, mask));
    }

    internal unsafe TextDocument(ITextDocument2* document)
    {
      _document2 = document; _document = (ITextDocument*)document;
    }

    internal unsafe TextDocument(ITextDocument* document)
    {
      _document = document; _document2 = null;
    }

    private unsafe ITextDocument2* Document2
    {
      get
      {
        if (_document2 == null)
          throw new NotSupportedException("The control supports only version 1 of the text object model");
        return _document2;
      }
    }

    // Reference counted
    ~TextDocument() { this.InternalDispose(); }

    internal unsafe void InternalDispose()
    {
      ITextDocument* document = _document;
      _document = null; _document2 = null;
      if (document != null)
        document->Release();
    }

    /// <summary>
    /// Releases all resources used by this class.
    /// </summary>
    public void Dispose()
    {
      this.InternalDispose();
      GC.SuppressFinalize(this);
    }
  }
}
