/*
 * Watches an editor document on a 700 ms timer and records each detected change as a numbered
 * DocChangeInfo in changesNew, for callers to fetch by id. Each tick first compares the document
 * name, then the text, and both come from the askFor delegate. A new name adds an entry that
 * carries only the title. Changed text runs a two-level diff: paragraph hashes find the changed
 * blocks, then a character diff inside each edited paragraph yields insert and remove updates at
 * absolute offsets. A static flag lets only one tick run at a time across all instances, and
 * askFor must be set before Start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using WpfEditor;

namespace BelraFen
{
    /// <summary>
    /// Supplies the document to watch and receives the parser's change notifications; each tick may
    /// call documentToParse several times.
    /// </summary>
    public interface IDocumentParserDelegate
    {
        DocumentForm documentToParse(DocumentParser parser);
        void OnDocumentNameChangedEvent(DocumentParser parser);
        void OnDocumentContentChangedEvent(DocumentParser parser);
        /// <summary>
        /// When it returns true, the periodic rescan of unchanged text is skipped.
        /// </summary>
        bool plaintextOnly(DocumentParser parser);
    }

    public class DocumentParser
    {
        /// <summary>
        /// Must be set before Start, since every tick calls it with no null check.
        /// </summary>
        public IDocumentParserDelegate askFor;

        /// <summary>
        /// Name returned by getName and written into full-document JSON.
        /// </summary>
        private string presentedDocumentName = "";

        private string lastCheckedDocumentName = "";

        private string presentedDocumentText = "";

        /// <summary>
        /// Text as of the last diff: each tick compares against it, and it is served as the full
        /// document text.
        /// </summary>
        private string lastCheckedDocumentText = "";

        /// <summary>
        /// Counts ticks with unchanged text and is reset by every diff; it drives the periodic
        /// rescan.
        /// </summary>
        private int stillTextCounter;

        /// <summary>
        /// The parser's paragraph model, used as the old side of each paragraph diff and brought in
        /// line with the new text as the diff blocks are applied.
        /// </summary>
        private List<DocumentParagraph> paragraphs = new List<DocumentParagraph>();

        private List<DocFormatInfo> formats = new List<DocFormatInfo>();

        /// <summary>
        /// Change log where the entry for id N sits at index N - 1; it is locked while entries are
        /// added or fetched by id.
        /// </summary>
        private List<DocChangeInfo> changesNew = new List<DocChangeInfo>();

        private System.Timers.Timer changeCheckTimer;

        private bool isRunning;

        private int lastChangedParagraph;

        /// <summary>
        /// Static, so it is shared by every parser, and a tick that finds it set does nothing.
        /// </summary>
        private static bool parserInprogress;

        /// <summary>
        /// The timer repeats once started, but it does not run until Start is called.
        /// </summary>
        public DocumentParser()
        {
            this.changeCheckTimer = new System.Timers.Timer();
            this.changeCheckTimer.Elapsed += new ElapsedEventHandler(this.OnChangeCheckEvent);
            this.changeCheckTimer.Interval = 700.0;
            this.changeCheckTimer.AutoReset = true;
        }

        ~DocumentParser()
        {
            this.Stop();
        }

        /// <summary>
        /// Timer handler, run on a thread-pool thread. The name phase and the text phase have
        /// separate handlers: a failure in the name phase stops the parser, while a failure in the
        /// text phase is only logged and polling goes on.
        /// </summary>
        private void OnChangeCheckEvent(object source, EventArgs e)
        {
            if (!this.isRunning)
            {
                return;
            }
            if (DocumentParser.parserInprogress)
            {
                return;
            }
            DocumentParser.parserInprogress = true;
            try
            {
                string documentName = this.getDocumentName(this.askFor.documentToParse(this));
                // A null name or an unchanged name skips this, so one rename yields one entry.
                if (documentName != null && !this.lastCheckedDocumentName.Equals(documentName))
                {
                    this.presentedDocumentName = this.getDocumentName(this.askFor.documentToParse(this));
                    this.lastCheckedDocumentName = documentName;
                    lock (this.changesNew)
                    {
                        this.changesNew.Add(new DocChangeInfo(this.changesNew.Count + 1, this.presentedDocumentName));
                    }
                    this.askFor.OnDocumentNameChangedEvent(this);
                    Console.WriteLine("doc name change");
                }
            }
            catch
            {
                SimpleLogger.LogMessage(string.Format("{0} has been closed without noticing us.", this.presentedDocumentName));
                this.Stop();
                DocumentParser.parserInprogress = false;
                return;
            }
            try
            {
                string text = null;
                // Reads under the same lock FindChangesInText uses for its snapshot.
                lock (DocumentForm._syncLock)
                {
                    text = this.askFor.documentToParse(this).lastText.text;
                }
                // The length test is a cheap early exit before the full string comparison.
                if (this.lastCheckedDocumentText.Length != text.Length || !this.lastCheckedDocumentText.Equals(text))
                {
                    this.stillTextCounter = 0;
                    this.FindChangesInText(this.askFor.documentToParse(this));
                    this.lastCheckedDocumentText = text;
                    this.askFor.OnDocumentContentChangedEvent(this);
                }
                else
                {
                    this.stillTextCounter++;
                    // Rescans unchanged text every paragraphs.Count / 12 + 1 ticks: 120 paragraphs
                    // means every 11th quiet tick, and fewer than 12 paragraphs means every tick.
                    // Each rescan adds a change entry even if nothing differs.
                    if (!this.askFor.plaintextOnly(this) && this.stillTextCounter > this.paragraphs.Count / 12)
                    {
                        this.stillTextCounter = 0;
                        Console.WriteLine("full scan");
                        this.FindChangesInText(this.askFor.documentToParse(this));
                        this.lastCheckedDocumentText = text;
                        this.askFor.OnDocumentContentChangedEvent(this);
                    }
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.LogMessage(ex.ToString());
            }
            // Cleared on every path out of the tick, so later ticks can run.
            DocumentParser.parserInprogress = false;
        }

        /// <summary>
        /// Idempotent, and it returns true once running.
        /// </summary>
        public bool Start()
        {
            if (!this.isRunning)
            {
                this.changeCheckTimer.Start();
                this.isRunning = true;
                Console.WriteLine("changeTimer ON");
            }
            return this.isRunning;
        }

        public void Stop()
        {
            if (this.isRunning)
            {
                this.isRunning = false;
                this.changeCheckTimer.Stop();
                Console.WriteLine("changeTimer OFF");
            }
        }

        public bool enabled()
        {
            return this.isRunning;
        }

        /// <summary>
        /// Strips a case-sensitive .rtf or .txt (4 chars) or .docx (5 chars) suffix, so
        /// "Notes.docx" gives "Notes". An empty result, such as from ".txt", falls back to "Text
        /// reporting".
        /// </summary>
        private string getDocumentName(DocumentForm doc)
        {
            string fileName = Path.GetFileName(doc.currentFile);
            if (fileName.EndsWith(".rtf") || fileName.EndsWith(".txt"))
            {
                fileName = fileName.Substring(0, fileName.Length - 4);
            }
            else if (fileName.EndsWith(".docx"))
            {
                fileName = fileName.Substring(0, fileName.Length - 5);
            }
            return (fileName.Length > 0) ? fileName : "Text reporting";
        }

        /// <summary>
        /// Copies the paragraphs and their start offsets under the lock so the diff works on a
        /// stable snapshot.
        /// </summary>
        private void FindChangesInText(DocumentForm doc)
        {
            List<string> paragraphTexts = new List<string>();
            List<int> parStarts = new List<int>();
            lock (DocumentForm._syncLock)
            {
                paragraphTexts = new List<string>(doc.lastText.paragraphs);
                parStarts = new List<int>(doc.lastText.parStarts);
            }
            FindChangesInText(doc.lastText, paragraphTexts, parStarts);
        }

        /// <summary>
        /// The diff itself, on a snapshot of the editor's paragraphs (paragraphTexts) and their start
        /// offsets (parStarts); textInfo gives the format runs.
        /// </summary>
        internal void FindChangesInText(WpfTextInfo textInfo, List<string> paragraphTexts, List<int> parStarts)
        {
            // Text entries take the title of the newest entry, so they carry the latest name.
            string currentFile = "";
            if (changesNew.Last<DocChangeInfo>() != null)
            {
                currentFile = changesNew.Last<DocChangeInfo>().title;
            }
            // Every call appends exactly one entry, numbered Count + 1, even when it holds no
            // updates.
            DocChangeInfo docChangeInfo = new DocChangeInfo(this.changesNew.Count + 1, currentFile);
            int index = 0;
            string[] newTexts = new string[paragraphTexts.Count];
            // Paragraphs are compared by hash, so paragraphs with equal hashes count as unchanged.
            int[] oldHashes = new int[this.paragraphs.Count];
            int[] newHashes = new int[paragraphTexts.Count];
            foreach (DocumentParagraph paragraph in this.paragraphs)
            {
                oldHashes[index] = paragraph.getPlainTextHash();
                index++;
            }
            index = 0;
            foreach (string paragraphText in paragraphTexts)
            {
                newHashes[index] = paragraphText.GetHashCode();
                index++;
            }
            index = 0;
            foreach (string paragraphText in paragraphTexts)
            {
                newTexts[index] = paragraphText;
                index++;
            }
            // Each item says that deletedA old paragraphs from StartA were replaced by insertedB
            // new ones from StartB.
            Diff.Diff.Item[] diffs = Diff.Diff.DiffInt(oldHashes, newHashes);
            int blockIndex = 0;
            int editedCount;
            int firstRemoved;
            while (blockIndex < diffs.Length)
            {
                Diff.Diff.Item item = diffs[blockIndex];
                editedCount = 0;
                // The smaller of the two counts is paired up as edits in place, and the rest
                // become whole-paragraph removals or insertions: deletedA 3 and insertedB 1 give
                // one edit and two removals.
                if (item.insertedB <= item.deletedA)
                {
                    editedCount = item.insertedB;
                }
                else
                {
                    editedCount = item.deletedA;
                }
                if (editedCount > 0)
                {
                    for (int i = 0; i < editedCount; i++)
                    {
                        // Blocks are applied in order, so the model before this point already has
                        // the new layout and StartB indexes it. The old text must be read before
                        // setupWithText overwrites it.
                        int[] oldCodes = DocumentParagraph.DiffCharCodes(this.paragraphs[item.StartB + i].getPlainText(), false);
                        this.paragraphs[item.StartB + i].setupWithText(newTexts[item.StartB + i]);
                        int[] newCodes = DocumentParagraph.DiffCharCodes(this.paragraphs[item.StartB + i].getPlainText(), false);
                        Diff.Diff.Item[] charDiffs = Diff.Diff.DiffInt(oldCodes, newCodes);
                        StringChange[] stringChanges = new StringChange[charDiffs.Length];
                        int changeIndex = 0;
                        // Walks the character changes from the end of the paragraph back, so
                        // positions earlier in the paragraph are not moved by updates already
                        // listed.
                        for (int j = charDiffs.Length - 1; j >= 0; j--)
                        {
                            Diff.Diff.Item charDiff = charDiffs[j];
                            stringChanges[changeIndex] = new StringChange();
                            stringChanges[changeIndex].position = charDiff.StartA;
                            changeIndex++;
                            string insertedText = this.paragraphs[item.StartB + i].getPlainText().Substring(charDiff.StartB, charDiff.insertedB);
                            if (charDiff.deletedA > 0)
                            {
                                DocTextUpdate removal = new DocTextUpdate();
                                // End is inclusive: paragraph start 100, StartA 4 and deletedA 3
                                // give a removal of 104..106.
                                removal.start = parStarts[item.StartB + i] + charDiff.StartA;
                                removal.type = "remove";
                                removal.end = removal.start + charDiff.deletedA - 1;
                                docChangeInfo.updates.Add(removal);
                            }
                            if (!string.IsNullOrEmpty(insertedText))
                            {
                                DocTextUpdate insertion = new DocTextUpdate();
                                // The insertion shares the removal's start, so it fills the place
                                // just emptied.
                                insertion.start = parStarts[item.StartB + i] + charDiff.StartA;
                                insertion.text = insertedText;
                                insertion.type = "insert";
                                insertion.end = insertion.start + charDiff.insertedB - 1;
                                docChangeInfo.updates.Add(insertion);
                            }
                        }
                    }
                    this.lastChangedParagraph = item.StartA;
                }
                if (item.deletedA - editedCount > 0)
                {
                    int removeStart = 0;
                    // The offset is the summed lengths of the model paragraphs before the first
                    // removed one, and the model already reflects earlier blocks.
                    for (int k = 0; k < item.StartB + editedCount; k++)
                    {
                        removeStart += this.paragraphs[k].Length;
                    }
                    firstRemoved = item.StartB + editedCount;
                    // All removals share one start, and together they cover the summed length of
                    // the surplus paragraphs.
                    for (int l = item.StartB + item.deletedA - 1; l >= firstRemoved; l--)
                    {
                        DocTextUpdate paragraphRemoval = new DocTextUpdate();
                        paragraphRemoval.text = "";
                        paragraphRemoval.type = "remove";
                        paragraphRemoval.start = removeStart;
                        paragraphRemoval.end = paragraphRemoval.start + this.paragraphs[l].Length - 1;
                        docChangeInfo.updates.Add(paragraphRemoval);
                    }
                }
                // The model is trimmed only after the removed lengths are read; a count of 0 is a
                // no-op.
                this.paragraphs.RemoveRange(item.StartB + editedCount, item.deletedA - editedCount);
                if (item.insertedB - editedCount > 0)
                {
                    for (int m = 0; m < item.insertedB - editedCount; m++)
                    {
                        // Added paragraphs go into the model at their new index and are reported
                        // at their new start offsets.
                        this.paragraphs.Insert(item.StartB + editedCount + m, new DocumentParagraph(newTexts[item.StartB + editedCount + m]));
                        DocTextUpdate paragraphInsertion = new DocTextUpdate();
                        paragraphInsertion.text = this.paragraphs[item.StartB + editedCount + m].getPlainText();
                        paragraphInsertion.type = "insert";
                        paragraphInsertion.start = parStarts[item.StartB + editedCount + m];
                        paragraphInsertion.end = paragraphInsertion.start + paragraphInsertion.text.Length - 1;
                        docChangeInfo.updates.Add(paragraphInsertion);
                    }
                }
                blockIndex++;
            }
            // Format runs are sent once: the flag is cleared after they are added.
            if (textInfo.updateFormat && textInfo.docFormats != null)
            {
                foreach (DocFormatInfo formatInfo in textInfo.docFormats)
                {
                    DocTextUpdate formatUpdate = new DocTextUpdate();
                    formatUpdate.text = "";
                    formatUpdate.type = "format";
                    formatUpdate.inline_formats = formatInfo.formats;
                    formatUpdate.start = formatInfo.start;
                    formatUpdate.end = formatInfo.end;
                    docChangeInfo.updates.Add(formatUpdate);
                }
                textInfo.updateFormat = false;
            }
            lock (this.changesNew)
            {
                this.changesNew.Add(docChangeInfo);
            }
        }

        internal string getName()
        {
            return this.presentedDocumentName;
        }

        /// <summary>
        /// An id of -1 returns the whole current text, tagged with the current change count. Any
        /// other id returns that entry, or "{}" if the newest entry is not numbered higher than id
        /// - 1.
        /// </summary>
        internal string getJsonForRevNew(List<DocFormatInfo> docFormatInfos, int lastChangeId = -1)
        {
            if (lastChangeId == -1)
            {
                DocFullInfo value = new DocFullInfo(this.changesNew.Count, this.presentedDocumentName);
                value.text = this.lastCheckedDocumentText;
                return Newtonsoft.Json.JsonConvert.SerializeObject(value);
            }
            int index = lastChangeId - 1;
            lock (this.changesNew)
            {
                if (this.changesNew.Count > 0 && this.changesNew[this.changesNew.Count - 1].version > index)
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(this.changesNew[index]);
                }
            }
            return "{}";
        }

        /// <summary>
        /// Fetches entry ID (1-based) and sets IsLast when it is the newest: with 3 entries, ID 3
        /// gives index 2 and IsLast true. It returns null when no entry is numbered ID or higher.
        /// </summary>
        internal DocChangeInfo GetDataForTelrafenOnline(int ID, ref bool IsLast)
        {
            IsLast = false;
            int index = ID - 1;
            lock (this.changesNew)
            {
                if (this.changesNew.Count > 0)
                {
                    if (this.changesNew[this.changesNew.Count - 1].version >= ID)
                    {
                        if (index >= this.changesNew.Count - 1)
                        {
                            IsLast = true;
                        }
                        return this.changesNew[index];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Pairs the last diffed text with the current change count, read without the changesNew
        /// lock.
        /// </summary>
        public CURRENT_DOC GetCurDoc()
        {
            CURRENT_DOC result = new CURRENT_DOC();
            result.id = this.changesNew.Count;
            result.text = this.lastCheckedDocumentText;
            return result;
        }

        /// <summary>
        /// Equals the number of the newest entry.
        /// </summary>
        public int GetCurrentChangeID()
        {
            return this.changesNew.Count;
        }
    }

    public class StringChange
    {
        public int position;

        public int deleted;

        public string inserted;
    }
}
