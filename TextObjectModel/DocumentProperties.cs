/*
 * Exposes per-document settings of a TextDocument as typed properties, each forwarding to the
 * parent's GetProperty or SetProperty with a fixed integer identifier. Nothing is cached: every
 * get and set goes straight to the parent, so instances made by the copy constructor read and
 * write the same document. Boolean settings are stored as tomTrue or its bitwise complement, and
 * enum settings are cast to and from int.
 */
using System.Windows.Forms;

namespace TextObjectModel
{
  public class DocumentProperties
  {
    /// <summary>
    /// Every property dereferences this, so with a null parent each accessor throws a
    /// NullReferenceException.
    /// </summary>
    private TextDocument _parent;

    public bool CanCopy
    {
      // Reads true only when the stored value equals tomTrue exactly; any other value, including
      // one not written by this setter, reads as false.
      get { return (_parent.GetProperty(137) == (int)tomConstants.tomTrue); }
      set
      {
        // False is written as the bitwise complement of tomTrue rather than as zero.
        int flag = (int)tomConstants.tomTrue; if (!value) { flag = ~flag; }
        _parent.SetProperty(137, flag);
      }
    }
    public bool CanRedo
    {
      get { return (_parent.GetProperty(138) == (int)tomConstants.tomTrue); }
      set
      {
        int flag = (int)tomConstants.tomTrue; if (!value) { flag = ~flag; }
        _parent.SetProperty(138, flag);
      }
    }
    public bool CanUndo
    {
      get { return (_parent.GetProperty(139) == (int)tomConstants.tomTrue); }
      set
      {
        int flag = (int)tomConstants.tomTrue; if (!value) { flag = ~flag; }
        _parent.SetProperty(139, flag);
      }
    }

    public TextObjectModel.MathBuildFlags DocMathBuild
    {
      get { return (TextObjectModel.MathBuildFlags)_parent.GetProperty(128); }
      set { _parent.SetProperty(128, (int)value); }
    }
    public int MathInterSpace
    {
      get { return _parent.GetProperty(135); }
      set { _parent.SetProperty(135, value); }
    }
    public int MathIntraSpace
    {
      get { return _parent.GetProperty(136); }
      set { _parent.SetProperty(136, value); }
    }
    public int MathLMargin // Left margin for display math fragments
    {
      get { return _parent.GetProperty(129); }
      set { _parent.SetProperty(129, value); }
    }
    public int MathPostSpace
    {
      get { return _parent.GetProperty(134); }
      set { _parent.SetProperty(134, value); }
    }
    public int MathPreSpace
    {
      get { return _parent.GetProperty(133); }
      set { _parent.SetProperty(133, value); }
    }
    public int MathRMargin // Right margin for fragments
    {
      get { return _parent.GetProperty(130); }
      set { _parent.SetProperty(130, value); }
    }
    public int MathWrapIndent // Indent for wraps in fragments
    {
      get { return _parent.GetProperty(131); }
      set { _parent.SetProperty(131, value); }
    }
    public int MathWrapRight
    {
      get { return _parent.GetProperty(132); }
      set { _parent.SetProperty(132, value); }
    }
    public int UndoLimit
    {
      get { return _parent.GetProperty(140); }
      set { _parent.SetProperty(140, value); }
    }
    public TextEllipsisMode EllipsisMode
    {
      get { return (TextEllipsisMode)_parent.GetProperty(142); }
      set { _parent.SetProperty(142, (int)value); }
    }
    public TextEllipsisState EllipsisState
    {
      get { return (TextEllipsisState)_parent.GetProperty(143); }
      set { _parent.SetProperty(143, (int)value); }
    }

    /// <summary>
    /// The copy shares the same parent rather than duplicating the document, so changes made
    /// through either instance reach one document.
    /// </summary>
    internal DocumentProperties(DocumentProperties that)
    {
      _parent = that._parent;
    }
    internal DocumentProperties(TextDocument parent)
    {
      _parent = parent;
    }
  }
}
