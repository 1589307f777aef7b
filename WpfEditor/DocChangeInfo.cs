/*
 * Carries a versioned batch of text updates for a titled document; the constructor starts the
 * update list empty so callers can append to it.
 */
using System.Collections.Generic;

namespace WpfEditor
{
    public class DocChangeInfo
    {
        public string title { get; set; }
        public bool clear { get; set; }
        public List<DocTextUpdate> updates { get; set; }
        public int version { get; set; }

        public DocChangeInfo(int newChangeId, string newTitle)
        {
            version = newChangeId;
            title = newTitle;

            updates = new List<DocTextUpdate>();
        }
    }
}
