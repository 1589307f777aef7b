namespace WpfEditor
{
    /// <summary>
    /// Inline formats, as the Tag of the inline formatting toolbar buttons.
    /// </summary>
    public enum FormatTags
    {
        BOLD = 1,
        ITALIC = 2,
        UNDERLINE = 3,
        SMALLCAPS = 4,
        SUBSCRIPT = 5,
        SUPERSCRIPT = 6
    }

    /// <summary>
    /// Paragraph styles, in the order of the paragraph format combo box.
    /// </summary>
    public enum ERTFHeading
    {
        Heading1 = 0,
        Heading2 = 1,
        Heading3 = 2,
        Body = 3
    }
}
