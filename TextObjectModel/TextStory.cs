using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using SWF = System.Windows.Forms;

namespace TextObjectModel
{
  public partial class TextStory : IDisposable
  {
    /// <summary>
    /// Holds one native story reference, released by Dispose or the finalizer.
    /// </summary>
    private unsafe ITextStory* _story;
    #region Properties
    /// <summary>Gets or sets the text of the text document.</summary>
    /// <value>The text of the document.</value>
    public string Text
    {
      get { return this.GetText(TextObjectModel.PlainTextFlags.Default); }
      // Setting goes through the rich text path while reading returns plain text, so a round trip
      // may not give back the same string.
      set { this.SetText(value, TextObjectModel.RichTextFlags.Default); }
    }
    #endregion

    #region ToString override
    public override string ToString()
    {
      // Same as reading Text; each call fetches the text from the native story.
      return this.GetText(TextObjectModel.PlainTextFlags.Default);
    }
    #endregion

    internal unsafe TextStory(ITextStory* story)
    {
      _story = story;
    }

    internal unsafe nint ComObject
    {
      get { return (nint)_story; }
    }

    // Reference counted
    ~TextStory() { this.InternalDispose(); }

    /// <summary>Releases the object's unmanaged resources and optionally releases the managed resources.</summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Shared by Dispose and the finalizer, so releasing twice must do no harm.
      this.InternalDispose(); // Must call to release reference
    }

    /// <summary>
    /// Releases all resources used by this class.
    /// </summary>
    public void Dispose()
    {
      // Suppressing finalization after release keeps the finalizer from releasing the reference a
      // second time.
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
