/*
 * Extends TextRange with a selection pointer that refers to the same native object the base range
 * wraps. Each constructor passes the pointer to the base and then keeps it locally. Disposal and
 * finalization only clear the local pointers and leave releasing the reference to TextRange.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace TextObjectModel
{
  public class TextSelection : TextRange
  {
    private unsafe ITextSelection* _selection;
    private unsafe ITextSelection2* _selection2;

    internal unsafe TextSelection(ITextSelection2* selection) : base((ITextRange2*)selection)
    {
      // If the assignment does not complete, the finally block disposes the base so its reference
      // is released at once rather than left to the finalizer.
      bool assigned = false;
      try
      {
        _selection = (ITextSelection*)selection;
        assigned = true;
      }
      finally
      {
        if (!assigned)
          base.Dispose(true);
      }
    }

    internal unsafe TextSelection(ITextSelection* selection) : base((ITextRange*)selection)
    {
      bool assigned = false;
      try
      {
        _selection = selection;
        assigned = true;
      }
      finally
      {
        if (!assigned)
          base.Dispose(true);
      }
    }

    unsafe ~TextSelection() { _selection = null; _selection2 = null; }

    /// <summary>Releases the object's unmanaged resources and optionally releases the managed resources.</summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
    [HandleProcessCorruptedStateExceptions]
    protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Both branches forward the same flag to the base. The finally block makes sure the base
      // releases its reference even if clearing the fields fails.
      if (disposing)
      {
        try
        {
          _selection = null; _selection2 = null;
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          _selection = null; _selection2 = null;
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
  }
}
