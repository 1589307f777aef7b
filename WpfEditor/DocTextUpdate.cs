using System.Collections.Generic;

namespace WpfEditor
{
    /// <summary>
    /// One step of a DocChangeInfo: type is "insert", "remove" or "format"; start and end are
    /// character offsets in the document; text is the inserted text and inline_formats the format
    /// names of a "format" step.
    /// </summary>
    public class DocTextUpdate
    {
        public int start { get; set; }
        public int end { get; set; }
        public string type { get; set; }
        public string text { get; set; }
        public List<string> inline_formats { get; set; }
    }
}
