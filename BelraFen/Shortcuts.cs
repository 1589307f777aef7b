using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Shortcuts
{
    /// <summary>
    /// One abbreviation and the text the autocorrect writes in its place.
    /// </summary>
    public class Shortcut
    {
        public string abbreviation { get; set; }
        public string text { get; set; }

        public Shortcut()
        {
        }

        public Shortcut(string abbreviation, string text)
        {
            this.abbreviation = abbreviation;
            this.text = text;
        }
    }

    /// <summary>
    /// Category node of the abbreviations tree; the node's Text is the category name.
    /// </summary>
    public class ShortcutsCategoryNode : TreeNode
    {
        public List<Shortcut> shortcuts;

        public ShortcutsCategoryNode(BelraFen.ShortcutsCategory category)
            : base(category.name)
        {
            this.shortcuts = category.shortcuts ?? new List<Shortcut>();
        }
    }
}

namespace BelraFen
{
    /// <summary>
    /// Named group of abbreviations as stored in ShortCuts.xml.
    /// </summary>
    public class ShortcutsCategory
    {
        [XmlAttribute]
        public string name;
        public List<Shortcuts.Shortcut> shortcuts = new List<Shortcuts.Shortcut>();

        public ShortcutsCategory()
        {
        }

        public ShortcutsCategory(string name)
        {
            this.name = name;
        }
    }
}
