using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using BelraFen;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace WpfEditor
{
    /// <summary>
    /// Interaction logic for WpfRTBEditor.xaml: the main window's text editor.
    /// Sizes are passed in points (1/72 in) and kept in the document in WPF units (1/96 in).
    /// </summary>
    public partial class WpfRTBEditor : UserControl
    {
        /// <summary>
        /// Heading 1-3 sizes and space before them in points, as in the RTF stylesheet
        /// (RtfEx.Rtf_Header: \fs48, \fs40, \fs36; \sb240, \sb200, \sb140); space after is \sa120.
        /// </summary>
        private static readonly float[] headingSizes = { 24, 20, 18 };
        private static readonly float[] headingSpaceBefore = { 12, 10, 7 };
        private const float headingSpaceAfter = 6;
        private const float minFontSize = 6;
        private const float maxFontSize = 72;

        /// <summary>
        /// Characters that end a word for autocorrection (as DocumentForm.delimitersWord).
        /// </summary>
        private static readonly char[] delimitersWord = new char[] { ' ', '.', '?', '!', '\n', '\r', ':', ',', ';', '-', '/', '(', ')', '<', '>', '[', ']', '{', '}', '"', '\'', '\t' };
        private static readonly char[] delimitersSentence = new char[] { '.', '?', '!' };

        /// <summary>
        /// Set by every TextChanged; the host clears it after new, open and save.
        /// </summary>
        public bool modified = false;
        /// <summary>
        /// Set before Undo/Redo so the host's TextChanged handler can skip autocorrection; the
        /// host clears it.
        /// </summary>
        public bool undoRedoTriggered = false;
        /// <summary>
        /// Set before Autocorrect changes the text; the host clears it in the TextChanged that
        /// change raises.
        /// </summary>
        public bool autocorrectChange = false;
        /// <summary>
        /// 0 for a real edit. A formatting call sets it to 1 and the TextChanged it raises counts
        /// it up to 2, which the host resets; the call sets it back to 0 when it ends.
        /// </summary>
        public int formatChange = 0;
        /// <summary>
        /// Set on any key pressed in the editor; the auto-type test stops on it.
        /// </summary>
        public bool keyPressed = false;
        /// <summary>
        /// Body text size in points.
        /// </summary>
        public float currentFontSize;
        /// <summary>
        /// Line spacing factor (1, 1.15, 1.5, 2).
        /// </summary>
        public float currentSpacing = 1;

        /// <summary>
        /// True while LoadRtf or SetPlainText fill the document.
        /// </summary>
        public bool loading { get; private set; }

        public event EventHandler<ShortcutEventArgs> OnShortCut;

        /// <summary>
        /// Whether the last TextChanged added text (typing, paste) rather than only removing it.
        /// </summary>
        private bool textAdded = false;
        private int formatDepth = 0;

        public WpfRTBEditor()
        {
            InitializeComponent();
            currentFontSize = DipToPt(rtb.Document.FontSize);
            // Pasting takes the text only, as the editor's paste always did.
            DataObject.AddPastingHandler(rtb, rtb_Pasting);
            // Ctrl+Z, Ctrl+Y and the context menu undo through the commands, not through Undo().
            CommandManager.AddPreviewExecutedHandler(rtb, rtb_PreviewExecuted);
        }

        #region Events

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // The host focuses the editor itself (elementHost1.Child.Focus()): typing belongs in the RichTextBox.
            if (e.OriginalSource == this)
                FocusRtb();
        }

        private void rtb_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Subscribed in XAML, so this runs before the host's TextChanged handler.
            modified = true;
            textAdded = false;
            foreach (TextChange change in e.Changes)
            {
                if (change.AddedLength > 0)
                    textAdded = true;
            }
            if (formatChange > 0)
                formatChange++;
        }

        private void rtb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            keyPressed = true;

            bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            if (ctrl && OnShortCut != null)
            {
                bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                ShortcutEventArgs args = new ShortcutEventArgs(e.Key == Key.System ? e.SystemKey : e.Key, ctrl, shift);
                OnShortCut(this, args);
                // A handled key does not reach the RichTextBox's own bindings (Ctrl+B, Ctrl+E...).
                if (args.handled)
                    e.Handled = true;
            }
        }

        private void rtb_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Undo || e.Command == ApplicationCommands.Redo)
                undoRedoTriggered = true;
        }

        private void rtb_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(DataFormats.UnicodeText))
                e.FormatToApply = DataFormats.UnicodeText;
        }

        #endregion

        #region Text and files

        /// <summary>
        /// Replaces the document with the lines, one paragraph per line.
        /// </summary>
        public void SetPlainText(string[] lines)
        {
            loading = true;
            rtb.BeginChange();
            try
            {
                rtb.Document.Blocks.Clear();
                foreach (string line in lines)
                    rtb.Document.Blocks.Add(new Paragraph(new Run(line.TrimEnd('\r'))));
                if (lines.Length == 0)
                    rtb.Document.Blocks.Add(new Paragraph());
            }
            finally
            {
                rtb.EndChange();
                ClearUndo();
                loading = false;
            }
        }

        public void LoadRtf(string filePath)
        {
            loading = true;
            try
            {
                using (FileStream fStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    TextRange range = new TextRange(rtb.Document.ContentStart, rtb.Document.ContentEnd);
                    range.Load(fStream, DataFormats.Rtf);
                }
            }
            finally
            {
                ClearUndo();
                loading = false;
            }
        }

        /// <summary>
        /// Saves the document as RTF; resetModified clears modified once the file is written.
        /// </summary>
        public void SaveRtf(string filePath, bool resetModified)
        {
            using (FileStream fStream = new FileStream(filePath, FileMode.Create))
            {
                TextRange range = new TextRange(rtb.Document.ContentStart, rtb.Document.ContentEnd);
                range.Save(fStream, DataFormats.Rtf);
            }

            if (resetModified)
                modified = false;
        }

        /// <summary>
        /// Saves the document as a Word document: one Word paragraph per paragraph, with its
        /// alignment, spacing and each run's font, size, colour and inline formats.
        /// </summary>
        public void SaveDocx(string filePath)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Create(filePath, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart mainPart = doc.AddMainDocumentPart();
                W.Body body = new W.Body();

                foreach (Paragraph p in GetParagraphs(rtb.Document.Blocks))
                {
                    W.Paragraph wp = new W.Paragraph();
                    W.JustificationValues jc = W.JustificationValues.Left;
                    switch (p.TextAlignment)
                    {
                        case TextAlignment.Right: jc = W.JustificationValues.Right; break;
                        case TextAlignment.Center: jc = W.JustificationValues.Center; break;
                        case TextAlignment.Justify: jc = W.JustificationValues.Both; break;
                    }
                    // Spacing in twentieths of a point (1 WPF unit = 15); line in 240ths of a line.
                    double before = double.IsNaN(p.Margin.Top) ? 0 : p.Margin.Top;
                    double after = double.IsNaN(p.Margin.Bottom) ? 0 : p.Margin.Bottom;
                    wp.Append(new W.ParagraphProperties(
                        new W.SpacingBetweenLines()
                        {
                            Before = ((int)(before * 15)).ToString(),
                            After = ((int)(after * 15)).ToString(),
                            Line = ((int)(240 * currentSpacing)).ToString(),
                            LineRule = W.LineSpacingRuleValues.Auto
                        },
                        new W.Justification() { Val = jc }));

                    foreach (Inline inline in GetInlines(p.Inlines))
                    {
                        if (inline is LineBreak)
                        {
                            wp.Append(new W.Run(new W.Break()));
                            continue;
                        }

                        Run run = (Run)inline;
                        if (run.Text.Length == 0)
                            continue;

                        // Child order follows the schema: rFonts, b, i, smallCaps, color, sz, u, vertAlign.
                        W.RunProperties rp = new W.RunProperties();
                        string family = run.FontFamily.Source;
                        rp.Append(new W.RunFonts() { Ascii = family, HighAnsi = family, ComplexScript = family });
                        if (IsBold(run.FontWeight))
                            rp.Append(new W.Bold());
                        if (run.FontStyle == FontStyles.Italic)
                            rp.Append(new W.Italic());
                        if (Typography.GetCapitals(run) == FontCapitals.SmallCaps)
                            rp.Append(new W.SmallCaps());
                        SolidColorBrush brush = run.Foreground as SolidColorBrush;
                        if (brush != null)
                            rp.Append(new W.Color() { Val = string.Format("{0:X2}{1:X2}{2:X2}", brush.Color.R, brush.Color.G, brush.Color.B) });
                        rp.Append(new W.FontSize() { Val = ((int)Math.Round(DipToPt(run.FontSize) * 2)).ToString() });
                        if (HasUnderline(run))
                            rp.Append(new W.Underline() { Val = W.UnderlineValues.Single });
                        BaselineAlignment baseline = GetBaseline(run);
                        if (baseline == BaselineAlignment.Superscript)
                            rp.Append(new W.VerticalTextAlignment() { Val = W.VerticalPositionValues.Superscript });
                        else if (baseline == BaselineAlignment.Subscript)
                            rp.Append(new W.VerticalTextAlignment() { Val = W.VerticalPositionValues.Subscript });

                        wp.Append(new W.Run(rp, new W.Text(run.Text) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }));
                    }

                    body.Append(wp);
                }

                mainPart.Document = new W.Document(body);
                mainPart.Document.Save();
            }
        }

        /// <summary>
        /// The document's text: each paragraph followed by a line break.
        /// </summary>
        public string GetText()
        {
            return GetTextInfo(false).text;
        }

        /// <summary>
        /// The document's text, its paragraphs (each with its line break, as DocumentParser sums
        /// their lengths into offsets) and the offset of each paragraph in the text; withFormats
        /// adds the formatted runs (offsets into the text, end exclusive).
        /// </summary>
        public WpfTextInfo GetTextInfo(bool withFormats)
        {
            WpfTextInfo info = new WpfTextInfo();
            info.parStarts = new List<int>();
            StringBuilder sb = new StringBuilder();

            foreach (Paragraph p in GetParagraphs(rtb.Document.Blocks))
            {
                string parText = new TextRange(p.ContentStart, p.ContentEnd).Text + Environment.NewLine;
                info.parStarts.Add(sb.Length);
                info.paragraphs.Add(parText);
                if (withFormats)
                    AddFormats(info.docFormats, p, sb.Length);
                sb.Append(parText);
            }

            info.text = sb.ToString();
            return info;
        }

        public string GetSelectedText()
        {
            return rtb.Selection.Text;
        }

        /// <summary>
        /// Appends text to the last paragraph; each line break in it starts a new paragraph.
        /// </summary>
        public void AppendTextAsInlines(string text)
        {
            rtb.BeginChange();
            try
            {
                Paragraph last = rtb.Document.Blocks.LastBlock as Paragraph;
                if (last == null)
                {
                    last = new Paragraph();
                    rtb.Document.Blocks.Add(last);
                }

                string[] parts = text.Replace("\r\n", "\n").Split('\n');
                for (int i = 0; i < parts.Length; i++)
                {
                    if (i > 0)
                    {
                        last = new Paragraph();
                        rtb.Document.Blocks.Add(last);
                    }
                    if (parts[i].Length > 0)
                        last.Inlines.Add(new Run(parts[i]));
                }
            }
            finally
            {
                rtb.EndChange();
            }

            rtb.CaretPosition = rtb.Document.ContentEnd;
            rtb.ScrollToEnd();
        }

        /// <summary>
        /// Appends text as a new paragraph (into the last one if that is empty).
        /// </summary>
        public void AppendTextAsParagraph(string text)
        {
            Paragraph last = rtb.Document.Blocks.LastBlock as Paragraph;
            if (last == null || new TextRange(last.ContentStart, last.ContentEnd).IsEmpty)
                AppendTextAsInlines(text);
            else
                AppendTextAsInlines("\n" + text);
        }

        /// <summary>
        /// Replaces the whole document with the text.
        /// </summary>
        public void ReplaceText(string text)
        {
            rtb.BeginChange();
            try
            {
                rtb.Document.Blocks.Clear();
                AppendTextAsInlines(text);
            }
            finally
            {
                rtb.EndChange();
            }
        }

        /// <summary>
        /// Leaves one empty paragraph, as a new editor holds, with a fresh undo history.
        /// </summary>
        public void Clear()
        {
            rtb.BeginChange();
            rtb.Document.Blocks.Clear();
            rtb.Document.Blocks.Add(new Paragraph());
            rtb.EndChange();
            ClearUndo();
        }

        /// <summary>
        /// A loaded or new document can't be undone into the previous one: turning undo off
        /// empties its stack.
        /// </summary>
        private void ClearUndo()
        {
            rtb.IsUndoEnabled = false;
            rtb.IsUndoEnabled = true;
        }

        public void Undo()
        {
            if (rtb.CanUndo)
            {
                undoRedoTriggered = true;
                rtb.Undo();
            }
        }

        public void Redo()
        {
            if (rtb.CanRedo)
            {
                undoRedoTriggered = true;
                rtb.Redo();
            }
        }

        public void Paste()
        {
            rtb.Paste();
        }

        public void SelectAll()
        {
            rtb.SelectAll();
        }

        /// <summary>
        /// Gives the editor keyboard focus; caretToEnd also puts the caret after the last character.
        /// </summary>
        public void FocusRtb(bool caretToEnd = false)
        {
            if (caretToEnd)
            {
                rtb.CaretPosition = rtb.Document.ContentEnd;
                rtb.ScrollToEnd();
            }
            rtb.Focus();
            Keyboard.Focus(rtb);
        }

        #endregion

        #region Document format

        /// <summary>
        /// Bold or normal for all body paragraphs; headings stay bold.
        /// </summary>
        public void SetBoldDoc(bool bold)
        {
            FontWeight weight = bold ? FontWeights.Bold : FontWeights.Normal;
            ApplyFormat(() =>
            {
                rtb.Document.FontWeight = weight;
                foreach (Paragraph p in GetBodyParagraphs())
                    new TextRange(p.ContentStart, p.ContentEnd).ApplyPropertyValue(TextElement.FontWeightProperty, weight);
            });
        }

        /// <summary>
        /// Sets the body text size in points, kept within 6-72, and returns the size applied.
        /// </summary>
        public float SetFontSize(float size)
        {
            size = Math.Max(minFontSize, Math.Min(maxFontSize, size));
            currentFontSize = size;
            double dip = PtToDip(size);
            ApplyFormat(() =>
            {
                rtb.Document.FontSize = dip;
                foreach (Paragraph p in GetBodyParagraphs())
                    new TextRange(p.ContentStart, p.ContentEnd).ApplyPropertyValue(TextElement.FontSizeProperty, dip);
                ApplyLineHeight();
            });
            return size;
        }

        /// <summary>
        /// Sets family, size (points), bold and italic for the whole document.
        /// </summary>
        public void SetFontDoc(string family, float size, bool bold, bool italic = false)
        {
            FontStyle style = italic ? FontStyles.Italic : FontStyles.Normal;
            ApplyFormat(() =>
            {
                if (!String.IsNullOrWhiteSpace(family))
                    SetFontFamilyDoc(family);
                SetFontSize(size);
                SetBoldDoc(bold);
                rtb.Document.FontStyle = style;
                foreach (Paragraph p in GetBodyParagraphs())
                    new TextRange(p.ContentStart, p.ContentEnd).ApplyPropertyValue(TextElement.FontStyleProperty, style);
            });
        }

        public void SetFontFamilyDoc(string family)
        {
            FontFamily fontFamily = new FontFamily(family);
            ApplyFormat(() =>
            {
                rtb.Document.FontFamily = fontFamily;
                new TextRange(rtb.Document.ContentStart, rtb.Document.ContentEnd).ApplyPropertyValue(TextElement.FontFamilyProperty, fontFamily);
                ApplyLineHeight();
            });
        }

        public string GetFontFamily()
        {
            return rtb.Document.FontFamily.Source;
        }

        public float GetFontSize()
        {
            return currentFontSize;
        }

        public void SetForeColor(System.Drawing.Color foreColor)
        {
            SolidColorBrush b = new SolidColorBrush(Color.FromArgb(foreColor.A, foreColor.R, foreColor.G, foreColor.B));
            ApplyFormat(() =>
            {
                rtb.Document.Foreground = b;
                new TextRange(rtb.Document.ContentStart, rtb.Document.ContentEnd).ApplyPropertyValue(TextElement.ForegroundProperty, b);
            });
        }

        public System.Drawing.Color GetForeColor()
        {
            Color foreColor = ((SolidColorBrush)rtb.Document.Foreground).Color;
            return System.Drawing.Color.FromArgb(foreColor.A, foreColor.R, foreColor.G, foreColor.B);
        }

        public void SetBackColor(System.Drawing.Color backColor)
        {
            rtb.Background = new SolidColorBrush(Color.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B));
        }

        public System.Drawing.Color GetBackColor()
        {
            Color backColor = ((SolidColorBrush)rtb.Background).Color;
            return System.Drawing.Color.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B);
        }

        /// <summary>
        /// 0 - Left, 1 - Right, 2 - Center (the values of both HorizontalAlignment and
        /// TextAlignment), for every paragraph.
        /// </summary>
        public void SetAlign(int align)
        {
            TextAlignment alignment = (TextAlignment)align;
            ApplyFormat(() =>
            {
                rtb.Document.TextAlignment = alignment;
                foreach (Paragraph p in GetParagraphs(rtb.Document.Blocks))
                    p.TextAlignment = alignment;
            });
        }

        public int GetAlign()
        {
            return (int)rtb.Document.TextAlignment;
        }

        /// <summary>
        /// Line height = the body font's single line height x factor.
        /// </summary>
        public void SetLineSpacing(float factor)
        {
            currentSpacing = factor;
            ApplyFormat(ApplyLineHeight);
        }

        /// <summary>
        /// Space between the editor's border and its text, in pixels.
        /// </summary>
        public void SetInnerMargins(int left, int top, int right, int bottom)
        {
            rtb.Padding = new Thickness(left, top, right, bottom);
        }

        private void ApplyLineHeight()
        {
            double lineHeight = rtb.Document.FontSize * rtb.Document.FontFamily.LineSpacing * currentSpacing;
            rtb.Document.LineHeight = lineHeight;
            foreach (Paragraph p in GetParagraphs(rtb.Document.Blocks))
                p.LineHeight = lineHeight;
        }

        #endregion

        #region Inline format

        public void SetBold(bool bold)
        {
            ApplyFormat(() => rtb.Selection.ApplyPropertyValue(TextElement.FontWeightProperty, bold ? FontWeights.Bold : FontWeights.Normal));
        }

        public void SetItalic(bool italic)
        {
            ApplyFormat(() => rtb.Selection.ApplyPropertyValue(TextElement.FontStyleProperty, italic ? FontStyles.Italic : FontStyles.Normal));
        }

        public void SetUnderline(bool underline)
        {
            ApplyFormat(() => rtb.Selection.ApplyPropertyValue(Inline.TextDecorationsProperty, underline ? TextDecorations.Underline : new TextDecorationCollection()));
        }

        public void SetSmallCaps(bool smallCaps)
        {
            ApplyFormat(() => rtb.Selection.ApplyPropertyValue(Typography.CapitalsProperty, smallCaps ? FontCapitals.SmallCaps : FontCapitals.Normal));
        }

        public void SetSubscript(bool subscript)
        {
            ApplyFormat(() => rtb.Selection.ApplyPropertyValue(Inline.BaselineAlignmentProperty, subscript ? BaselineAlignment.Subscript : BaselineAlignment.Baseline));
        }

        public void SetSuperscript(bool superscript)
        {
            ApplyFormat(() => rtb.Selection.ApplyPropertyValue(Inline.BaselineAlignmentProperty, superscript ? BaselineAlignment.Superscript : BaselineAlignment.Baseline));
        }

        /// <summary>
        /// Small-caps the character just typed, so small caps go on while the caret moves on.
        /// </summary>
        public void NewSmallCaps()
        {
            if (!textAdded)
                return;

            TextPointer caret = rtb.CaretPosition;
            TextPointer start = caret.GetNextInsertionPosition(LogicalDirection.Backward);
            if (start == null || start.Paragraph != caret.Paragraph)
                return;

            TextRange range = new TextRange(start, caret);
            if (!FontCapitals.SmallCaps.Equals(range.GetPropertyValue(Typography.CapitalsProperty)))
                ApplyFormat(() => range.ApplyPropertyValue(Typography.CapitalsProperty, FontCapitals.SmallCaps));
        }

        /// <summary>
        /// Gives the paragraph (null: the paragraphs of the selection) an ERTFHeading style.
        /// Headings are bold in their own size with space around them and carry no other inline
        /// format; body paragraphs take the document's size and weight.
        /// </summary>
        public void SetParStyle(Paragraph par, int style)
        {
            List<Paragraph> pars = new List<Paragraph>();
            if (par != null)
                pars.Add(par);
            else
            {
                foreach (Paragraph p in GetParagraphs(rtb.Document.Blocks))
                {
                    if (p.ContentEnd.CompareTo(rtb.Selection.Start) >= 0 && p.ContentStart.CompareTo(rtb.Selection.End) <= 0)
                        pars.Add(p);
                }
            }

            bool heading = style >= 0 && style < (int)ERTFHeading.Body;
            double size = heading ? PtToDip(headingSizes[style]) : rtb.Document.FontSize;
            FontWeight weight = heading ? FontWeights.Bold : rtb.Document.FontWeight;

            ApplyFormat(() =>
            {
                foreach (Paragraph p in pars)
                {
                    TextRange range = new TextRange(p.ContentStart, p.ContentEnd);
                    if (heading)
                    {
                        p.FontSize = size;
                        p.FontWeight = weight;
                        p.Margin = new Thickness(0, PtToDip(headingSpaceBefore[style]), 0, PtToDip(headingSpaceAfter));
                        range.ApplyPropertyValue(TextElement.FontStyleProperty, FontStyles.Normal);
                        range.ApplyPropertyValue(Inline.TextDecorationsProperty, new TextDecorationCollection());
                        range.ApplyPropertyValue(Typography.CapitalsProperty, FontCapitals.Normal);
                        range.ApplyPropertyValue(Inline.BaselineAlignmentProperty, BaselineAlignment.Baseline);
                    }
                    else
                    {
                        p.ClearValue(TextElement.FontSizeProperty);
                        p.ClearValue(TextElement.FontWeightProperty);
                        p.ClearValue(Block.MarginProperty);
                    }
                    range.ApplyPropertyValue(TextElement.FontSizeProperty, size);
                    range.ApplyPropertyValue(TextElement.FontWeightProperty, weight);
                }

                // Text typed next at the caret takes the style too.
                if (rtb.Selection.IsEmpty)
                {
                    rtb.Selection.ApplyPropertyValue(TextElement.FontSizeProperty, size);
                    rtb.Selection.ApplyPropertyValue(TextElement.FontWeightProperty, weight);
                }
            });
        }

        /// <summary>
        /// The paragraph style and inline formats at the caret or over the whole selection.
        /// </summary>
        public ParStyles GetCurrentFormat()
        {
            TextSelection sel = rtb.Selection;
            ParStyles format = new ParStyles();
            format.headerNum = GetParStyle(sel.Start.Paragraph);
            format.IsTextBold = IsBold(sel.GetPropertyValue(TextElement.FontWeightProperty));
            format.IsTextItalic = FontStyles.Italic.Equals(sel.GetPropertyValue(TextElement.FontStyleProperty));
            TextDecorationCollection decorations = sel.GetPropertyValue(Inline.TextDecorationsProperty) as TextDecorationCollection;
            format.IsTextUnderline = decorations != null && IsUnderline(decorations);
            object baseline = sel.GetPropertyValue(Inline.BaselineAlignmentProperty);
            format.IsSuperscript = BaselineAlignment.Superscript.Equals(baseline);
            format.IsSubscript = BaselineAlignment.Subscript.Equals(baseline);
            format.IsSmallCaps = FontCapitals.SmallCaps.Equals(sel.GetPropertyValue(Typography.CapitalsProperty));
            return format;
        }

        #endregion

        #region Autocorrect

        /// <summary>
        /// Run after each typed character: when it ends a word, that word is expanded if it is an
        /// abbreviation (dict: abbreviation - expansion); else a word typed with Caps Lock on
        /// ("hELLO") is repaired and capsLockOff asks the host to turn Caps Lock off, or two
        /// initial capitals ("THe") are corrected; then a word that starts a sentence is
        /// capitalised. With smallCaps only abbreviations are expanded, as small caps show every
        /// letter as a capital.
        /// </summary>
        public void Autocorrect(bool twoInitialLetters, bool capitalizeFirst, bool capsLock, bool abbreviations, bool smallCaps, Dictionary<string, string> dict, out bool capsLockOff)
        {
            capsLockOff = false;
            if (!textAdded)
                return;

            TextPointer caret = rtb.CaretPosition;
            Paragraph par = caret.Paragraph;
            if (par == null)
                return;

            // The text before the word's end, in the word's paragraph.
            string before = new TextRange(par.ContentStart, caret).Text;
            TextPointer wordEnd;
            if (before.Length > 0)
            {
                if (Array.IndexOf(delimitersWord, before[before.Length - 1]) < 0)
                    return;
                wordEnd = caret.GetNextInsertionPosition(LogicalDirection.Backward);
                before = before.Substring(0, before.Length - 1);
            }
            else
            {
                // Enter has just started this paragraph: the word ends the previous one.
                par = par.PreviousBlock as Paragraph;
                if (par == null)
                    return;
                wordEnd = par.ContentEnd;
                before = new TextRange(par.ContentStart, wordEnd).Text;
            }
            if (wordEnd == null)
                return;

            int wordStart = before.Length;
            while (wordStart > 0 && Array.IndexOf(delimitersWord, before[wordStart - 1]) < 0)
                wordStart--;
            string word = before.Substring(wordStart);
            if (word.Length == 0)
                return;

            string newWord = word;
            string expansion;
            if (abbreviations && dict != null && dict.TryGetValue(word, out expansion) && !String.IsNullOrEmpty(expansion))
            {
                newWord = expansion;
            }
            else if (!smallCaps)
            {
                if (capsLock && IsCapsLockWord(word) && Keyboard.IsKeyToggled(Key.CapsLock))
                {
                    newWord = SwapCase(word);
                    capsLockOff = true;
                }
                else if (twoInitialLetters && IsTwoInitials(word))
                {
                    newWord = word.Substring(0, 1) + char.ToLower(word[1]) + word.Substring(2);
                }
            }

            if (!smallCaps && capitalizeFirst && char.IsLower(newWord[0]) && IsSentenceStart(before.Substring(0, wordStart)))
                newWord = char.ToUpper(newWord[0]) + newWord.Substring(1);

            if (newWord == word)
                return;

            TextPointer start = wordEnd;
            for (int i = 0; i < word.Length && start != null; i++)
                start = start.GetNextInsertionPosition(LogicalDirection.Backward);
            if (start == null)
                return;

            autocorrectChange = true;
            new TextRange(start, wordEnd).Text = newWord;
        }

        /// <summary>
        /// A word typed with Caps Lock on and Shift for its first letter: "hELLO".
        /// </summary>
        private static bool IsCapsLockWord(string word)
        {
            if (word.Length < 2 || !char.IsLower(word[0]))
                return false;
            bool letters = false;
            for (int i = 1; i < word.Length; i++)
            {
                if (char.IsLower(word[i]))
                    return false;
                if (char.IsUpper(word[i]))
                    letters = true;
            }
            return letters;
        }

        /// <summary>
        /// Two capitals followed by lower-case letters only: "THe".
        /// </summary>
        private static bool IsTwoInitials(string word)
        {
            if (word.Length < 3 || !char.IsUpper(word[0]) || !char.IsUpper(word[1]))
                return false;
            bool letters = false;
            for (int i = 2; i < word.Length; i++)
            {
                if (char.IsUpper(word[i]))
                    return false;
                if (char.IsLower(word[i]))
                    letters = true;
            }
            return letters;
        }

        private static string SwapCase(string word)
        {
            StringBuilder sb = new StringBuilder(word.Length);
            foreach (char c in word)
                sb.Append(char.IsUpper(c) ? char.ToLower(c) : char.ToUpper(c));
            return sb.ToString();
        }

        /// <summary>
        /// True at a paragraph's start or after a sentence's end mark.
        /// </summary>
        private static bool IsSentenceStart(string textBefore)
        {
            textBefore = textBefore.TrimEnd(' ', '\t', '"', '\'', '(');
            return textBefore.Length == 0 || Array.IndexOf(delimitersSentence, textBefore[textBefore.Length - 1]) >= 0;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Runs a formatting change as one change (one TextChanged, one undo step) counted in
        /// formatChange; calls inside another count once.
        /// </summary>
        private void ApplyFormat(Action apply)
        {
            if (formatDepth++ == 0)
                formatChange = 1;
            rtb.BeginChange();
            try
            {
                apply();
            }
            finally
            {
                rtb.EndChange();
                formatDepth--;
            }
            // TextChanged has run by now (it is raised when the change ends).
            if (formatDepth == 0)
                formatChange = 0;
        }

        private static float DipToPt(double dip)
        {
            return (float)(dip / 96 * 72);
        }

        private static double PtToDip(float pt)
        {
            return pt / 72.0 * 96.0;
        }

        /// <summary>
        /// All paragraphs in document order, also those in lists, tables and sections.
        /// </summary>
        private static IEnumerable<Paragraph> GetParagraphs(BlockCollection blocks)
        {
            foreach (Block block in blocks)
            {
                if (block is Paragraph)
                    yield return (Paragraph)block;
                else if (block is Section)
                {
                    foreach (Paragraph p in GetParagraphs(((Section)block).Blocks))
                        yield return p;
                }
                else if (block is List)
                {
                    foreach (ListItem item in ((List)block).ListItems)
                        foreach (Paragraph p in GetParagraphs(item.Blocks))
                            yield return p;
                }
                else if (block is Table)
                {
                    foreach (TableRowGroup group in ((Table)block).RowGroups)
                        foreach (TableRow row in group.Rows)
                            foreach (TableCell cell in row.Cells)
                                foreach (Paragraph p in GetParagraphs(cell.Blocks))
                                    yield return p;
                }
            }
        }

        private List<Paragraph> GetBodyParagraphs()
        {
            List<Paragraph> pars = new List<Paragraph>();
            foreach (Paragraph p in GetParagraphs(rtb.Document.Blocks))
            {
                if (GetParStyle(p) == (int)ERTFHeading.Body)
                    pars.Add(p);
            }
            return pars;
        }

        /// <summary>
        /// Runs and line breaks of a paragraph in order, also those inside spans.
        /// </summary>
        private static IEnumerable<Inline> GetInlines(InlineCollection inlines)
        {
            foreach (Inline inline in inlines)
            {
                if (inline is Run || inline is LineBreak)
                    yield return inline;
                else if (inline is Span)
                {
                    foreach (Inline child in GetInlines(((Span)inline).Inlines))
                        yield return child;
                }
            }
        }

        /// <summary>
        /// A heading is a bold paragraph in a heading's size with its space before (so headings
        /// survive RTF save and load); anything else is body.
        /// </summary>
        private int GetParStyle(Paragraph p)
        {
            if (p != null)
            {
                TextRange range = new TextRange(p.ContentStart, p.ContentEnd);
                object size = range.GetPropertyValue(TextElement.FontSizeProperty);
                if (size is double && IsBold(range.GetPropertyValue(TextElement.FontWeightProperty)))
                {
                    for (int i = 0; i < headingSizes.Length; i++)
                    {
                        if (Math.Abs((double)size - PtToDip(headingSizes[i])) < 0.5 && Math.Abs(p.Margin.Top - PtToDip(headingSpaceBefore[i])) < 0.5)
                            return i;
                    }
                }
            }
            return (int)ERTFHeading.Body;
        }

        private void AddFormats(List<DocFormatInfo> docFormats, Paragraph p, int parStart)
        {
            int style = GetParStyle(p);
            foreach (Inline inline in GetInlines(p.Inlines))
            {
                Run run = inline as Run;
                if (run == null || run.Text.Length == 0)
                    continue;

                List<string> formats = new List<string>();
                if (style != (int)ERTFHeading.Body)
                    formats.Add("h" + (style + 1));
                if (IsBold(run.FontWeight))
                    formats.Add("bold");
                if (run.FontStyle == FontStyles.Italic)
                    formats.Add("italic");
                if (HasUnderline(run))
                    formats.Add("underline");
                if (Typography.GetCapitals(run) == FontCapitals.SmallCaps)
                    formats.Add("smallcaps");
                BaselineAlignment baseline = GetBaseline(run);
                if (baseline == BaselineAlignment.Subscript)
                    formats.Add("subscript");
                else if (baseline == BaselineAlignment.Superscript)
                    formats.Add("superscript");
                if (formats.Count == 0)
                    continue;

                int start = parStart + new TextRange(p.ContentStart, run.ContentStart).Text.Length;
                docFormats.Add(new DocFormatInfo() { start = start, end = start + run.Text.Length, formats = formats });
            }
        }

        private static bool IsBold(object weight)
        {
            return weight is FontWeight && (FontWeight)weight >= FontWeights.Bold;
        }

        private static bool IsUnderline(TextDecorationCollection decorations)
        {
            foreach (TextDecoration decoration in decorations)
            {
                if (decoration.Location == TextDecorationLocation.Underline)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Text decorations are not inherited, so the run's spans are looked at too.
        /// </summary>
        private static bool HasUnderline(Inline inline)
        {
            for (Inline i = inline; i != null; i = i.Parent as Inline)
            {
                if (i.TextDecorations != null && IsUnderline(i.TextDecorations))
                    return true;
            }
            return false;
        }

        private static BaselineAlignment GetBaseline(Inline inline)
        {
            for (Inline i = inline; i != null; i = i.Parent as Inline)
            {
                if (i.BaselineAlignment != BaselineAlignment.Baseline)
                    return i.BaselineAlignment;
            }
            return BaselineAlignment.Baseline;
        }

        #endregion
    }
}
