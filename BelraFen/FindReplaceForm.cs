/*
 * Runs find and replace over the WPF rich text box that the owning DocumentForm exposes. Each
 * search rebuilds a plain-text copy of the document, plus a table that maps each text run's
 * starting index to its TextPointer. The static helpers search that string, and GetPointer and
 * GetTextIndex translate between string indexes and document positions. Closing the window only
 * hides it, so it can be reused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FlowDocument = System.Windows.Documents.FlowDocument;
using LineBreak = System.Windows.Documents.LineBreak;
using LogicalDirection = System.Windows.Documents.LogicalDirection;
using Paragraph = System.Windows.Documents.Paragraph;
using TextPointer = System.Windows.Documents.TextPointer;
using TextPointerContext = System.Windows.Documents.TextPointerContext;
using TextRange = System.Windows.Documents.TextRange;

namespace BelraFen
{
    /// <summary>
    /// Find and replace in the editor's document. The search runs on the document's plain text
    /// (paragraphs and line breaks as "\n") from the end of the selection to the end, then
    /// wraps round to the start; a match is selected in the editor.
    /// </summary>
    public class FindReplaceForm : Form
    {
        DocumentForm documentForm;

        public TextBox txtSearchTerm;
        private TextBox txtReplaceTerm;
        private Label lblSearchTerm;
        private Label lblReplaceTerm;
        private CheckBox chkMatchCase;
        private CheckBox chkWholeWord;
        private Button btnFindNext;
        private Button btnReplace;
        private Button btnReplaceAll;
        private Button btnClose;

        public FindReplaceForm(DocumentForm form)
        {
            InitializeComponent();
            this.documentForm = form;
            // As owner, the document window keeps this tool window above itself and minimizes it
            // along with itself.
            this.Owner = form;
        }

        public void btnFindNext_Click(object sender, EventArgs e)
        {
            FindNext(txtSearchTerm.Text);
        }

        /// <summary>
        /// Selects the next occurrence of the term after the selection, wrapping round to the
        /// start of the document.
        /// </summary>
        public void FindNext(string term)
        {
            // An empty term would match at every index, so no search is made.
            if (string.IsNullOrEmpty(term))
            {
                return;
            }
            var rtb = documentForm.wpfrtb.rtb;
            var starts = new List<int>();
            var pointers = new List<TextPointer>();
            string text = GetDocumentText(rtb.Document, starts, pointers);
            // Searching from the selection end skips a match that is already selected. For
            // example, with "cat" selected at 4–7 the search resumes at 7.
            int from = GetTextIndex(rtb.Selection.End, text, starts, pointers);
            int index = FindInText(text, term, from, chkMatchCase.Checked, chkWholeWord.Checked);
            if (index < 0)
            {
                NotFound();
                return;
            }
            TextPointer start = GetPointer(index, false, starts, pointers);
            rtb.IsInactiveSelectionHighlightEnabled = true;
            rtb.Selection.Select(start, GetPointer(index + term.Length, true, starts, pointers));
            start.Paragraph?.BringIntoView();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            string term = txtSearchTerm.Text;
            var rtb = documentForm.wpfrtb.rtb;
            // The selection is replaced only when it is the term (a previous Find selected it);
            // then the next one is found.
            if (IsMatch(rtb.Selection.Text, term, chkMatchCase.Checked))
            {
                // Setting Selection.Text replaces the selected content. Collapsing the selection
                // to its end then makes FindNext start after the inserted text, so a replacement
                // that contains the term is not found again at once.
                rtb.Selection.Text = txtReplaceTerm.Text;
                rtb.Selection.Select(rtb.Selection.End, rtb.Selection.End);
            }
            FindNext(term);
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            string term = txtSearchTerm.Text;
            if (string.IsNullOrEmpty(term))
            {
                return;
            }
            var rtb = documentForm.wpfrtb.rtb;
            var starts = new List<int>();
            var pointers = new List<TextPointer>();
            string text = GetDocumentText(rtb.Document, starts, pointers);
            List<int> found = FindAll(text, term, chkMatchCase.Checked, chkWholeWord.Checked);
            if (found.Count == 0)
            {
                NotFound();
                return;
            }
            // From the last match back, so the positions of the earlier ones stay where they were.
            rtb.BeginChange();
            for (int i = found.Count - 1; i >= 0; i--)
            {
                new TextRange(GetPointer(found[i], false, starts, pointers), GetPointer(found[i] + term.Length, true, starts, pointers)).Text = txtReplaceTerm.Text;
            }
            // EndChange closes the block that BeginChange opened, so all the replacements form a
            // single change that is undone as one.
            rtb.EndChange();
        }

        private void NotFound()
        {
            // The message box is owned by this dialog while it is shown and by the document window
            // otherwise, so it appears over whichever window is visible.
            MessageBox.Show(this.Visible ? this : (IWin32Window)documentForm, GlobalStrings.FindAndReplace_NotFound, GlobalStrings.FindAndReplace_NotFoundTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Index of the first match at or after from; if there is none, the first match from the
        /// start (wrap-around). -1 when the text has no match.
        /// </summary>
        internal static int FindInText(string text, string term, int from, bool matchCase, bool wholeWord)
        {
            // from is clamped to 0..text.Length because IndexOf throws for a start beyond the
            // string. For example, from 50 in a 40-character text searches from 40, finds nothing,
            // and then wraps.
            int index = FindFrom(text, term, Math.Min(Math.Max(from, 0), text.Length), matchCase, wholeWord);
            // The second pass is needed only when the first did not start at 0. If the selected
            // match is the only one, the wrap finds it again.
            if (index < 0 && from > 0)
            {
                index = FindFrom(text, term, 0, matchCase, wholeWord);
            }
            return index;
        }

        /// <summary>
        /// Start indexes of all matches that do not overlap, left to right.
        /// </summary>
        internal static List<int> FindAll(string text, string term, bool matchCase, bool wholeWord)
        {
            var found = new List<int>();
            int index = FindFrom(text, term, 0, matchCase, wholeWord);
            while (index >= 0)
            {
                found.Add(index);
                // Resuming after the whole match keeps results from overlapping: "aa" in "aaaa"
                // gives 0 and 2, not 0, 1 and 2.
                index = FindFrom(text, term, index + term.Length, matchCase, wholeWord);
            }
            return found;
        }

        /// <summary>
        /// Whether the selected text is the term (the selection Replace replaces).
        /// </summary>
        internal static bool IsMatch(string selected, string term, bool matchCase)
        {
            return !string.IsNullOrEmpty(term) && string.Equals(selected, term, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        // A whole word has no letter, digit or '_' right before or after it.
        private static int FindFrom(string text, string term, int from, bool matchCase, bool wholeWord)
        {
            StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int index = text.IndexOf(term, from, comparison);
            // With wholeWord set, a hit next to a word character is rejected and the search goes
            // on one character later. For example, "cat" in "concat cat" first hits 3, which
            // follows "n", and then returns 7.
            while (wholeWord && index >= 0 &&
                ((index > 0 && IsWordChar(text[index - 1])) || (index + term.Length < text.Length && IsWordChar(text[index + term.Length]))))
            {
                index = index + 1 < text.Length ? text.IndexOf(term, index + 1, comparison) : -1;
            }
            return index;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        /// <summary>
        /// Plain text of the document. Each run of text is recorded with its index in the text
        /// (starts) and its position in the document (pointers).
        /// </summary>
        private static string GetDocumentText(FlowDocument document, List<int> starts, List<TextPointer> pointers)
        {
            var sb = new StringBuilder();
            TextPointer position = document.ContentStart;
            while (position != null)
            {
                TextPointerContext context = position.GetPointerContext(LogicalDirection.Forward);
                // Each run is added whole, and its pointer is the position just before its first
                // character, so any index inside the run is that pointer plus an offset.
                if (context == TextPointerContext.Text)
                {
                    starts.Add(sb.Length);
                    pointers.Add(position);
                    sb.Append(position.GetTextInRun(LogicalDirection.Forward));
                }
                else if ((context == TextPointerContext.ElementEnd && position.GetAdjacentElement(LogicalDirection.Forward) is Paragraph) ||
                    (context == TextPointerContext.ElementStart && position.GetAdjacentElement(LogicalDirection.Forward) is LineBreak))
                {
                    // A paragraph end and a LineBreak start each add one "\n" that belongs to no
                    // run. This shifts the text indexes of later runs by one, while their pointers
                    // stay exact.
                    sb.Append('\n');
                }
                position = position.GetNextContextPosition(LogicalDirection.Forward);
            }
            return sb.ToString();
        }

        // The document position of a text index; an end index belongs to the run it ends.
        private static TextPointer GetPointer(int index, bool isEnd, List<int> starts, List<TextPointer> pointers)
        {
            // Walks to the last run that starts at or before index, or strictly before it for an
            // end. For example, with runs at 0 and 5, index 5 as a start is run 1 offset 0, and as
            // an end it is run 0 offset 5.
            int run = 0;
            while (run + 1 < starts.Count && (isEnd ? starts[run + 1] < index : starts[run + 1] <= index))
            {
                run++;
            }
            return pointers[run].GetPositionAtOffset(index - starts[run]);
        }

        // The text index of a document position: inside a run, or at the start of the next one.
        private static int GetTextIndex(TextPointer position, string text, List<int> starts, List<TextPointer> pointers)
        {
            // offset is the distance from the run's start to position. When it is zero or
            // negative, the position lies before this run (for example, in a gap after a paragraph
            // end), so the run's own start is returned.
            for (int run = 0; run < pointers.Count; run++)
            {
                int runEnd = run + 1 < starts.Count ? starts[run + 1] : text.Length;
                int offset = pointers[run].GetOffsetToPosition(position);
                if (offset <= 0)
                {
                    return starts[run];
                }
                if (offset <= runEnd - starts[run])
                {
                    return starts[run] + offset;
                }
            }
            // A position after the last run maps to the text end. From there FindInText finds
            // nothing and wraps to the start.
            return text.Length;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void FindReplaceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DocumentForm keeps this form for Find next, so closing only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            this.lblSearchTerm = new Label();
            this.txtSearchTerm = new TextBox();
            this.lblReplaceTerm = new Label();
            this.txtReplaceTerm = new TextBox();
            this.chkMatchCase = new CheckBox();
            this.chkWholeWord = new CheckBox();
            this.btnFindNext = new Button();
            this.btnReplace = new Button();
            this.btnReplaceAll = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblSearchTerm, txtSearchTerm
            // 
            this.lblSearchTerm.AutoSize = true;
            this.lblSearchTerm.Location = new Point(12, 15);
            this.lblSearchTerm.Name = "lblSearchTerm";
            this.lblSearchTerm.Text = "Find what:";
            this.txtSearchTerm.Location = new Point(100, 12);
            this.txtSearchTerm.Name = "txtSearchTerm";
            this.txtSearchTerm.Size = new Size(220, 20);
            this.txtSearchTerm.TabIndex = 0;
            // 
            // lblReplaceTerm, txtReplaceTerm
            // 
            this.lblReplaceTerm.AutoSize = true;
            this.lblReplaceTerm.Location = new Point(12, 45);
            this.lblReplaceTerm.Name = "lblReplaceTerm";
            this.lblReplaceTerm.Text = "Replace with:";
            this.txtReplaceTerm.Location = new Point(100, 42);
            this.txtReplaceTerm.Name = "txtReplaceTerm";
            this.txtReplaceTerm.Size = new Size(220, 20);
            this.txtReplaceTerm.TabIndex = 1;
            // 
            // chkMatchCase, chkWholeWord
            // 
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Location = new Point(12, 76);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.TabIndex = 2;
            this.chkMatchCase.Text = "Match case";
            this.chkWholeWord.AutoSize = true;
            this.chkWholeWord.Location = new Point(12, 100);
            this.chkWholeWord.Name = "chkWholeWord";
            this.chkWholeWord.TabIndex = 3;
            this.chkWholeWord.Text = "Match whole word only";
            // 
            // buttons
            // 
            this.btnFindNext.Location = new Point(332, 10);
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Size = new Size(100, 24);
            this.btnFindNext.TabIndex = 4;
            this.btnFindNext.Text = "Find next";
            this.btnFindNext.Click += new EventHandler(this.btnFindNext_Click);
            this.btnReplace.Location = new Point(332, 40);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new Size(100, 24);
            this.btnReplace.TabIndex = 5;
            this.btnReplace.Text = "Replace";
            this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
            this.btnReplaceAll.Location = new Point(332, 70);
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Size = new Size(100, 24);
            this.btnReplaceAll.TabIndex = 6;
            this.btnReplaceAll.Text = "Replace all";
            this.btnReplaceAll.Click += new EventHandler(this.btnReplaceAll_Click);
            this.btnClose.Location = new Point(332, 100);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(100, 24);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FindReplaceForm
            // 
            this.AcceptButton = this.btnFindNext;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(444, 136);
            this.Controls.Add(this.lblSearchTerm);
            this.Controls.Add(this.txtSearchTerm);
            this.Controls.Add(this.lblReplaceTerm);
            this.Controls.Add(this.txtReplaceTerm);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(this.chkWholeWord);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnReplaceAll);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FindReplaceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Find and replace";
            this.FormClosing += new FormClosingEventHandler(this.FindReplaceForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
