// Stand-in for the outside Itenso.Rtf library (its interpreter): turns the group tree into text
// runs with their character format and into paragraph and line breaks.
using System.Collections.Generic;
using Itenso.Rtf.Interpreter;

namespace Itenso.Rtf.Interpreter
{
    /// <summary>
    /// Font settings of the interpreter. This stand-in reads no font table, so there are no
    /// duplicated or unknown fonts for them to act on.
    /// </summary>
    public sealed class RtfInterpreterSettings
    {
        public bool IgnoreDuplicatedFonts { get; set; }
        public bool IgnoreUnknownFonts { get; set; }
    }

    internal sealed class RtfTextFormat : IRtfTextFormat
    {
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsUnderline { get; set; }
        public bool IsSmallCaps { get; set; }
        public bool IsHidden { get; set; }
        public int SuperScript { get; set; }
        public int FontSize { get; set; }
        public int StyleNum { get; set; }

        public RtfTextFormat() { FontSize = 24; }

        /// <summary>\plain: character properties back to their defaults; the paragraph style stays.</summary>
        public void ResetCharacter()
        {
            IsBold = IsItalic = IsUnderline = IsSmallCaps = IsHidden = false;
            SuperScript = 0;
            FontSize = 24;
        }

        public RtfTextFormat Clone() { return (RtfTextFormat)MemberwiseClone(); }

        public bool SameAs(RtfTextFormat other)
        {
            return IsBold == other.IsBold && IsItalic == other.IsItalic && IsUnderline == other.IsUnderline &&
                IsSmallCaps == other.IsSmallCaps && IsHidden == other.IsHidden && SuperScript == other.SuperScript &&
                FontSize == other.FontSize && StyleNum == other.StyleNum;
        }
    }

    internal sealed class RtfVisualText : IRtfVisualText
    {
        public RtfVisualText(string text, IRtfTextFormat format) { Text = text; Format = format; }
        public string Text { get; private set; }
        public IRtfTextFormat Format { get; private set; }
        public void Visit(IRtfVisualVisitor visitor) { visitor.VisitText(this); }
    }

    internal sealed class RtfVisualBreak : IRtfVisualBreak
    {
        public void Visit(IRtfVisualVisitor visitor) { visitor.VisitBreak(this); }
    }

    internal sealed class RtfDocument : IRtfDocument
    {
        public RtfDocument(IList<IRtfVisual> visualContent) { VisualContent = visualContent; }
        public IList<IRtfVisual> VisualContent { get; private set; }
    }

    /// <summary>Walks the groups, each with its own copy of the character format of its parent.</summary>
    internal sealed class RtfDocumentBuilder
    {
        // Destinations whose content is not document text; groups opened with \* are skipped too.
        private static readonly HashSet<string> skipped = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "headerl", "headerr", "headerf",
            "footer", "footerl", "footerr", "footerf"
        };

        private static readonly Dictionary<string, string> specialChars = new Dictionary<string, string>
        {
            { "tab", "\t" }, { "emdash", "\u2014" }, { "endash", "\u2013" }, { "bullet", "\u2022" },
            { "lquote", "\u2018" }, { "rquote", "\u2019" }, { "ldblquote", "\u201C" }, { "rdblquote", "\u201D" }
        };

        private readonly List<IRtfVisual> visuals = new List<IRtfVisual>();
        private readonly System.Text.StringBuilder runText = new System.Text.StringBuilder();
        private RtfTextFormat runFormat;

        public IRtfDocument Build(IRtfGroup root)
        {
            Walk((RtfGroup)root, new RtfTextFormat());
            EndRun();
            return new RtfDocument(visuals);
        }

        private void Walk(RtfGroup group, RtfTextFormat format)
        {
            // Pictures are dropped along with the other skipped destinations, so this stub yields
            // no image visuals, unlike the real interpreter.
            if (group.IsExtensionDestination || skipped.Contains(group.Destination ?? ""))
                return;
            foreach (IRtfElement element in group.Contents)
            {
                if (element.Kind == RtfElementKind.Group)
                    Walk((RtfGroup)element, format.Clone());
                else if (element.Kind == RtfElementKind.Text)
                    AddText(element.ToString(), format);
                else
                    Apply((IRtfTag)element, format);
            }
        }

        private void Apply(IRtfTag tag, RtfTextFormat format)
        {
            bool on = !tag.HasValue || tag.ValueAsNumber != 0;
            string special;
            switch (tag.Name)
            {
                case "plain": format.ResetCharacter(); break;
                case "pard": format.StyleNum = 0; break;
                case "s": format.StyleNum = tag.ValueAsNumber; break;
                case "b": format.IsBold = on; break;
                case "i": format.IsItalic = on; break;
                case "scaps": format.IsSmallCaps = on; break;
                case "v": format.IsHidden = on; break;
                case "fs": format.FontSize = tag.ValueAsNumber; break;
                case "super": format.SuperScript = 1; break;
                case "sub": format.SuperScript = -1; break;
                case "nosupersub": format.SuperScript = 0; break;
                case "up": format.SuperScript = tag.HasValue ? tag.ValueAsNumber : 6; break;
                case "dn": format.SuperScript = -(tag.HasValue ? tag.ValueAsNumber : 6); break;
                case "ulnone": format.IsUnderline = false; break;
                case "ulc": break; // underline color
                case "par":
                case "line":
                case "page":
                case "sect":
                    EndRun();
                    // All four tags give the same break here; the real library's breaks carry a
                    // kind that tells line, page, paragraph and section breaks apart.
                    visuals.Add(new RtfVisualBreak());
                    break;
                default:
                    // Tabs, dashes, bullets and typographic quotes join the current text run as
                    // plain characters here, whereas the real library gives them visuals of their
                    // own as special characters.
                    if (tag.Name.StartsWith("ul"))
                        format.IsUnderline = on; // \ul, \uld, \uldb, \ulwave ...
                    else if (specialChars.TryGetValue(tag.Name, out special))
                        AddText(special, format);
                    break;
            }
        }

        /// <summary>Text of the same format as the run before it joins that run.</summary>
        private void AddText(string text, RtfTextFormat format)
        {
            if (runFormat != null && !runFormat.SameAs(format))
                EndRun();
            if (runFormat == null)
                runFormat = format.Clone();
            runText.Append(text);
        }

        private void EndRun()
        {
            if (runFormat != null)
                visuals.Add(new RtfVisualText(runText.ToString(), runFormat));
            runFormat = null;
            runText.Length = 0;
        }
    }
}

namespace Itenso.Rtf.Support
{
    public static class RtfInterpreterTool
    {
        /// <summary>Interprets a parsed document; this stand-in sends nothing to listeners.</summary>
        public static IRtfDocument BuildDoc(IRtfGroup rtfDocument, RtfInterpreterSettings settings, params IRtfInterpreterListener[] listeners)
        {
            return new RtfDocumentBuilder().Build(rtfDocument);
        }
    }

    /// <summary>Base of visitors; a derived class overrides the kinds of visual it handles.</summary>
    public abstract class RtfVisualVisitorBase : IRtfVisualVisitor
    {
        public void VisitText(IRtfVisualText visualText) { DoVisitText(visualText); }
        public void VisitBreak(IRtfVisualBreak visualBreak) { DoVisitBreak(visualBreak); }

        protected virtual void DoVisitText(IRtfVisualText visualText) { }
        protected virtual void DoVisitBreak(IRtfVisualBreak visualBreak) { }
    }
}
