/*
 * Lists the keyboard shortcuts of the application's menus in a read-only grid and prints them. The
 * constructor walks the menus of the DocumentForm and of the forms it holds, adding a bold header
 * row per menu or tagged item and an indented row per item with a shortcut, then drops headers
 * left with nothing under them. Printing turns the grid rows into an HTML file and loads it into
 * the WebBrowser control. Once the file has loaded, it overwrites the Internet Explorer page setup
 * values in the registry and opens the browser's print dialog; closing puts those values back. A
 * second path lays the rows out in a RichTextBox for printDocument1, inserting page breaks between
 * sections, and prints it page by page.
 */
namespace BelraFen
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Web;
    using System.Windows.Forms;
    using BelraFen.Components;
    using BelraFen.Properties;
    using Microsoft.Win32;
    using Message = Shortcuts.Message;

    public partial class ShortcutsHelpForm : Form
    {
        /// <summary>
        /// Three spaces indent each shortcut row under its header in the grid and the HTML; the
        /// RichTextBox layout cuts exactly this many characters back off, so the two must stay in
        /// step.
        /// </summary>
        private const string PREFIX_SHORTCUT_TEXT = "   ";

        /// <summary>
        /// Page setup key under the current user from which the WebBrowser print dialog takes its
        /// header, footer and background option.
        /// </summary>
        private const string keyName = @"Software\Microsoft\Internet Explorer\PageSetup";
        /// <summary>
        /// Values recorded from that key before printing; null means the value was absent, which
        /// btnClose_Click turns into a delete rather than a write.
        /// </summary>
        private string printFooter = null; 
        private string printHeader = null;
        private string printBackground = null;
        // Set once printing has recorded and overwritten the page setup, until it is restored.
        private bool pageSetupRecorded = false;

        private MyRichTextBox rtbPrint;
        private DocumentForm documentForm;
        /// <summary>
        /// Character position in rtbPrint where the next printed page starts; reset to 0 in
        /// printDocument1_BeginPrint and advanced by each PrintPage.
        /// </summary>
        int checkPrint;

        public ShortcutsHelpForm(DocumentForm form)
        {
            this.InitializeComponent();

            this.documentForm = form;
            this.rtbPrint = new MyRichTextBox();
            // Location is only honoured with a Manual start position, so this is set first. The
            // form is then centred over the document form: a form 800 wide at X 100 and a help
            // form 400 wide give X = 100 + (800 - 400) / 2 = 300.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(form.Location.X + (form.Width - this.Width) / 2, form.Location.Y + (form.Height - this.Height) / 2);

            // The grid is filled once per instance, and a user close only hides the form, so a
            // reopened form shows the same rows. Headers can only be pruned after every menu has
            // been added.
            this.addAllShortcuts();
            
            this.clearHeaderWithoutShortcuts();

            // Printing continues in BrowserDocumentCompleted once the HTML file set as the
            // browser's Url has loaded.
            this.wb.DocumentCompleted += BrowserDocumentCompleted;
        }

        /// <summary>
        /// Puts back the page setup values recorded before printing, if printing changed them. A
        /// null field means the value did not exist, so that value is deleted instead.
        /// DeleteValue throws when the value does not exist, and that exception is ignored.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            //restore orginal Page setup settings
            using (RegistryKey pagesetup = Registry.CurrentUser.OpenSubKey(keyName, true))
            {
                if (pagesetup != null && pageSetupRecorded)
                {
                    if (printFooter != null)
                    {
                        pagesetup.SetValue("footer", printFooter);
                    }
                    else
                    {
                        try
                        {
                            pagesetup.DeleteValue("footer");
                        }
                        catch
                        {
                        }
                    }

                    if (printHeader != null)
                    {
                        pagesetup.SetValue("header", printHeader);
                    }
                    else
                    {
                        try
                        {
                            pagesetup.DeleteValue("header");
                        }
                        catch
                        {
                        }
                    }

                    if (printBackground != null)
                    {
                        pagesetup.SetValue("Print_Background", printBackground);
                    }
                    else
                    {
                        try
                        {
                            pagesetup.DeleteValue("Print_Background");
                        }
                        catch
                        {
                        }
                    }
                    // Clearing the record makes a later call, such as the one FormClosing makes
                    // through Close, leave the registry alone, and lets the next print record the
                    // values afresh.
                    printFooter = printHeader = printBackground = null;
                    pageSetupRecorded = false;
                }
            }

            // Close raises FormClosing, which hides the form instead of closing it when the reason
            // is a user close.
            this.Close();
        }

        /// <summary>
        /// The order of these calls sets the order of sections in the grid and in print. The main
        /// menu gets no header row of its own; each other menu gets one from its Text, and
        /// header-tagged items inside any menu add more.
        /// </summary>
        private void addAllShortcuts()
        {
            // main menu
            this.addShortcutsFromMenu(this.documentForm.MenuStrip1.Items);

            // messageForm menu
            this.addHeader(documentForm.messagesForm.popupMenuMessages.Text);
            this.addShortcutsFromMenu(this.documentForm.messagesForm.popupMenuMessages.Items);

            // ShortcutsTreeForm
            this.addHeader(documentForm.shortcutsForm.popupMenuTreeView.Text);
            this.addShortcutsFromMenu(this.documentForm.shortcutsForm.popupMenuTreeView.Items);

            // ShortcutsGridForm
            this.addHeader(documentForm.shortcutsForm.popupMenuGridView.Text);
            this.addShortcutsFromMenu(this.documentForm.shortcutsForm.popupMenuGridView.Items);

            // PresentationForm
            this.addHeader(documentForm.presentationScreen.menuStrip1.Text);
            this.addShortcutsFromMenu(this.documentForm.presentationScreen.menuStrip1.Items);

            // SendMessageForm
            SendMessageForm sendMessageForm = new SendMessageForm(this.documentForm, new Message());
            // A throwaway SendMessageForm is built only to read its menu and is disposed straight
            // after.
            this.addHeader(sendMessageForm.menuStrip1.Text);
            this.addShortcutsFromMenu(sendMessageForm.menuStrip1.Items);
            sendMessageForm.Dispose();

            //ScriptedPlayerForm
            this.addHeader(documentForm.scriptedPlayerForm.menuStrip1.Text);
            this.addShortcutsFromMenu(this.documentForm.scriptedPlayerForm.menuStrip1.Items);
        }

        /// <summary>
        /// The rows to remove are collected first and removed afterwards, because removing rows
        /// while enumerating Rows would change the collection under the loop.
        /// </summary>
        private void clearHeaderWithoutShortcuts()
        {
            // remove header without shortcuts, bacause all rows without shortcuts have been removed
            int indexLastHeader = -20;
            // indexLastHeader starts below -1 so that a header at row 0 never counts as following
            // another header; starting at -1 would give -1 + 1 == 0 and queue index -1 for
            // removal.
            List<int> toRemoveIndex = new List<int>();
            foreach (DataGridViewRow row in dtvHelpShortcuts.Rows)
            {
                // A header is empty when the next header comes right after it. For rows header 0,
                // header 1, item 2, header 3 as the last row, index 0 is queued at row 1 and index
                // 3 by the check below, giving [3, 0].
                if (row.Tag != null && row.Tag.ToString() == "header")
                {
                    if (indexLastHeader + 1 == row.Index)
                    {
                        // Inserting at the front keeps the list in descending order, so removing a
                        // higher index first never shifts a lower one still waiting to be removed.
                        toRemoveIndex.Insert(0, indexLastHeader);
                    }

                    indexLastHeader = row.Index;
                }
            }

            // Remove empty header at the bottom of the grid (no elements added after that header)
            if (indexLastHeader == dtvHelpShortcuts.RowCount - 1)
            {
                toRemoveIndex.Insert(0, indexLastHeader);
            }

            foreach (int i in toRemoveIndex)
            {
                dtvHelpShortcuts.Rows.RemoveAt(i);
            }
        }

        private void addShortcut(ToolStripMenuItem item)
        {
            // The ampersands that mark mnemonics are stripped, and KeysConverter turns the key
            // combination into text such as Ctrl+S.
            this.addShortcut(item.Text.Replace("&", ""), new KeysConverter().ConvertToString(item.ShortcutKeys));
        }

        private void addShortcut(string text, string shortcut)
        {
            // Spacing the plus signs makes the shortcut read as Ctrl + S in the grid and in print.
            shortcut = shortcut.Replace("+", " + ");
            this.dtvHelpShortcuts.Rows.Add(PREFIX_SHORTCUT_TEXT + text, shortcut);
        }

        private void addHeader(string text)
        {
            // Only the first cell gets a value; the shortcut cell of a header stays empty.
            int index = this.dtvHelpShortcuts.Rows.Add(text);
            DataGridViewRow row = this.dtvHelpShortcuts.Rows[index];
            // The column header style is cloned so that the padding and font changes below leave
            // the grid's own header style untouched.
            row.DefaultCellStyle = this.dtvHelpShortcuts.ColumnHeadersDefaultCellStyle.Clone();
            // The "header" tag is how pruning and both print paths tell header rows from shortcut
            // rows.
            row.Tag = "header";
            row.Height *= 2;
            row.DefaultCellStyle.Padding = new Padding(5, 10, 5, 2);
            Font oldFont = row.DefaultCellStyle.Font;
            // The header font is the column header font made bold and half a point larger, so 9pt
            // becomes 9.5pt bold.
            row.DefaultCellStyle.Font = new Font(oldFont.FontFamily, oldFont.Size + 0.5f, FontStyle.Bold);
        }

        /// <summary>
        /// Walks the menu tree depth first, so submenu entries follow their parent item.
        /// </summary>
        private void addShortcutsFromMenu(ToolStripItemCollection items)
        {
            if (items.Count > 0)
            {
                foreach (var el in items)
                {
                    // An exception while handling one item is swallowed. If it is thrown before
                    // the recursive call, that item's submenu is skipped too, and the loop goes on
                    // with the next item.
                    try
                    {
                        // Separators and other non-menu items add nothing and are not descended
                        // into.
                        if (el is ToolStripMenuItem)
                        {
                            ToolStripMenuItem item = el as ToolStripMenuItem;

                            // An item tagged "hide hotkey" is left out of the list, but its
                            // submenu is still walked.
                            if (item.Tag == null || item.Tag.ToString() != "hide hotkey")
                            {
                                string shortcut = new KeysConverter().ConvertToString(item.ShortcutKeys);

                                // The first matching case wins. A "tagText" item is listed under
                                // its Tag text with its display string; next comes any item with a
                                // non-empty display string, then one whose real shortcut keys are
                                // shown. Only otherwise does a header-tagged item become a header
                                // row.
                                if (item.Text != null &&
                                   item.Text == "tagText" &&
                                    item.ShortcutKeyDisplayString != null)
                                {
                                    this.addShortcut(item.Tag.ToString(), item.ShortcutKeyDisplayString);
                                }
                                else if (
                                    item.ShortcutKeyDisplayString != null &&
                                    item.ShortcutKeyDisplayString.Length > 0)
                                {
                                    this.addShortcut(item.Text.Replace("&", ""), item.ShortcutKeyDisplayString);
                                }
                                else if (item.ShowShortcutKeys && shortcut.Length > 0 && shortcut != "None")
                                {
                                    // KeysConverter renders an empty key combination as "None",
                                    // which the condition above excludes.
                                    this.addShortcut(item);
                                }
                                else if (item.Tag != null && item.Tag.ToString() == "header")
                                {
                                    this.addHeader(item.Text.Replace("&", ""));
                                }
                            }

                            this.addShortcutsFromMenu(item.DropDownItems);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // rtbPrint.Print is given the start position and the text end, and its result is kept
            // as the start of the following page; another page is requested while that position is
            // short of the text length.
            this.checkPrint = this.rtbPrint.Print(this.checkPrint, this.rtbPrint.TextLength, e);

            if (this.checkPrint < this.rtbPrint.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled until BrowserDocumentCompleted has shown the print
                // dialog, or until an exception here re-enables it.
                this.btnPrint.Enabled = false;

                // Load shortcuts view into web browser and print
                string printHtmlTop = Resources.print;
                string printHtmlBottom = "</div><h3>" + GlobalStrings.Printed_URL + "</h3></div></div></body></html>";
                // The HTML goes to a fixed file name in the temp folder, so each print overwrites
                // the previous file.
                string printHtmlFile = JSUtilities.Utils.pathTemp + "print.html";

                string shortcuts = "";
                // number counts the shortcut rows since the last header; a table is closed before
                // a new header only when rows were written into it.
                int number = 0;
                foreach (DataGridViewRow row in this.dtvHelpShortcuts.Rows)
                {
                    if (row.Tag != null && row.Tag.ToString() == "header")
                    {
                        if (number > 0)
                        {
                            shortcuts += "</table>";
                        }

                        number = 0;
                        // Each header opens its own table with a heading cell spanning both
                        // columns. A header File followed by Save with Ctrl + S gives one table
                        // holding a File heading row and a row with the indented Save and Ctrl +
                        // S.
                        shortcuts += "<table class=\"block2\"><tr><td class=\"block1\" colspan=\"2\">" + row.Cells[0].Value?.ToString() + "</td></tr>";
                    }
                    else
                    {
                        number++;
                        shortcuts += "<tr><td style=\"width: 4.5cm; \">" + row.Cells[0].Value?.ToString() + "</td ><td>" + row.Cells[1].Value?.ToString() + "</td></tr>";
                    }
                }
                // Closes the last table.
                shortcuts += "</table>";

                File.WriteAllText(printHtmlFile, printHtmlTop + shortcuts + printHtmlBottom);

                this.wb.Url = new Uri(printHtmlFile); // will call BrowserDocumentCompleted after loading
            }
            catch (Exception ex)
            {
                this.btnPrint.Enabled = true;
                MessageBox.Show(ex.Message, GlobalStrings.Exception_Error);
            }
        }

        private void BrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted also fires for frames inside a page; only the event for the
            // document at the browser's own Url goes on to print.
            if (e.Url.AbsolutePath != ((WebBrowser)sender).Url.AbsolutePath)
            {
                return;
            }

            // Records the current values before overwriting them, so btnClose can restore them; a
            // later print before the restore keeps the first record. Printing then runs with an
            // empty header and footer and with backgrounds.
            using (RegistryKey pagesetup = Registry.CurrentUser.OpenSubKey(keyName, true))
            {
                // Without the key, nothing is recorded or changed, and the print dialog opens with
                // the current page setup.
                if (pagesetup != null)
                {
                    if (!pageSetupRecorded)
                    {
                        var footer = pagesetup.GetValue("footer");
                        if (footer != null)
                        {
                            printFooter = footer.ToString();
                        }

                        var header = pagesetup.GetValue("header");
                        if (header != null)
                        {
                            printHeader = header.ToString();
                        }

                        var bgr = pagesetup.GetValue("Print_Background");
                        if (bgr != null)
                        {
                            printBackground = bgr.ToString();
                        }
                    }

                    pagesetup.SetValue("footer", string.Empty);
                    pagesetup.SetValue("header", string.Empty);
                    pagesetup.SetValue("Print_Background", "yes");
                    pageSetupRecorded = true;
                }
            }

            // ShowPrintDialog opens the browser's own print dialog for the loaded HTML; the
            // overwritten page setup stays in place until the form is closed.
            wb.ShowPrintDialog();
            btnPrint.Enabled = true;
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // The printable area is in hundredths of an inch, and 100 is taken off each side. w
            // limits the width of a printed line, and h limits the estimated height of a page.
            int w = (int)this.printDocument1.DefaultPageSettings.PrintableArea.Width - 100;
            int h = (int)this.printDocument1.DefaultPageSettings.PrintableArea.Height - 100;

            float heightPage = 0;
            float heightPagePlus = 0;
            // Heights and widths are measured with a Graphics made from a 1 by 1 bitmap, not the
            // printer, so page breaks follow these estimates.
            Bitmap bitmap = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(bitmap);

            this.rtbPrint.Clear();

            Font f = this.rtbPrint.Font;
            Font fh1 = this.rtbPrint.Font;
            Font fh2 = this.rtbPrint.Font;
            Font fh0 = this.rtbPrint.Font;
            try
            {
                // Each font is derived from f after this line. f is the base size doubled and
                // bold; fh1, fh2 and fh0 are 1.2, 0.5 and 1.6 times f, so a 10pt base gives 20
                // bold, 24, 10 and 32. A font that cannot be made keeps its previous value.
                f = new Font(f.FontFamily, f.Size * 2, FontStyle.Bold); //header
            }
            catch
            {
            }

            try
            {
                fh1 = new Font(f.FontFamily, f.Size * 1.2f); // shortcuts type
            }
            catch
            {
            }

            try
            {
                fh2 = new Font(f.FontFamily, f.Size / 2); // blank line
            }
            catch
            {
            }

            try
            {
                fh0 = new Font(f.FontFamily, f.Size * 1.6f); // all shortcuts description
            }
            catch
            {
            }

            this.rtbPrint.SelectionFont = fh0;
            this.rtbPrint.AppendText(GlobalStrings.ShortcutsHelp_PrintPageTitle + Environment.NewLine + Environment.NewLine);
            // heightPage holds the estimated height of everything before the current section, and
            // heightPagePlus the height of the current section so far.
            heightPage += g.MeasureString(GlobalStrings.ShortcutsHelp_PrintPageTitle + Environment.NewLine + Environment.NewLine, fh0).Height;

            this.rtbPrint.SelectionFont = f;
            string tabs = "";
            // The width of four tabs in f marks the column where item names start.
            string spacetext = "\t\t\t\t";
            SizeF spacesize = g.MeasureString(spacetext, f);
            SizeF paddedSize;
            int sectionNumber = 0;
            string txtname, txtvalue;
            foreach (DataGridViewRow row in this.dtvHelpShortcuts.Rows)
            {
                if (row.Tag != null && row.Tag.ToString() == "header")
                {
                    ++sectionNumber;
                    heightPage += heightPagePlus;
                    heightPagePlus = 0;

                    this.rtbPrint.SelectionFont = fh1;
                    // A numbered marker goes in front of every section; it becomes a page break
                    // only if the section overflows the page, and is removed otherwise.
                    this.rtbPrint.AppendText("#newpage" + sectionNumber.ToString() + "#");
                    this.rtbPrint.SelectionFont = fh1;
                    this.rtbPrint.AppendText(Environment.NewLine + row.Cells[0].Value?.ToString() + Environment.NewLine);
                    this.rtbPrint.SelectionFont = fh2;
                    this.rtbPrint.AppendText(Environment.NewLine);

                    heightPagePlus += g.MeasureString(Environment.NewLine + row.Cells[0].Value?.ToString() + Environment.NewLine, fh1).Height;
                    heightPagePlus += g.MeasureString(Environment.NewLine, fh2).Height;
                }
                else
                {
                    this.rtbPrint.SelectionFont = f;
                    // The indent added in the grid is cut off again here.
                    txtname = row.Cells[0].Value.ToString().Substring(PREFIX_SHORTCUT_TEXT.Length);
                    txtvalue = row.Cells[1].Value.ToString();
                    // Shortcut text is padded to at least 6 characters, and text longer than 14 to
                    // at least 18, so F5 becomes F5 followed by four spaces.
                    while (txtvalue.Length < 6)
                    {
                        txtvalue += " ";
                    }

                    if (txtvalue.Length > 14)
                    {
                        while (txtvalue.Length < 18)
                        {
                            txtvalue += " ";
                        }
                    }

                    tabs = "";
                    // Tabs are added until the padded shortcut is at least as wide as four tabs,
                    // so the names line up after it.
                    paddedSize = g.MeasureString(txtvalue + tabs, f);
                    while (paddedSize.Width < spacesize.Width)
                    {
                        tabs += "\t";
                        paddedSize = g.MeasureString(txtvalue + tabs, f);
                    }

                    string line = txtvalue + tabs + txtname;
                    // A line wider than w is cut at the last space before the widest prefix that
                    // fits. The cut part is written, and the rest carries on after five tabs so
                    // that it sits under the names column.
                    while (g.MeasureString(line, f).Width > w)
                    {
                        int j = line.Length;
                        string fitting = line.Substring(0, j);
                        while (g.MeasureString(fitting, f).Width > w)
                        {
                            j--;
                            fitting = line.Substring(0, j);
                        }

                        int breakIndex = line.LastIndexOf(" ", j - 1);
                        this.rtbPrint.SelectionFont = f;
                        this.rtbPrint.AppendText(line.Substring(0, breakIndex) + Environment.NewLine);
                        heightPagePlus += g.MeasureString(line.Substring(0, breakIndex) + Environment.NewLine, f).Height;
                        line = spacetext + "\t" + line.Substring(breakIndex + 1);
                    }

                    this.rtbPrint.SelectionFont = f;
                    this.rtbPrint.AppendText(line + Environment.NewLine);
                    heightPagePlus += g.MeasureString(line + Environment.NewLine, f).Height;
                }

                // When the estimate passes h, the current section's marker loses its number so the
                // section starts a new page. The height of earlier sections restarts at 0, while
                // this section's own height is still carried into the next.
                if (heightPage + heightPagePlus > h)
                {
                    this.rtbPrint.Rtf = this.rtbPrint.Rtf.Replace("#newpage" + sectionNumber.ToString() + "#", "#newpage# ");
                    heightPage = 0;
                }
            }

            // Numbered markers of the sections that fit are removed; counting from 1 to
            // sectionNumber covers every marker written.
            for (int i = 1; i <= sectionNumber; i++)
            {
                this.rtbPrint.Rtf = this.rtbPrint.Rtf.Replace("#newpage" + i.ToString() + "#", string.Empty);
            }

            // Each remaining unnumbered marker becomes the RTF page-break control word; the space
            // left after it by the replacement above ends that word before the text that follows.
            this.rtbPrint.Rtf = this.rtbPrint.Rtf.Replace("#newpage#", "\\page");
            this.rtbPrint.Rtf = this.rtbPrint.Rtf.Replace("\\b0\\fs17 ", string.Empty);

            // PrintPage starts from the first character.
            this.checkPrint = 0;
            g.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// A user close hides the form and cancels closing, so the instance and its filled grid are
        /// kept for the next showing. However the form closes, a page setup changed by printing is
        /// restored through btnClose_Click; its own Close finds nothing left to restore.
        /// </summary>
        private void ShortcutsHelpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (pageSetupRecorded)
            {
                btnClose_Click(sender, e);
            }
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                e.Cancel = true;
            }
        }

        private void ShortcutsHelpForm_Shown(object sender, EventArgs e)
        {
            // After the first showing, rows and columns stop auto-sizing, so rows keep the heights
            // computed while the grid was filled.
            this.dtvHelpShortcuts.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            this.dtvHelpShortcuts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        }

        private void ShortcutsHelpForm_SizeChanged(object sender, EventArgs e)
        {
            // A later resize switches the columns to fit all their cells and resizes them at once;
            // that mode then stays on.
            this.dtvHelpShortcuts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dtvHelpShortcuts.AutoResizeColumns();
        }
    } // class
} // namespace
