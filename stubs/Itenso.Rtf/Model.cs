// Stand-in for the outside Itenso.Rtf library (its element and visual model): the RTF structure
// the parser builds and the text runs and breaks the interpreter makes of it.
using System.Collections.Generic;
using System.IO;

namespace Itenso.Rtf
{
    public enum RtfElementKind { Tag, Group, Text }

    public interface IRtfElement
    {
        RtfElementKind Kind { get; }
    }

    /// <summary>A control word such as \b0 or \fs24, or a control symbol such as \*.</summary>
    public interface IRtfTag : IRtfElement
    {
        string Name { get; }
        bool HasValue { get; }
        int ValueAsNumber { get; }
    }

    /// <summary>Decoded text; ToString gives the text.</summary>
    public interface IRtfText : IRtfElement
    {
        string Text { get; }
    }

    public interface IRtfGroup : IRtfElement
    {
        IList<IRtfElement> Contents { get; }

        /// <summary>
        /// The first direct child group whose destination is <paramref name="destination"/>: its
        /// first control word, or the one after \*; null if there is none.
        /// </summary>
        IRtfGroup SelectChildGroupWithDestination(string destination);
    }

    public interface IRtfSource
    {
        TextReader Reader { get; }
    }

    public interface IRtfParserListener
    {
        void GroupBegin();
        void TagFound(IRtfTag tag);
        void TextFound(IRtfText text);
        void GroupEnd();
    }

    public interface IRtfInterpreterListener { }

    /// <summary>Character format of a text run; sizes in half-points.</summary>
    public interface IRtfTextFormat
    {
        bool IsBold { get; }
        bool IsItalic { get; }
        bool IsUnderline { get; }
        bool IsSmallCaps { get; }
        bool IsHidden { get; }
        /// <summary>Above 0 for superscript, below 0 for subscript, 0 for neither.</summary>
        int SuperScript { get; }
        int FontSize { get; }
        /// <summary>The paragraph style number, \sN; 0 after \pard.</summary>
        int StyleNum { get; }
    }

    public interface IRtfVisual
    {
        void Visit(IRtfVisualVisitor visitor);
    }

    public interface IRtfVisualText : IRtfVisual
    {
        string Text { get; }
        IRtfTextFormat Format { get; }
    }

    public interface IRtfVisualBreak : IRtfVisual { }

    public interface IRtfVisualVisitor
    {
        void VisitText(IRtfVisualText visualText);
        void VisitBreak(IRtfVisualBreak visualBreak);
    }

    public interface IRtfDocument
    {
        IList<IRtfVisual> VisualContent { get; }
    }

    internal sealed class RtfTag : IRtfTag
    {
        public RtfTag(string name, bool hasValue, int value) { Name = name; HasValue = hasValue; ValueAsNumber = value; }
        public RtfElementKind Kind { get { return RtfElementKind.Tag; } }
        public string Name { get; private set; }
        public bool HasValue { get; private set; }
        public int ValueAsNumber { get; private set; }
        public override string ToString() { return "\\" + Name + (HasValue ? ValueAsNumber.ToString() : ""); }
    }

    internal sealed class RtfText : IRtfText
    {
        public RtfText(string text) { Text = text; }
        public RtfElementKind Kind { get { return RtfElementKind.Text; } }
        public string Text { get; private set; }
        public override string ToString() { return Text; }
    }

    internal sealed class RtfGroup : IRtfGroup
    {
        private readonly List<IRtfElement> contents = new List<IRtfElement>();

        public RtfElementKind Kind { get { return RtfElementKind.Group; } }
        public IList<IRtfElement> Contents { get { return contents; } }

        /// <summary>True for groups opened with \*, which a reader may skip when it does not know them.</summary>
        public bool IsExtensionDestination
        {
            get { return contents.Count > 0 && contents[0] is IRtfTag && ((IRtfTag)contents[0]).Name == "*"; }
        }

        public string Destination
        {
            get
            {
                int first = IsExtensionDestination ? 1 : 0;
                IRtfTag tag = contents.Count > first ? contents[first] as IRtfTag : null;
                return tag == null ? null : tag.Name;
            }
        }

        public IRtfGroup SelectChildGroupWithDestination(string destination)
        {
            foreach (IRtfElement element in contents)
            {
                RtfGroup group = element as RtfGroup;
                if (group != null && group.Destination == destination)
                    return group;
            }
            return null;
        }
    }
}
