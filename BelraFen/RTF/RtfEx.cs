/*
 * Moves heading structure between RTF files and a rich text box using Win32 rich edit messages.
 * LoadRtfInfo parses a file with the Itenso RTF library and walks it with RtfStyleConv. The walk
 * yields one style number and font size per paragraph, which stay in static state along with the
 * detected generator type. GetParagraphsInfo ties each styled paragraph to a line of a box holding
 * the same text, and must run before SetHeadings, which selects the character positions it fills.
 * SetHeadings ranks the three largest styles as heading levels and marks them by giving their
 * paragraphs the indents H1_Indent, H2_Indent and H3_Indent. SaveRtf reads those indents back line
 * by line to decide which paragraphs it writes as headings.
 */
using BelraFen.Components;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Itenso.Rtf;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Parser;
using Itenso.Rtf.Support;

namespace RTF
{
    /// <summary>
    /// Every member is static, so only one parsed document's style list is held at a time, and each
    /// LoadRtfInfo call replaces it.
    /// </summary>
    public class RtfEx
    {
        #region Fileds and constants

        /// <summary>
        /// Rich edit message numbers are offsets from WM_USER, as in the Win32 headers; each
        /// message is sent with a CHARFORMAT2 or PARAFORMAT2 whose cbSize is set first.
        /// </summary>
        public const int WM_USER = 0x400;
        public const int EM_SETCHARFORMAT = (WM_USER + 68);
        public const int EM_GETCHARFORMAT = (WM_USER + 58);
        public const int EM_SETPARAFORMAT = (WM_USER + 71);
        public const int EM_GETPARAFORMAT = (WM_USER + 61);
        public const int EM_SETFONTSIZE = WM_USER + 223;

        //
        // wParam flags
        //
        public const int SCF_SELECTION = 0x0001;
        public const int SCF_WORD = 0x0002;
        public const int SCF_DEFAULT = 0x0000; // set the default charformat or paraformat
        public const int SCF_ALL = 0x0004; // not valid with SCF_SELECTION or SCF_WORD

        // mask values
        public const int CFM_BACKCOLOR = 0x04000000;
        public const int CFM_WEIGHT = 0x00400000;
        public const int CFM_UNDERLINETYPE = 0x00800000;

        // effect flags
        public const int CFE_BOLD = 0x0001;
        public const int CFE_ITALIC = 0x0002;
        public const int CFE_UNDERLINE = 0x0004;

        public const int CFE_STRIKEOUT = 0x0008;
        public const int CFE_PROTECTED = 0x0010;
        public const int CFE_LINK = 0x0020;

        public const int CFE_SUBSCRIPT = 0x00010000; // Superscript and subscript are
        public const int CFE_SUPERSCRIPT = 0x00020000; //  mutually exclusive			 

        // Underline types
        public const byte CFU_UNDERLINENONE = 0x00;
        public const byte CFU_UNDERLINE = 0x01;
        public const byte CFU_UNDERLINEDOTTED = 0x04;
        public const byte CFU_UNDERLINEDASH = 0x05;
        public const byte CFU_UNDERLINEDASHDOT = 0x06;
        public const byte CFU_UNDERLINEDASHDOTDOT = 0x07;
        public const byte CFU_UNDERLINEWAVE = 0x08;
        public const byte CFU_UNDERLINETHICK = 0x09;
        /// <summary>
        /// CFM_SMALLCAPS and CFM_BOLD have the same bit values as the matching CFE_ effect bits, so
        /// the code uses one constant in both dwMask and dwEffects.
        /// </summary>
        public const int CFM_SMALLCAPS = 0x00000040;
        public const int CFM_ALLCAPS = 0x00000080;
        public const int CFM_BOLD = 0x00000001;

        // PARAFORMAT mask values
        public const int PFM_ALL = 0x00000000;
        public const int PFM_STARTINDENT = 0x00000001;
        public const int PFM_ALIGNMENT = 0x00000008;
        public const int PFM_SPACEBEFORE = 0x00000040;
        public const int PFM_SPACEAFTER = 0x00000080;
        public const int PFM_LINESPACING = 0x00000100;
        public const int PFM_STYLE = 0x00000400;
        public const int PFM_BORDER = 0x00000800; //	 (*)	
        public const int PFM_SHADING = 0x00001000; //	 (*)	
        public const int PFM_NUMBERINGSTYLE = 0x00002000; //	 (*)	
        public const int PFM_NUMBERINGTAB = 0x00004000; //	 (*)	
        public const int PFM_NUMBERINGSTART = 0x00008000; //	 (*)	
        public const int PFM_RTLPARA = 65536;
        public const int PFM_KEEP = 131072; //	 (*)	
        public const int PFM_KEEPNEXT = 262144; //	 (*)	
        public const int PFM_PAGEBREAKBEFORE = 524288; //	 (*)	
        public const int PFM_NOLINENUMBER = 1048576; //	 (*)	
        public const int PFM_NOWIDOWCONTROL = 2097152; //	 (*)	
        public const int PFM_DONOTHYPHEN = 4194304; //	 (*)	
        public const int PFM_SIDEBYSIDE = 8388608; //	 (*)	

        /// <summary>
        /// unchecked is needed because 0xC0000000 is above int.MaxValue; the cast keeps the bit
        /// pattern and gives a negative int.
        /// </summary>
        public const int PFM_TABLE = (unchecked((int)0xC0000000)); //	 (*)	

        // (*)	Note: PARAFORMAT has no effect mask
        public const int PFM_EFFECTS = (PFM_RTLPARA | PFM_KEEP | PFM_KEEPNEXT | PFM_TABLE | PFM_PAGEBREAKBEFORE | PFM_NOLINENUMBER | PFM_NOWIDOWCONTROL | PFM_DONOTHYPHEN | PFM_SIDEBYSIDE);

        public const int PFM_ALL2 = (unchecked((int)0xC0FFFDC0));

        // PARAFORMAT Alignment Options
        public const int PFA_LEFT = 0x0001;
        public const int PFA_RIGHT = 0x0002;
        public const int PFA_CENTER = 0x0003;
        /// <summary>
        /// Heading indents in twips. SetHeadings writes them as paragraph start indents, and
        /// SaveRtf compares each line's indent against them. They must therefore differ from each
        /// other and from any indent a plain paragraph has, or a plain paragraph is saved as a
        /// heading.
        /// </summary>
        public static int H1_Indent = 30;
        public static int H2_Indent = 20;
        public static int H3_Indent = 10;
        /// <summary>
        /// Space before and after a heading paragraph, applied by SetHeading only when the indent
        /// is positive.
        /// </summary>
        public static int HeaderSpacing = 0;

        #endregion

        /// <summary>
        /// Prologue of every saved file: a font table whose face name SaveRtf swaps for the copy
        /// box's font, a color table, and styles s1 to s3 that Rtf_H1 to Rtf_H3 refer to. Its
        /// opening brace is closed by the "}" SaveRtf appends at the end.
        /// </summary>
        public const string Rtf_Header = "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fnil\\fcharset0 Arial Nova Cond;}{\\f1\\fswiss\\fprq2\\fcharset0 Arial Nova Cond;}{\\f2\\fswiss\\fprq2\\fcharset0 Arial Nova Cond;}}{\\colortbl;\\red0\\green0\\blue0;\\red0\\green0\\blue255;\\red0\\green255\\blue255;\\red0\\green255\\blue0;\\red255\\green0\\blue255;\\red255\\green0\\blue0;\\red255\\green255\\blue0;\\red255\\green255\\blue255;\\red0\\green0\\blue128;\\red0\\green128\\blue128;\\red0\\green128\\blue0;\\red128\\green0\\blue128;\\red128\\green0\\blue0;\\red128\\green128\\blue0;\\red128\\green128\\blue128;\\red192\\green192\\blue192;}{\\stylesheet{\\s0\\snext0\\widctlpar\\hyphpar0\\cf0\\kerning1\\loch\\f3\\hich\\af3\\fs12\\lang1029 Normal;}{\\s1\\ilvl0\\outlinelevel0\\sb240\\sa120\\keepn\\b\\loch\\f0\\fs48 Heading 1;}{\\s2\\ilvl1\\outlinelevel1\\sb200\\sa120\\keepn\\b\\loch\\f0\\fs40 Heading 2;}{\\s3\\ilvl2\\outlinelevel2\\sb140\\sa120\\keepn\\b\\loch\\f0\\fs36 Heading 3;}}{\\*\\generator BelraFen}\\viewkind4\\uc1 ";
        /// <summary>
        /// Heading prefixes: \pard and \plain reset paragraph and character formatting, then style,
        /// spacing and size are set. \fs counts half-points, so \fs48 is 24 points, \fs40 is 20 and
        /// \fs36 is 18.
        /// </summary>
        public const string Rtf_H1 = "\\pard\\plain\\s1\\sa384\\sb240\\f0\\b\\fs48 ";
        public const string Rtf_H2 = "\\pard\\plain\\s2\\sa384\\sb120\\f0\\b\\fs40 ";
        public const string Rtf_H3 = "\\pard\\plain\\s3\\sa240\\sb120\\f0\\b\\fs36 ";
        public const string Rtf_Normal = "\\pard\\plain\\fs24 ";
        public const string Rtf_EndPar = "\\par";

        /// <summary>
        /// Rtf_Header writes this text into the \generator group, and LoadRtfInfo looks for it
        /// there, so files saved here load back as RTFTYPE.belrafen.
        /// </summary>
        public const string GeneratorBelraFen = "BelraFen";
        /// <summary>
        /// Visitor from the latest LoadRtfInfo; besides the paragraph list it holds the text runs
        /// in charStyles.
        /// </summary>
        public static RtfStyleConv stylesConv;

        /// <summary>
        /// Plain SendMessage, for messages whose arguments are integers such as EM_SETFONTSIZE.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Aliases of SendMessage that pass the struct by reference, so the control can read a
        /// format to apply or fill one in for a GET message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendCharFmtMsg(IntPtr hWnd, int Msg, int wParam, ref CHARFORMAT2 cf2);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendParaFmtMsg(IntPtr hWnd, int Msg, int wParam, ref PARAFORMAT2 pf2);

        /// <summary>
        /// One entry per break of the last parsed file, in document order. GetParagraphsInfo fills
        /// in charIndex, and SetHeadings reads it.
        /// </summary>
        private static List<RTFPARINFO> parStyles = new List<RTFPARINFO>();
        private static RTFTYPE type = RTFTYPE.none;

        /// <summary>
        /// Resets the shared state, parses the file and returns the detected generator. Any
        /// exception is swallowed, so a failed load returns whatever type was set before the
        /// failure. If it fails before the styles are read, the style list stays empty and
        /// GetParagraphsInfo then returns null.
        /// </summary>
        public static RTFTYPE LoadRtfInfo(string path)
        {
            // читаем информацию о стилях
            type = RTFTYPE.none;
            parStyles = new List<RTFPARINFO>();

            try
            {
                // FileShare.ReadWrite lets the open succeed while another program has the file
                // open for writing.
                using (var fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var structureBuilder = new RtfParserListenerStructureBuilder();
                    var parser = new RtfParser(structureBuilder) { IgnoreContentAfterRootGroup = true };
                    parser.Parse(new RtfSource(fileStream));

                    IRtfGroup doc = structureBuilder.StructureRoot;

                    var settings = new RtfInterpreterSettings();
                    // Duplicate and unknown font entries are tolerated by the interpreter instead
                    // of being treated as errors.
                    settings.IgnoreDuplicatedFonts = true;
                    settings.IgnoreUnknownFonts = true;
                    stylesConv = new RtfStyleConv(RtfInterpreterTool.BuildDoc(doc, settings, Array.Empty<IRtfInterpreterListener>()));

                    // GetStyles appends to the visitor's lists, so it runs once, on this fresh
                    // instance.
                    parStyles = stylesConv.GetStyles();

                    // If the file has no \generator group, an \xmlnstbl group marks it as a Word
                    // file; otherwise the type stays none.
                    IRtfGroup gen = doc.SelectChildGroupWithDestination("generator");
                    if (gen == null)
                    {
                        IRtfGroup w2016 = doc.SelectChildGroupWithDestination("xmlnstbl");
                        if (w2016 != null)
                        {
                            type = RTFTYPE.msword;
                        }
                    }
                    else
                        for (int i = 0; i < gen.Contents.Count; i++)
                        {
                            // Each text element is tested, so a later match overrides an earlier
                            // one; text that matches none of the three names leaves the type
                            // unchanged.
                            if (gen.Contents[i].Kind == RtfElementKind.Text)
                            {
                                var generatorText = gen.Contents[i].ToString();
                                if (generatorText.IndexOf(GeneratorBelraFen) >= 0)
                                    type = RTFTYPE.belrafen;
                                else if (generatorText.IndexOf("Riched20") >= 0)
                                    type = RTFTYPE.richedit;
                                else if (generatorText.IndexOf("LibreOffice") >= 0)
                                    type = RTFTYPE.libreoffice;
                            }
                        }
                }
            }
            catch (Exception) { }
            return type;
        }

        /// <summary>
        /// Returns one PARAFORMAT2 per style number above zero, read from the first paragraph that
        /// uses that style, or null when no styles were loaded. Paragraph i of the parsed file is
        /// paired with line i of the box, so the box must hold the same document. As side effects
        /// the box's selection moves and each styled entry of parStyles gets its charIndex.
        /// </summary>
        public static Dictionary<int, PARAFORMAT2> GetParagraphsInfo(MyRichTextBox rtb)
        {
            // определяем, какие параграфы являются заголовками и типы заголовков
            Dictionary<int, PARAFORMAT2> parsInfo = new Dictionary<int, PARAFORMAT2>();

            if (parStyles == null || parStyles.Count == 0)
            {
                return null;
            }

            // One flag per style number up to the largest one in the document.
            bool[] checkedStyles = new bool[parStyles.Max(p => p.styleNum) + 1];

            for (int i = 0; i < parStyles.Count(); i++)
            {
                // Style 0, and the -1 of paragraphs with no visible text, are skipped; their
                // charIndex stays -1.
                if (parStyles[i].styleNum > 0)
                {
                    parStyles[i].charIndex = rtb.GetFirstCharIndexFromLine(i);
                    // Only the first paragraph of each style is sampled; later paragraphs of that
                    // style only get their charIndex.
                    if (!checkedStyles[parStyles[i].styleNum])
                    {
                        rtb.SelectionStart = parStyles[i].charIndex;
                        rtb.SelectionLength = 1;

                        PARAFORMAT2 format2 = new PARAFORMAT2();
                        format2.cbSize = Marshal.SizeOf(format2);
                        SendParaFmtMsg(rtb.Handle, EM_GETPARAFORMAT, SCF_SELECTION, ref format2);

                        PARAFORMAT2 existingFormat;
                        if (!parsInfo.TryGetValue(parStyles[i].styleNum, out existingFormat))
                        {
                            parsInfo.Add(parStyles[i].styleNum, format2);
                        }

                        checkedStyles[parStyles[i].styleNum] = true;
                    }
                }
            }

            return parsInfo;
        }
        /// <summary>
        /// Picks the paragraph styles with the three largest font sizes as heading levels 1 to 3
        /// and indents their paragraphs; pars only guards against a failed load and its values are
        /// not read. For example, entries (style 1, size 48), (0, 24), (2, 40), (1, 48) sort to
        /// (1,48), (1,48), (2,40), (0,24). The repeat is dropped, giving h1 = 1, h2 = 2 and h3 = 0,
        /// and style-0 paragraphs are later skipped, so only two levels are applied.
        /// </summary>
        public static void SetHeadings(MyRichTextBox rtb, Dictionary<int, PARAFORMAT2> pars)
        {
            if (pars == null)
            {
                return;
            }

            // The copy is sorted instead of parStyles, so the shared list keeps its order and its
            // charIndex values.
            var parStyleCopy = new List<RTFPARINFO>();
            foreach (var parStyle in parStyles)
            {
                parStyleCopy.Add(new RTFPARINFO() { charIndex = 0, fontSize = parStyle.fontSize, styleNum = parStyle.styleNum });
            }

            parStyleCopy.Sort((RTFPARINFO s1, RTFPARINFO s2) => s2.fontSize.CompareTo(s1.fontSize));
            // Drops neighbouring entries that match in both size and style; walking backwards
            // keeps the indexes valid after each RemoveAt.
            for (int i = parStyleCopy.Count - 1; i > 0; i--)
            {
                if (parStyleCopy[i].fontSize == parStyleCopy[i - 1].fontSize && parStyleCopy[i].styleNum == parStyleCopy[i - 1].styleNum)
                {
                    parStyleCopy.RemoveAt(i);
                }
            }
            // Index 0 is checked too, so a -1 style in first place can't take level 1.
            for (int i = parStyleCopy.Count - 1; i >= 0; i--)
            {
                if (parStyleCopy[i].styleNum == -1)
                {
                    parStyleCopy.RemoveAt(i);
                }
            }

            // A level left at -1 matches nothing, because only styles above zero reach the
            // comparisons.
            int h1StyleNum, h2StyleNum, h3StyleNum;
            h1StyleNum = -1;
            h2StyleNum = -1;
            h3StyleNum = -1;

            if (parStyleCopy.Count >= 1)
            {
                h1StyleNum = parStyleCopy[0].styleNum;
            }
            if (parStyleCopy.Count >= 2)
            {
                h2StyleNum = parStyleCopy[1].styleNum;
            }
            if (parStyleCopy.Count >= 3)
            {
                h3StyleNum = parStyleCopy[2].styleNum;
            }
            int currentIndent = 0;
            for (int i = 0; i < parStyles.Count(); i++)
            {
                if (parStyles[i].styleNum > 0)
                {
                    // фоллбек на случай, если нет первых трех стилей
                    if (parStyles[i].styleNum == h1StyleNum)
                    {
                        currentIndent = H1_Indent;
                    }
                    else if (parStyles[i].styleNum == h2StyleNum)
                    {
                        currentIndent = H2_Indent;
                    }
                    else if (parStyles[i].styleNum == h3StyleNum)
                    {
                        currentIndent = H3_Indent;
                    }
                    else continue;
                    // The caret goes to the paragraph start found by GetParagraphsInfo, so that
                    // SetHeading's selection message changes that paragraph.
                    rtb.SelectionStart = parStyles[i].charIndex;
                    rtb.SelectionLength = 0;
                    RtfEx.SetHeading(rtb, currentIndent);
                }
            }
        }

        /// <summary>
        /// Sets the start indent of the paragraph at the selection, with HeaderSpacing before and
        /// after when indent is positive and no spacing otherwise. For a heading it also selects
        /// the whole line at the caret, calls setShadow(false), and clears italic, underline, small
        /// caps, subscript and superscript there.
        /// </summary>
        public static void SetHeading(MyRichTextBox rtb, int indent)
        {
            // изменяем отступы для данного параграфа
            PARAFORMAT2 format2 = new PARAFORMAT2();
            format2.cbSize = Marshal.SizeOf(format2);
            if (indent > 0)
            {
                format2.dySpaceAfter = HeaderSpacing;
                format2.dySpaceBefore = HeaderSpacing;
            }
            else
            {
                format2.dySpaceAfter = 0;
                format2.dySpaceBefore = 0;
            }
            // Only the three masked fields are applied; the paragraph's other settings stay as
            // they were.
            format2.dwMask = PFM_STARTINDENT | PFM_SPACEAFTER | PFM_SPACEBEFORE;
            format2.dxStartIndent = indent;

            SendParaFmtMsg(rtb.Handle, EM_SETPARAFORMAT, SCF_SELECTION, ref format2);

            // выделяем текст заголовка и сбрасываем его начертание
            if (indent > 0 && rtb.Text.Length > 0)
            {
                rtb.SelectionStart = rtb.GetFirstCharIndexOfCurrentLine();
                rtb.SelectionLength = rtb.Lines[rtb.GetLineFromCharIndex(rtb.SelectionStart)].Length;

                CHARFORMAT2 format = new CHARFORMAT2();
                format.cbSize = Marshal.SizeOf(format);
                // With dwEffects at 0, each bit set in dwMask turns that effect off; effects left
                // out of the mask are not changed.
                format.dwEffects = 0;

                rtb.setShadow(false);
                format.dwMask = CFE_ITALIC | CFE_UNDERLINE | CFM_SMALLCAPS | CFE_SUBSCRIPT | CFE_SUPERSCRIPT;

                SendCharFmtMsg(rtb.Handle, EM_SETCHARFORMAT, SCF_SELECTION, ref format);
            }
        }

        /// <summary>
        /// Applies the parsed text runs that have no paragraph style (StyleNum below 1); runs with
        /// a style are left alone. Each run's startIndex and length are used directly as a
        /// selection, so they must line up with the box text. Small caps are imitated by shrinking
        /// every character after the first: a run at 10 with length 5 shrinks positions 11 to 14.
        /// </summary>
        public static void SetCharFormat(MyRichTextBox rtb, List<CHARFORMATINFO> fmts)
        {
            if (fmts == null)
            {
                return;
            }

            foreach (var fmt in fmts)
            {
                if (fmt.format.StyleNum < 1)
                {
                    rtb.setInlineFormat(fmt);
                    if (fmt.format.IsUnderline)
                    {
                        rtb.SelectionStart = fmt.startIndex;
                        rtb.SelectionLength = fmt.length;
                        SetUnderline(rtb, fmt.format);
                    }

                    if (fmt.format.IsSmallCaps && fmt.length > 1)
                    {
                        rtb.SelectionStart = fmt.startIndex + 1;
                        rtb.SelectionLength = fmt.length - 1;
                        // EM_SETFONTSIZE takes the change in points, so -2 makes the selection 2
                        // points smaller.
                        SendMessage(rtb.Handle, EM_SETFONTSIZE, (IntPtr)(-2), IntPtr.Zero);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the box content as a new RTF file. Lines whose start indent equals a heading
        /// indent become Rtf_H1 to Rtf_H3 paragraphs holding escaped plain text. Every other line
        /// keeps its own RTF, without its paragraph reset and its first font size. Formatting is
        /// read from a copy box, so the bold clearing below does not touch the source box.
        /// </summary>
        public static void SaveRtf(MyRichTextBox srcRtb, string fileName)
        {
            // сохраняем rtf в формате belrafen
            MyRichTextBox rtb = new MyRichTextBox();

            // выключаем word wrap, чтобы избежать ненужных rtf дескрипторов \par
            rtb.WordWrap = false;
            rtb.Rtf = srcRtb.Rtf;

            // Only the style at the current selection of the source box is checked; if it is bold,
            // bold is cleared from the whole copy, so bold survives only as shadow. A selection
            // in several fonts has no SelectionFont and counts as not bold.
            if (srcRtb.SelectionFont != null && srcRtb.SelectionFont.Bold)
            {
                rtb.SelectAll();
                CHARFORMAT2 cf = new CHARFORMAT2();
                cf.cbSize = Marshal.SizeOf(cf);
                cf.dwMask = CFM_BOLD;
                cf.dwEffects = 0;
                RtfEx.SendCharFmtMsg(rtb.Handle, RtfEx.EM_SETCHARFORMAT, RtfEx.SCF_SELECTION, ref cf);
            }

            StringBuilder t = new StringBuilder();
            t.Append(Rtf_Header);

            // сколько текста мы уже сохранили
            int curIndex = 0;

            for (int i = 0; i < rtb.Lines.Count(); i++)
            {
                // у нас есть только одно правило форматирования - абзацы
                rtb.Select(curIndex, rtb.Lines[i].Length);
                // The extra one counts the line break character, which keeps curIndex at the start
                // of the next line.
                curIndex += rtb.Lines[i].Length + 1;

                PARAFORMAT2 format2 = new PARAFORMAT2();
                format2.cbSize = Marshal.SizeOf(format2);
                SendParaFmtMsg(rtb.Handle, EM_GETPARAFORMAT, SCF_SELECTION, ref format2);

                t.Append(Environment.NewLine);

                bool formatApplied = true;
                // With H2_Indent at 20, for example, a line indented 20 twips gets Rtf_H2, and its
                // text is written without its character formatting.
                if (format2.dxStartIndent == H1_Indent)
                    t.Append(Rtf_H1);
                else if (format2.dxStartIndent == H2_Indent)
                    t.Append(Rtf_H2);
                else if (format2.dxStartIndent == H3_Indent)
                    t.Append(Rtf_H3);
                else
                {
                    t.Append(Rtf_Normal);
                    formatApplied = false;
                }
                if (formatApplied)
                {
                    // если текущий абзац является заголовком одного из уровней

                    // сохраняем текст текущего абзаца
                    string currentPar = rtb.Lines[i];
                    for (int j = 0; j < currentPar.Length; j++)
                    {
                        char chr = currentPar[j];
                        switch (chr)
                        {
                            case '\\':
                            case '{':
                            case '}':
                                t.Append("\\" + chr.ToString());
                                break;
                            default:
                                if (chr <= 127) // еще одно обращение за то, что rtf не понимает Unicode
                                    t.Append(chr);
                                else
                                    t.Append("\\u" + Convert.ToUInt32(chr).ToString() + "?");
                                break;
                        }
                    }
                }
                else
                {
                    // если текущий параграф не является заголовком, то сохраняем rtf представление выделенного текста без специального форматирования
                    string par = rtb.SelectedRtf;
                    // \pard must appear after the first character; everything before it, such as
                    // the fragment's header and tables, is dropped.
                    int n = par.IndexOf("\\pard");
                    if (n > 0)
                    {
                        par = par.Substring(n + 5);
                        // Removes only the first \fs control word and its digits, so the size from
                        // the Rtf_Normal prefix written just before applies. For example,
                        // "\f0\fs24 Hello" becomes "\f0 Hello".
                        n = par.IndexOf("\\fs");
                        if (n >= 0)
                        {
                            int k = n + 3;
                            while (Char.IsDigit(par[k]))
                            {
                                k++;
                            }

                            string tail = par.Substring(k);
                            string head = par.Substring(0, n);
                            head += tail;
                            par = head;
                        }
                        // Shadow in the box is written out as \b in the file.
                        par = par.Replace("\\shad", "\\b");
                        // The fragment's closing brace and everything after it are left out, so
                        // the paragraph sits inside the document's own group.
                        int m = par.LastIndexOf('}');
                        t.Append(par.Substring(0, m));
                    }
                    else
                    {
                        // A fragment without \pard after its start falls back to the raw line
                        // text, without escaping.
                        t.Append(rtb.Lines[i]);
                    }
                }

                t.Append(Rtf_EndPar);
            }

            t.Append("}");

            // Every font table entry takes the name of the copy box's Font, which is read before
            // the box is disposed.
            StringBuilder res = t.Replace("Arial Nova Cond", rtb.Font.Name);
            rtb.Dispose();

            StringBuilder output = new StringBuilder();

            // преобразуем спец. символы из двуйного представления в один символ
            byte[] arr = new byte[1];
            for (int i = 0; i < res.Length; i++)
            {
                if (res[i] == '\\')
                {
                    if (res[i + 1] == '\'')
                    {
                        string hexDigits = new string(new char[] { res[i + 2], res[i + 3] });
                        bool decoded = true;
                        try
                        {
                            arr[0] = Convert.ToByte(hexDigits, 16);
                            // раскодируем
                            string sym = System.Text.Encoding.Default.GetString(arr);

                            output.Append("\\u" + Convert.ToUInt32(sym[0]).ToString() + "?");

                            i += 3;
                        }
                        catch
                        {
                            decoded = false;
                        }
                        if (decoded)
                            continue;
                    }
                    else if (res[i + 1] == 'l')
                    {
                        // обработка lang2077 и т.д.
                        if (i + 5 < res.Length && res[i + 2] == 'a' && res[i + 3] == 'n' && res[i + 4] == 'g')
                        {
                            // Skips "\lang", any letters after it (as in \langfe or \langnp) and
                            // then its digits, dropping the whole control word; for example
                            // "\lang1029\f0" becomes "\f0".
                            i += 5;
                            while (Char.IsLetter(res[i]))
                            {
                                i++;
                            }
                            while (Char.IsDigit(res[i]))
                            {
                                i++;
                            }
                            // If another control word follows, i steps back so the loop increment
                            // lands on its backslash. Otherwise the character after the digits,
                            // such as a delimiting space, is copied.
                            if (res[i] == '\\')
                            {
                                i--;
                                continue;
                            }
                        }

                    }
                }

                output.Append(res[i]);
            }

            File.WriteAllText(fileName, output.ToString());
        }

        /// <summary>
        /// Turns on italic, underline, small caps and superscript or subscript at the selection, as
        /// set in the format. Only set flags go into dwMask, so nothing is turned off here; an
        /// italic superscript run gives mask and effects of CFE_ITALIC | CFE_SUPERSCRIPT. A
        /// positive SuperScript is checked first, so superscript takes precedence over subscript.
        /// </summary>
        static public void SetInline(MyRichTextBox rtb, IRtfTextFormat chfi)
        {
            CHARFORMAT2 ccf = new CHARFORMAT2();

            ccf.cbSize = Marshal.SizeOf(ccf);
            ccf.dwEffects = 0;
            ccf.dwMask = 0;

            if (chfi.IsItalic)
            {
                ccf.dwMask |= CFE_ITALIC;
                ccf.dwEffects |= CFE_ITALIC;
            }
            if (chfi.IsUnderline)
            {
                ccf.dwMask |= CFE_UNDERLINE;
                ccf.dwEffects |= CFE_UNDERLINE;

                ccf.bUnderlineType = CFU_UNDERLINE;
            }
            if (chfi.IsSmallCaps)
            {
                ccf.dwMask |= CFM_SMALLCAPS;
                ccf.dwEffects |= CFM_SMALLCAPS;
            }
            if (chfi.SuperScript > 0)
            {
                ccf.dwMask |= CFE_SUPERSCRIPT;
                ccf.dwEffects |= CFE_SUPERSCRIPT;
            }
            else if (chfi.SuperScript < 0)
            {
                ccf.dwMask |= CFE_SUBSCRIPT;
                ccf.dwEffects |= CFE_SUBSCRIPT;
            }
            
            RtfEx.SendCharFmtMsg(rtb.Handle, RtfEx.EM_SETCHARFORMAT, RtfEx.SCF_SELECTION, ref ccf);
        }

        /// <summary>
        /// Applies single underline to the selection when the format is underlined; otherwise
        /// dwMask stays 0 and the message changes nothing.
        /// </summary>
        public static void SetUnderline(MyRichTextBox rtb, IRtfTextFormat chfi)
        {
            CHARFORMAT2 ccf = new CHARFORMAT2();

            ccf.cbSize = Marshal.SizeOf(ccf);
            ccf.dwEffects = 0;
            ccf.dwMask = 0;

            if (chfi.IsUnderline)
            {
                ccf.dwMask |= CFE_UNDERLINE;
                ccf.dwEffects |= CFE_UNDERLINE;

                ccf.bUnderlineType = CFU_UNDERLINE;
            }

            RtfEx.SendCharFmtMsg(rtb.Handle, RtfEx.EM_SETCHARFORMAT, RtfEx.SCF_SELECTION, ref ccf);
        }
    }

    public class RTFLine
    {
        public string rtf;
        public int style;
    }

    /// <summary>
    /// Visits the interpreted document in order and records one RTFPARINFO per break and one
    /// CHARFORMATINFO per visible text run. State builds up across visits, so one instance serves a
    /// single pass.
    /// </summary>
    public class RtfStyleConv : RtfVisualVisitorBase
    {
        public List<RTFPARINFO> paragraphStyles = new List<RTFPARINFO>();
        public List<CHARFORMATINFO> charStyles = new List<CHARFORMATINFO>();
        public StringBuilder fullText = new StringBuilder();
        private readonly IRtfDocument rtfDocument;

        /// <summary>
        /// Position of the next visible character: each text run adds its length and each break
        /// adds one.
        /// </summary>
        private int currentPos = 0;

        /// <summary>
        /// Style of the current paragraph's first visible run, -1 until one is seen.
        /// currentFontSize holds the last run's size and is not reset at breaks, so an empty
        /// paragraph carries the previous paragraph's size.
        /// </summary>
        private int currentStyle = -1;
        private int currentFontSize = -1;
        public RtfStyleConv(IRtfDocument rtfDocument)
        {
            if (rtfDocument == null)
            {
                throw new ArgumentNullException("rtfDocument");
            }
            this.rtfDocument = rtfDocument;
        }


        public IRtfDocument RtfDocument
        {
            get { return rtfDocument; }
        }

        public List<RTFPARINFO> GetStyles()
        {
            foreach (IRtfVisual visual in rtfDocument.VisualContent)
            {
                visual.Visit(this);
            }

            return paragraphStyles;
        }

        protected override void DoVisitText(IRtfVisualText visualText)
        {
            // Hidden text is skipped entirely, so it takes no positions and cannot set the
            // paragraph style.
            if (visualText.Format.IsHidden)
                return;
            fullText.Append(visualText.Text);
            if (currentStyle == -1)
            {
                currentStyle = visualText.Format.StyleNum;
            }

            currentFontSize = visualText.Format.FontSize;

            int charsCnt = visualText.Text.Length;
            charStyles.Add(new CHARFORMATINFO() { format = visualText.Format, startIndex = currentPos, length = charsCnt });

            currentPos += charsCnt;
        }

        /// <summary>
        /// Closes the current paragraph; text after the last break adds runs but no paragraph
        /// entry.
        /// </summary>
        protected override void DoVisitBreak(IRtfVisualBreak visualBreak)
        {
            paragraphStyles.Add(new RTFPARINFO() { charIndex = -1, styleNum = currentStyle, fontSize = currentFontSize });
            currentStyle = -1;

            currentPos += 1;
            fullText.Append(Environment.NewLine);
        }
    }


    /// <summary>
    /// charIndex is -1 from the visitor until GetParagraphsInfo sets it for paragraphs with a style
    /// above zero.
    /// </summary>
    public class RTFPARINFO
    {
        public int styleNum { get; set; }
        public int charIndex { get; set; }
        public int fontSize { get; set; }
    }

    /// <summary>
    /// Run start and length in the visitor's character count, which SetCharFormat uses as a
    /// selection.
    /// </summary>
    public class CHARFORMATINFO
    {
        public int startIndex { get; set; }
        public int length { get; set; }
        public IRtfTextFormat format { get; set; }
    }
}
