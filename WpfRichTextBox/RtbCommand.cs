namespace WpfRichTextBox
{
    /// <summary>
    /// Commands that can be run on the rich text box
    /// </summary>
    public enum RtbCommand
    {
        /// <summary>
        /// Values are explicit so hosts passing them as integers keep their meaning.
        /// </summary>
        undo = 0,
        redo = 1,
        copy = 2,
        cut = 3,
        paste = 4,
        selectAll = 5,
        caretToEnd = 6,
        caretToStart = 7
    }
}
