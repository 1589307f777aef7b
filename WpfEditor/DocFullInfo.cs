/*
 * Packages a document's whole text with title, version and inline format ranges, reusing the range
 * type from BelraFen.
 */
using System.Collections.Generic;
using BelraFen;

namespace WpfEditor
{
    public class DocFullInfo
    {
        public string title { get; set; }
        public string text { get; set; }
        public List<DocFormatInfo> inline_formats { get; set; }
        public int version { get; set; }

        /// <summary>
        /// Text is not set here and stays null until assigned; formats start empty.
        /// </summary>
        public DocFullInfo(int newChangeId, string newTitle)
        {
            version = newChangeId;
            title = newTitle;

            inline_formats = new List<DocFormatInfo>();
        }
    }    
}
