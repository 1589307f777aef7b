using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace WpfRichTextBox
{
    /// <summary>
    /// Interaction logic for WpfRTB.xaml
    /// </summary>
    public partial class WpfRTB : UserControl
    {
        /// <summary>
        /// Last multiplier passed to SetLineSpacing, returned as given. It is not recomputed from
        /// the document.
        /// </summary>
        private float lineSpacing = 1;
        /// <summary>
        /// Set by the TextChanged handler and cleared only by Save or SaveRtf, so it tracks unsaved
        /// edits.
        /// </summary>
        public bool modified = false;

        public WpfRTB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets text to the rich text box. works with text lines array
        /// </summary>
        /// <param name="lines">Lines to display. Array is assumed to be built in forward order: first lines are oldest.</param>
        public void SetText(String[] lines)
        {
            // The document is emptied first so that assigning Selection.Text below fills an empty
            // document rather than replacing part of the old content.
            rtbPresent.Document.Blocks.Clear();

            var sb = new StringBuilder();
            int cnt = 0;

            // This walks from the newest line back and prepends each one, so the kept lines stay
            // in their original order. Each kept line ends with a newline.
            for (int i = lines.Length - 1; i >= 0; i--)
            {
                sb.Insert(0, Environment.NewLine);
                sb.Insert(0, lines[i]);

                cnt++;
                // The check runs after the insert, so the line that crosses a limit is still kept.
                // With 60 short lines, the last 51 are shown.
                if (cnt > 50 || sb.Length > 2000)   // RichTextBox gets laggy after 1000-2000 symbols. Don't insert them all - only the newest part
                    break;
            }
     
            rtbPresent.Selection.Text = sb.ToString();
            this.ScrollDown();
        }

        /// <summary>
        /// Sets text to the rich text box.
        /// </summary>
        /// <param name="text">Text to display.</param>
        public void SetText(String text)
        {
            rtbPresent.Document.Blocks.Clear();

            // Only the last 2000 characters are kept. Text of exactly 2000 takes the else branch,
            // and Substring(0, 2000) keeps it all. A null text throws.
            if (text.Length < 2000)
                rtbPresent.Selection.Text = text;
            else
                rtbPresent.Selection.Text = text.Substring(text.Length - 2000, 2000);  // RichTextBox gets laggy after 1000-2000 symbols. Don't insert them all - only the newest part

            this.ScrollDown();
        }

        /// <summary>
        /// Appends text to the end
        /// </summary>
        /// <param name="text">Text to append</param>
        public void AppendText(String text)
        {
            // This sets the weight on the whole document, not only on the appended run. Runs with
            // their own weight keep it.
            rtbPresent.Document.FontWeight = FontWeight.FromOpenTypeWeight(200);
            rtbPresent.AppendText(text);
        }   

        /// <summary>
        /// Gets the text as one long string.
        /// </summary>
        /// <returns></returns>
        public String GetText()
        {
            TextRange range = new TextRange(rtbPresent.Document.ContentStart, rtbPresent.Document.ContentEnd);
            // Paragraph breaks show up as newline characters in this string.
            return range.Text;
        }

        /// <summary>
        /// Gets start position of actual selection  (without selection)
        /// </summary>
        public int GetSelStart()
        {
            // The offset is counted in characters from the document start to the caret, with
            // paragraph breaks counted as newlines. It matches indexes into GetText(). It ignores
            // any selection.
            TextRange range = new TextRange(rtbPresent.Document.ContentStart, rtbPresent.CaretPosition);
            return range.Text.Length;
        }

        /// <summary>
        /// Sets RichTextBox back color
        /// </summary>
        public void SetBackColor(System.Drawing.Color backColor)
        {
            // Alpha is copied too, so a transparent System.Drawing colour stays transparent.
            rtbPresent.Background = new SolidColorBrush(Color.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B));
        }

        /// <summary>
        /// Sets RichTextBox front (text) color
        /// </summary>
        public void SetForeColor(System.Drawing.Color foreColor)
        {
            rtbPresent.Foreground = new SolidColorBrush(Color.FromArgb(foreColor.A, foreColor.R, foreColor.G, foreColor.B));
        }

        /// <summary>
        /// Returns RichTextBox back color
        /// </summary>
        public System.Drawing.Color GetBackColor()
        {
            // This throws if the background is null or is not a SolidColorBrush, for example a
            // gradient set elsewhere.
            System.Windows.Media.Color backColor = ((SolidColorBrush)rtbPresent.Background).Color;
            return System.Drawing.Color.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B);
        }

        /// <summary>
        /// Returns RichTextBox front (text) color
        /// </summary>
        public System.Drawing.Color GetForeColor()
        {
            System.Windows.Media.Color foreColor = ((SolidColorBrush)rtbPresent.Foreground).Color;
            return System.Drawing.Color.FromArgb(foreColor.A, foreColor.R, foreColor.G, foreColor.B);
        }

        /// <summary>
        /// Sets font for current document
        /// </summary>
        public void SetFontDoc(string family, float size, bool bold, bool italic)
        {
            // Set font to whole text in document
            TextRange range = new TextRange(rtbPresent.Document.ContentStart, rtbPresent.Document.ContentEnd);

            if (!String.IsNullOrWhiteSpace(family))
                range.ApplyPropertyValue(TextElement.FontFamilyProperty, family);

            // A size of 0 or less leaves existing sizes unchanged. Size is applied before bold,
            // and bold is applied last.
            SetFontSizeDoc(size, range);

            if (italic)
                range.ApplyPropertyValue(TextElement.FontStyleProperty, FontStyles.Italic);
            else
                range.ApplyPropertyValue(TextElement.FontStyleProperty, FontStyles.Normal);

            SetBoldDoc(bold, range);
        }

        /// <summary>
        /// Sets bold for current document
        /// </summary>
        public void SetBoldDoc(bool bold, TextRange tr = null)
        {
            TextRange range = null;

            if (tr == null) range = new TextRange(rtbPresent.Document.ContentStart, rtbPresent.Document.ContentEnd);
            else range = tr;

            if (bold)
                range.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
            else
                range.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Normal);
        }

        /// <summary>
        /// Sets font size for current document, if larger than 0
        /// </summary>
        public void SetFontSizeDoc(float size, TextRange tr = null)
        {
            TextRange range = null;

            if (tr == null) range = new TextRange(rtbPresent.Document.ContentStart, rtbPresent.Document.ContentEnd);
            else range = tr;

            // Here the size is applied as given, in WPF units of 1/96 inch, with no point
            // conversion, unlike ModifyFontSize.
            if (size > 0)
                range.ApplyPropertyValue(TextElement.FontSizeProperty, (double)size);
        }

        /// <summary>
        /// Sets font props for present text input
        /// </summary>
        public void SetFontPresent(string family, float size, bool bold, bool italic)
        {
            // Apply font on show)
            if (!String.IsNullOrWhiteSpace(family))
                rtbPresent.FontFamily = new FontFamily(family);

            if (size > 0)
                this.ModifyFontSize(size);

            if (italic)
                rtbPresent.FontStyle = FontStyles.Italic;
            else
                rtbPresent.FontStyle = FontStyles.Normal;

            if (bold)
                rtbPresent.FontWeight = FontWeights.Bold;
            else
                rtbPresent.FontWeight = FontWeights.Normal;

            rtbPresent.ScrollToEnd();    // to avoid displaying anomalies with scrolpos and lineheight
        }

        /// <summary>
        /// Gets font size for current settings
        /// </summary>
        public float GetFontSize()
        {
            // FontSize is held in 1/96 inch units. For example, 16 / 96 * 72 = 12 pt.
            return (float)rtbPresent.FontSize / 96 * 72;   // Exact size in points (VB=1/72 In; RTB=1/96 In)
        }

        public void ModifyFontSize(float size)
        {
            // Points are converted to 1/96 inch units. For example, 12 pt becomes 16.
            rtbPresent.FontSize = size / 72.0 * 96.0;
        }

        /// <summary>
        /// Sets line spacing on whole doc
        /// </summary>
        /// <param name="ls">Spacing multiplier</param>
        public void SetLineSpacing(float ls)
        {
            lineSpacing = ls;
            // This uses the FontSize at call time. FontSize 16 with ls 1.5 gives 24. A later font
            // size change does not update it, so call again afterwards.
            rtbPresent.Document.LineHeight = rtbPresent.FontSize * ls;
            rtbPresent.ScrollToEnd();    // to avoid displaying anomalies with scrolpos and lineheight
        }

        /// <summary>
        /// Gets line spacing on whole doc
        /// </summary>
        /// <returns>Line spacing multiplier</returns>
        public float GetLineSpacing()
        {
            return lineSpacing;
        }

        // formatting
        public void SetInlineFormat()
        {
            // setting bold
            this.rtbPresent.Selection.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.ExtraBold);
        }

        /// <summary>
        /// This gives the same result as GetSelStart.
        /// </summary>
        public int GetSelectionStart()
        {
            TextPointer start = rtbPresent.Document.ContentStart;
            TextPointer caret = rtbPresent.CaretPosition;

            TextRange range = new TextRange(start, caret);
            return range.Text.Length;
        }

        public void SetAlign(int align)   // 0 - Left, 1 - Right, 2 - Center, 3 - Justify
        {
            // The int is cast straight to TextAlignment, whose values are Left=0, Right=1,
            // Center=2, Justify=3. It is not range-checked.
            rtbPresent.Document.TextAlignment = (TextAlignment)align;
        }

        /// <summary>
        /// Sets rtb field focusable or non-focusable
        /// </summary>
        /// <param name="f">True to make rtb focusable (appear as present text input), false otherwise</param>
        public void SetFocusable(bool f)
        {
            rtbPresent.Focusable = f;
        }

        public void ScrollDown()
        {
            rtbPresent.ScrollToEnd();
        }

        public void Clear()
        {
            rtbPresent.Document.Blocks.Clear();
        }

        public bool undoRedoTriggered = false;
        public void Command(RtbCommand cmd)
        {
            switch(cmd)
            {
                case RtbCommand.copy:
                    rtbPresent.Copy();
                    break;

                case RtbCommand.cut:
                    rtbPresent.Cut();
                    break;

                case RtbCommand.paste:
                    rtbPresent.Paste();
                    break;

                case RtbCommand.undo:
                    if (rtbPresent.CanUndo)
                    {
                        // The flag is set before Undo so that TextChanged handlers can tell this
                        // change came from undo. Nothing here clears it, so the host must reset
                        // it.
                        undoRedoTriggered = true;
                        rtbPresent.Undo();
                    }
                    break;

                case RtbCommand.redo:
                    if (rtbPresent.CanRedo)
                    {
                        undoRedoTriggered = true;
                        rtbPresent.Redo();
                    }
                    break;

                case RtbCommand.selectAll:
                    rtbPresent.SelectAll();
                    break;

                case RtbCommand.caretToEnd:
                    // ContentEnd and ContentStart move the caret without changing the selection
                    // length.
                    rtbPresent.CaretPosition = rtbPresent.Document.ContentEnd;
                    break;

                case RtbCommand.caretToStart:
                    rtbPresent.CaretPosition = rtbPresent.Document.ContentStart;
                    break;
            }
        }

        public void Save(string filePath)
        {
            TextRange range = new TextRange(rtbPresent.Document.ContentStart, rtbPresent.Document.ContentEnd);
            // FileMode.Create overwrites an existing file.
            using (System.IO.FileStream fStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
            {
                // This saves plain text only. Formatting is lost.
                range.Save(fStream, DataFormats.Text);
            }

            // This is reached only if the save did not throw, so a failed save leaves modified
            // true.
            modified = false;
        }

        public void SaveRtf(string filePath)
        {
            TextRange range = new TextRange(rtbPresent.Document.ContentStart, rtbPresent.Document.ContentEnd);
            using (System.IO.FileStream fStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
            {
                range.Save(fStream, DataFormats.Rtf);
            }

            modified = false;
        }

        private void rtbPresent_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This also fires on programmatic changes such as SetText, AppendText and Clear.
            modified = true;
        }
    }
}
