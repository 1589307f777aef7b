namespace WpfEditor
{
    /// <summary>
    /// Format at the caret (or over the selection), as the formatting toolbars show it.
    /// headerNum is an ERTFHeading value.
    /// </summary>
    public class ParStyles
    {
        public int headerNum = (int)ERTFHeading.Body;
        public bool IsTextBold;
        public bool IsTextItalic;
        public bool IsTextUnderline;
        public bool IsSuperscript;
        public bool IsSubscript;
        public bool IsSmallCaps;
    }
}
