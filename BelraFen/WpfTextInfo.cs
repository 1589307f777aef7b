/*
 * Holds a document's text, its paragraphs and formatted character ranges as plain public fields
 * with no behaviour.
 */
using System.Collections.Generic;

namespace BelraFen
{
    public class WpfTextInfo
    {
        public string text;
        public List<string> paragraphs = new List<string>();
        /// <summary>
        /// Left null until assigned, unlike the other lists.
        /// </summary>
        public List<int> parStarts;
        public List<DocFormatInfo> docFormats = new List<DocFormatInfo>();
        public bool updateFormat;

    }
    public class DocFormatInfo
    {
        public int start { get; set; }
        public int end { get; set; }
        public List<string> formats { get; set; }

    }
}
