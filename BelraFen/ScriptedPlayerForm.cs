/*
 * Loads SRT subtitles into a read-only grid and plays them against a wall clock, pasting each
 * subtitle's text into the document form's rich text box when its start offset is reached. Three
 * WinForms timers work together: subtitleTimer's interval is reset on every tick to reach the next
 * start offset, baseTimer refreshes the elapsed-time displays, and deleteTimer clears the document
 * text once a subtitle's end offset passes. Play moves playerState between Stop, Play and Pause,
 * and on resume shifts subtitleStartTime by the paused span so the remaining offsets stay aligned;
 * btnStop_Click resets all of it. Scripts are edited in a SubEdit dialog that is handed the same
 * binding source, and its rows are copied back afterwards. SaveSrt writes rows in SRT form, and
 * the edited flag decides whether the user is asked to save before opening or starting a script.
 * Checkbox choices are mirrored into Program.settings.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using BelraFen.SRT;
using BelraFen.Document;

namespace BelraFen
{
    public partial class ScriptedPlayerForm : Form
    {
        /// <summary>
        /// Receives the pasted text through wpfrtb and shows the running clock in statusBarTimer;
        /// it is assigned in the constructor before any handler can use it.
        /// </summary>
        DocumentForm documentForm;
        /// <summary>
        /// Stop is the first member, so a new form starts with playerState at Stop without any
        /// assignment.
        /// </summary>
        public enum SubtitlePlayerState { Stop, Play, Pause };
        /// <summary>
        /// Read by HighContrastColors to choose between the play and pause icon, and by the
        /// double-click and Enter handlers to choose between sending the next row and calling
        /// Play(true).
        /// </summary>
        protected SubtitlePlayerState playerState;
        /// <summary>
        /// Index of the next row to send, not of the row last sent. After the last row it equals
        /// Rows.Count, and setSubtitletimerIntervalToNext then times the stop from the previous
        /// row's end offset.
        /// </summary>
        protected int currentSubtitleRowIndex;

        /// <summary>
        /// Set by a finished cell edit or by a SubEdit dialog that reports edits. Cleared only by a
        /// complete SaveSrt or by answering No in AskForSave; opening a file or starting a new
        /// script goes ahead only while it is false.
        /// </summary>
        public bool edited = false;
        /// <summary>
        /// Holds the last edit dialog. While that dialog is visible, SaveSrt writes the dialog's
        /// rows instead of this grid's rows.
        /// </summary>
        public SubEdit subEditForm;
        /// <summary>
        /// Set to true only around the ReplaceText/AppendTextAsParagraph call in
        /// subtitleTimer_Tick, so it is true just while a subtitle is being inserted.
        /// </summary>
        public bool insertingSubs = false;

        // Subtitle times
        protected DateTime subtitleStartTime = DateTime.MinValue;
        /// <summary>
        /// Pause reference point. The Play case sets it to subtitleStartTime plus the next row's
        /// start offset, not to Now. Example: start 10:00:00, next offset 00:00:07 gives 10:00:07;
        /// resuming at 10:00:30 moves the start to 10:00:23, so the next subtitle is due at once.
        /// </summary>
        protected DateTime subtitlePauseTime = DateTime.MinValue;

        /// <summary>
        /// setScriptedPlayerEnabled(false) runs before Settings. As a result cbxPasteTimed is
        /// already disabled when Settings changes its Checked value, and its CheckedChanged handler
        /// only stores the setting instead of enabling the player.
        /// </summary>
        public ScriptedPlayerForm(DocumentForm form)
        {
            InitializeComponent();

            // Welcome Label resize
            ResizeWelcomeLabel();

            // Disable Scripted Player
            setScriptedPlayerEnabled(false);

            // Set Welcome and Title text
            InitWelcome();

            // Get DocumentForm
            this.documentForm = form;
            // With KeyPreview on, the form receives key events before the focused control does.
            this.KeyPreview = true;
            panel1.setDocumentForm(this.documentForm);

            // Read settings
            Settings();

            // Colors and fonts
            ColorsFont();

            // ToolTip for buttons
            ttButtons.SetToolTip(pbPlay, GlobalStrings.ButtonPlayTooltip);
            ttButtons.SetToolTip(pbStop, GlobalStrings.ButtonStopTooltip);
            ttButtons.SetToolTip(pbSendNextSubtitle, GlobalStrings.ButtonNextTooltip);
        }

        /// <summary>
        /// Gives callers direct access to the subtitle grid itself.
        /// </summary>
        public DataGridView getScriptedPlayerControl()
        {
            return this.dgvSubtitles;
        }

        // Open file
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // AskForSave can clear edited, by a successful Save or by the No answer. Cancel, or a
            // cancelled save dialog, leaves it true, so the check below skips opening.
            if (edited)
            {
                AskForSave(false);
            }

            if (!edited)
            {
                // Stops any running playback before the rows are replaced. btnStop_Click does
                // nothing when the player is neither running nor paused.
                btnStop_Click(btnStop, null);
                var fileDialog = new OpenFileDialog();

                fileDialog.Title = GlobalStrings.Dialog_OpenSubtitle_Title;

                fileDialog.DefaultExt = "srt";
                fileDialog.Filter = GlobalStrings.Dialog_OpenSubtitle_Filter;
                fileDialog.FilterIndex = 1;

                fileDialog.FileName = String.Empty;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only a confirmed dialog loads a file; on cancel the current script and the
                    // edited state stay as they are.
                    LoadSrt(fileDialog.FileName);
                }
            }
        }

        // Load srt file
        public void LoadSrt(string fileName)
        {
            // The welcome label covers the list panel, so it must be hidden before loaded rows can
            // be seen.
            if (this.welcomeLabel.Visible)
            {
                this.welcomeLabel.Visible = false;
            }

            lblTime.Enabled = true;

            var parser = new SubtitleParser();
            var items = parser.Parse(fileName);

            // Clear
            dgvSubtitles.DataSource = null;
            subtitleItemBindingSource.Clear();

            // Fill new
            foreach (var item in items)
            {
                subtitleItemBindingSource.Add(item);
            }

            dgvSubtitles.DataSource = subtitleItemBindingSource;
            dgvSubtitles.ColumnHeadersDefaultCellStyle.ForeColor = SystemColors.ControlText;
            // Column widths depend on the font from settings, so they are measured again after
            // each load.
            SubResize();

            // Playback of a freshly loaded script starts from the first row.
            currentSubtitleRowIndex = 0;
            // The title keeps the "ScriptPlayer – name" form. EditSubtitles cuts the title at the
            // dash to build the editor caption. Here the full path is shown; SaveSrt later shows
            // only the file name.
            lblTitleScriptPlayer.Text = GlobalStrings.ScriptPlayer + " – " + fileName;
            setScriptedPlayerEnabled(true);
        }

        // Save file
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// When the dialog is cancelled nothing is written and edited keeps its value, so a caller
        /// that goes through AskForSave then stops.
        /// </summary>
        public void Save()
        {
            var fileDialog = new SaveFileDialog();

            fileDialog.Title = GlobalStrings.Dialog_SaveDocument_Title;

            fileDialog.DefaultExt = "srt";
            fileDialog.Filter = GlobalStrings.Dialog_OpenSubtitle_Filter;
            fileDialog.FilterIndex = 1;

            fileDialog.FileName = String.Empty;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                SaveSrt(fileDialog.FileName, false);
            }
        }

        // Save srt file from actual datagridview source if SubEdit dialog is not showing
        public void SaveSrt(string fileName, bool autosave)
        {
            // Actual source in datagridview
            DataGridViewRowCollection rows = this.dgvSubtitles.Rows;

            // If subedit form is showing this will be his source
            if (subEditForm != null && subEditForm.Visible)
            {   
                // Reading from the open dialog means an autosave while the editor is showing
                // captures edits not yet copied back to this grid.
                rows = subEditForm.dgvSubtitles.Rows;
            }

            if (rows == null)
            {
                return;
            }

            try
            {
                // The writer overwrites the file. An error anywhere leaves edited set, because the
                // flag is cleared only after the last row; the catch below reports it unless this
                // is an autosave.
                using (var sw = new StreamWriter(fileName))
                {
                    foreach (DataGridViewRow row in rows)
                    {
                        // Subtitle items
                        object offsetValue = row.Cells["StartOffset"].Value;
                        TimeSpan startOffset;
                        if (offsetValue != null && TimeSpan.TryParse(offsetValue.ToString(), out startOffset))
                        {
                            // Create tmp subtitle item
                            var item = new SubtitleItem();

                            // Id
                            item.Id = int.Parse(row.Cells["id"].Value.ToString());

                            // Text
                            if (row.Cells["text"].Value != null)
                            {
                                item.Text = row.Cells["text"].Value.ToString();
                            }
                            else
                            {
                                // A null text cell is written as an empty subtitle, so the row is
                                // still kept in the file.
                                item.Text = "";
                            }

                            // Start offset
                            item.StartOffset = startOffset;

                            // EndOffset
                            offsetValue = row.Cells["EndOffset"].Value;
                            TimeSpan endOffset;
                            if (offsetValue != null && TimeSpan.TryParse(offsetValue.ToString(), out endOffset))
                            {
                                item.EndOffset = endOffset;
                            }
                            else
                            {
                                // With no valid end offset the subtitle lasts five seconds.
                                // Example: start 00:01:02 gives end 00:01:07.
                                item.EndOffset = startOffset.Add(new TimeSpan(0, 0, 5));
                            }

                            // Save srt to file
                            sw.NewLine = "\r\n";
                            sw.WriteLine(item.getSRTLine(true));
                        }
                    }

                    // Reached only after every row has been written, so a save that fails part way
                    // leaves the script marked as edited.
                    edited = false;

                    // Autosaves leave the title alone, so the name of the user's chosen file stays
                    // in the title.
                    if (!autosave)
                    {
                        lblTitleScriptPlayer.Text = GlobalStrings.ScriptPlayer + " – " + Path.GetFileName(fileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Autosave failures are dropped without any message; only saves started by the
                // user show the error.
                if (!autosave)
                {
                    MessageBox.Show(ex.Message, GlobalStrings.Exception_FileSaveError);
                }
            }
        }

        // Save file?
        private void AskForSave(bool newScript)
        {
            // newScript only picks the message text. Yes runs Save, No discards the changes by
            // clearing edited, and Cancel leaves edited set so the caller stops.
            DialogResult result;
            if (!newScript)
            {
                result = MessageBox.Show(GlobalStrings.Dialog_UnsavedScript_Text, GlobalStrings.Dialog_UnsavedScript_Title, MessageBoxButtons.YesNoCancel);
            }
            else
            {
                result = MessageBox.Show(GlobalStrings.Dialog_UnsavedScriptNew_Text, GlobalStrings.Dialog_UnsavedScript_Title, MessageBoxButtons.YesNoCancel);
            }

            if (result != DialogResult.Cancel)
            {
                if (result == DialogResult.Yes)
                {
                    Save();
                }
                else
                {
                    edited = false;
                }
            }
        }

        // New file
        private void btnNew_Click(object sender, EventArgs e)
        {
            // Same gate as btnOpen_Click: the new script starts only when there is nothing left
            // unsaved.
            if (edited)
            {
                AskForSave(true);
            }

            if (!edited)
            {
                // Clear old subtitles
                subtitleItemBindingSource.Clear();

                // Stop player
                btnStop_Click(btnStop, null);

                // Set columns default color and repaint
                dgvSubtitles.ColumnHeadersDefaultCellStyle.ForeColor = SystemColors.ControlText;

                // Hide welcome label
                this.welcomeLabel.Visible = false;

                // Enable time label
                lblTime.Enabled = true;

                // Open edit
                EditSubtitles(true);
            }
        }

        // Open script edit dialog
        private void EditSubtitles(bool newSubtitles)
        {
            // Create new subtitle form; the one shown before is no longer needed
            this.subEditForm?.Dispose();
            this.subEditForm = new SubEdit(subtitleItemBindingSource);
            try
            {
                // Keeps everything from one character before the dash. Example: a title "X –
                // a.srt" gives ScriptEditor + " – a.srt". If the title has no dash, IndexOf
                // returns -1, Substring(-2) throws, and the catch uses the bare editor name.
                subEditForm.Text = GlobalStrings.ScriptEditor + lblTitleScriptPlayer.Text.Substring(lblTitleScriptPlayer.Text.IndexOf('–') - 1);
            }
            catch
            {
                subEditForm.Text = GlobalStrings.ScriptEditor;
            }

            // Show dialog
            if (this.subEditForm.ShowDialog() == DialogResult.OK)
            {
                // The dialog can only set edited here; changes that were not saved earlier stay
                // flagged even when the dialog reports none.
                if (subEditForm.edited)
                {
                    edited = true;
                }

                // Suspend layout
                dgvSubtitles.SuspendLayout();

                // Clear old items
                subtitleItemBindingSource.Clear();

                // Detach data source
                dgvSubtitles.DataSource = null;

                // Copy all rows to new source.
                for (int i = 0; i < subEditForm.dgvSubtitles.Rows.Count; i++)
                {
                    // Each row is copied inside its own try. A row with a missing or unparsable id
                    // or time is dropped without notice, and the remaining rows are still copied.
                    try
                    {
                        // Create new srt item
                        var item = new SubtitleItem();

                        // Fill time
                        item.EndOffset = TimeSpan.Parse(subEditForm.dgvSubtitles.Rows[i].Cells["endOffset"].Value.ToString());
                        item.StartOffset = TimeSpan.Parse(subEditForm.dgvSubtitles.Rows[i].Cells["startOffset"].Value.ToString());

                        // Set id
                        item.Id = int.Parse(subEditForm.dgvSubtitles.Rows[i].Cells[0].Value.ToString());

                        // Set as not send
                        item.Sent = false;

                        // Text only if not null
                        if (subEditForm.dgvSubtitles.Rows[i].Cells["Text"].Value != null)
                        {
                            // Add text
                            item.Text = subEditForm.dgvSubtitles.Rows[i].Cells["Text"].Value.ToString();
                        }

                        // Add item to items
                        subtitleItemBindingSource.Add(item);
                    }
                    catch
                    {
                    }
                }

                // DataGridView get this source
                dgvSubtitles.DataSource = subtitleItemBindingSource;

                // Resume
                dgvSubtitles.ResumeLayout();

                // Width of columns resize
                SubResize();

                // Enables the controls even when the dialog started from an empty grid, as happens
                // with the New button.
                setScriptedPlayerEnabled(true);

                // When the edit came from an existing script, the title and its file name stay
                // unchanged.
                if (newSubtitles)
                {
                    lblTitleScriptPlayer.Text = GlobalStrings.ScriptPlayer + " – " + GlobalStrings.Untitled_file;
                }
            }
        }

        // Timer for subtitles
        private void subtitleTimer_Tick(object sender, EventArgs e)
        {
            // Cancels any pending clear from the previous subtitle so that it cannot wipe the text
            // about to be pasted. This handler also runs directly from btnSendNextSubtitle_Click,
            // with that panel as sender.
            deleteTimer.Stop();
            // Do if row exist
            if (currentSubtitleRowIndex >= 0 && currentSubtitleRowIndex < dgvSubtitles.Rows.Count)
            {
                DataGridViewRow currentSubtitleRow = dgvSubtitles.Rows[currentSubtitleRowIndex];
                if (currentSubtitleRow != null)
                {
                    // Timed text send
                    if (cbxDeleteText.Checked && cbxPasteTimed.Checked)
                    {
                        TimeSpan thisEndOffset;
                        if (TimeSpan.TryParse(currentSubtitleRow.Cells["EndOffset"].Value.ToString(), out thisEndOffset))
                        {
                            TimeSpan thisStartOffset;

                            // If this is last sub: set start time to max, to delete autamatically.
                            TimeSpan nextStartOffset = TimeSpan.MaxValue;
                            if (currentSubtitleRowIndex < dgvSubtitles.RowCount - 1)
                            {
                                // When TryParse fails it sets nextStartOffset to TimeSpan.Zero,
                                // the gap check then fails, and no clear is scheduled.
                                TimeSpan.TryParse(dgvSubtitles.Rows[currentSubtitleRowIndex + 1].Cells["StartOffset"].Value.ToString(), out nextStartOffset);
                            }
                            // A clear is scheduled only if the next subtitle starts after this one
                            // ends. Otherwise the next paste replaces the text anyway.
                            if ((nextStartOffset > thisEndOffset) && TimeSpan.TryParse(currentSubtitleRow.Cells["StartOffset"].Value.ToString(), out thisStartOffset))
                            {
                                // The delay is the subtitle's duration, counted from now. Example:
                                // start 00:00:10, end 00:00:13.5 gives 3500 ms; a zero or negative
                                // duration becomes 1 ms.
                                deleteTimer.Interval = Math.Max((int)(thisEndOffset - thisStartOffset).TotalMilliseconds, 1);
                                deleteTimer.Start();
                            }
                        }
                    }

                    // A row with a null text cell sends nothing but still moves the index on, so
                    // timing continues with the following row.
                    if (currentSubtitleRow.Cells["text"].Value != null)
                    {
                        // Remove line breaks
                        string subtitleText = "";
                        if (cbxRemoveLinebreaks.Checked)
                        {
                            // Example: "a\r\nb" becomes "a\r b" after the first Replace and "a b"
                            // after the second.
                            subtitleText = currentSubtitleRow.Cells["text"].Value.ToString().Replace("\n", " ").Replace("\r", "");
                        }
                        else
                        {
                            subtitleText = currentSubtitleRow.Cells["text"].Value.ToString();
                        }

                        // Insert text
                        insertingSubs = true;
                        // With the Delete checkbox on, the subtitle replaces the document text;
                        // with it off, the subtitle is added as a new paragraph.
                        if (cbxDeleteText.Checked)
                        {
                            documentForm.wpfrtb.ReplaceText(subtitleText);
                        }
                        else
                        {
                            documentForm.wpfrtb.AppendTextAsParagraph(subtitleText);
                        }
                        insertingSubs = false;

                        // Clear marker_sended column
                        foreach (DataGridViewRow row in dgvSubtitles.Rows)
                        {
                            row.Cells["sended"].Value = "";
                        }

                        // Highlight row as send
                        currentSubtitleRow.Cells["sended"].Value = ">";
                        // A manual send moves the clock so that the elapsed time equals the start
                        // offset of the row just sent.
                        if (sender == btnSendNextSubtitle)
                        {
                            setStartTimeBySubtitleStartOffset(currentSubtitleRow);
                        }

                        dgvSubtitles.ClearSelection();

                        // Next Subtitle
                        currentSubtitleRowIndex++;
                        // After the last row the index equals RowCount and no row is selected. The
                        // interval set below then uses that last row's end offset, and the
                        // following tick stops the player.
                        if (currentSubtitleRowIndex < this.dgvSubtitles.RowCount)
                        {
                            dgvSubtitles.CurrentCell = dgvSubtitles.Rows[currentSubtitleRowIndex].Cells[0];
                            EnsureVisibleRow(dgvSubtitles, currentSubtitleRowIndex);
                        }
                    }
                    else
                    {
                        // Else item is empty or null, next maybe is subtitle
                        currentSubtitleRowIndex++;
                    }

                    // The interval is recomputed from subtitleStartTime on every tick, so errors
                    // in timer accuracy do not add up over the script.
                    setSubtitletimerIntervalToNext();
                }
            }
            else
            {
                // Last subtitle: stop player
                btnStop_Click(btnStop, null);
            }
            // Refreshes the stopwatch label even on the tick that stops the player.
            updateLblTime(false);
        }

        /// <summary>
        /// Returns the first character of the number's decimal text. Examples: 456 gives "4" and 7
        /// gives "7".
        /// </summary>
        private string GetOneDigitMilliseconds(int ms)
        {
            var msOneDigit = ms.ToString();
            if (msOneDigit.Length > 1)
            {
                msOneDigit = msOneDigit.Substring(0, 1);
            }

            return msOneDigit;
        }

        // Timer for one digit miliseconds
        private void baseTimer_Tick(object sender, EventArgs e)
        {
            // The designer sets no interval for this timer, so it ticks at the WinForms default of
            // 100 ms. Each tick measures the time since subtitleStartTime again, so pauses handled
            // through that field show up correctly.
            TimeSpan totalTime = DateTime.Now - subtitleStartTime;
            var msOneDigit = GetOneDigitMilliseconds(totalTime.Milliseconds);

            // TimeSpan custom formats need the colons escaped; hh is the hours part of the span.
            documentForm.statusBarTimer.Text = string.Format("{0:hh\\:mm\\:ss}.{1}", totalTime, msOneDigit);

            updateLblTime();
        }

        // Play row key
        private void btnPlay_Click(object sender, EventArgs e)
        {
            Play();
        }

        /// <summary>
        /// With manualRow set, the state is moved on one step before the switch, so the selected
        /// row becomes the play position. Example: when stopped, double-clicking a row with offset
        /// 00:00:20 sets Play, and the switch then pauses at 00:00:20. A second double-click sets
        /// the start to Now minus 20 s, and that row is sent at once.
        /// </summary>
        private void Play(bool manualRow = false)
        {
            // If is manual row get time index as pause time
            if (manualRow)
            {
                // Stop clears the selection, and without a chosen row there is nothing to jump to.
                if (dgvSubtitles.SelectedRows.Count == 0)
                {
                    return;
                }

                // A clear scheduled for the old position must not fire after the jump.
                deleteTimer.Stop();
                // When user use rows it's the same as SubtitlePlayerState.Play
                subtitleStartTime = DateTime.Now;

                // SelectedRows holds at most one row, because MultiSelect is off.
                currentSubtitleRowIndex = dgvSubtitles.SelectedRows[0].Index;
                if (this.playerState == SubtitlePlayerState.Stop)
                {
                    this.playerState = SubtitlePlayerState.Play;
                }
                else if (this.playerState == SubtitlePlayerState.Pause)
                {
                    DataGridViewRow subtitleRow;
                    if(currentSubtitleRowIndex > 0)
                    {
                        subtitleRow = dgvSubtitles.Rows[currentSubtitleRowIndex];
                    }
                    else 
                    {
                        subtitleRow = dgvSubtitles.Rows[currentSubtitleRowIndex];
                    }

                    TimeSpan subtitleTimerSpan;
                    if (TimeSpan.TryParse(subtitleRow.Cells["StartOffset"].Value.ToString(), out subtitleTimerSpan))
                    {
                        // Setting the start to Now and the pause time to Now plus the offset makes
                        // the Pause case below resume with subtitleStartTime equal to Now minus
                        // the offset.
                        this.subtitlePauseTime = this.subtitleStartTime.AddSeconds(subtitleTimerSpan.TotalSeconds);
                        updateLblTime(true);
                    }
                }
                else if (this.playerState == SubtitlePlayerState.Play)
                {
                    this.playerState = SubtitlePlayerState.Pause;
                }
            }

            switch (this.playerState)
            {
                case SubtitlePlayerState.Stop:
                    // A clear left over from an earlier run must not erase text after playback
                    // restarts.
                    deleteTimer.Stop();
                    if (!manualRow)
                    {
                        currentSubtitleRowIndex = 0;
                    }

                    // Subtitle time
                    this.subtitleStartTime = DateTime.Now;

                    // Set interval on begin
                    setSubtitletimerIntervalToNext();

                    // Start timers
                    this.subtitleTimer.Enabled = this.baseTimer.Enabled = true;

                    // Show statusbar
                    documentForm.statusBarTimer.Visible = true;

                    // Set play state
                    this.playerState = SubtitlePlayerState.Play;

                    // Paste timed checkbox switch to make it disabled while player is playing.
                    cbxPasteTimed.Enabled = false;
                    break;

                // Play in the current state means the user asked to pause.
                case SubtitlePlayerState.Play:
                    deleteTimer.Stop();

                    // Only pause
                    if (currentSubtitleRowIndex < dgvSubtitles.Rows.Count)
                    {
                        DataGridViewRow nextSubtitleRow;

                        if(currentSubtitleRowIndex > 0)
                        {
                            nextSubtitleRow = dgvSubtitles.Rows[currentSubtitleRowIndex];
                        }
                        else
                        {
                            nextSubtitleRow = dgvSubtitles.Rows[0];
                        }
                        
                        TimeSpan nextSubtitleTimerSpan;

                        if (TimeSpan.TryParse(nextSubtitleRow.Cells["StartOffset"].Value.ToString(), out nextSubtitleTimerSpan))
                        {
                            // Pauses at the start of the next subtitle rather than at the real
                            // moment. The label shows that offset, and a resume sends that
                            // subtitle straight away.
                            this.subtitlePauseTime = this.subtitleStartTime.AddSeconds(nextSubtitleTimerSpan.TotalSeconds);
                            updateLblTime(true);
                        }
                        else
                        {
                            // When the offset cannot be parsed, the pause point is the real
                            // current time.
                            this.subtitlePauseTime = DateTime.Now;
                        }

                        // Stop timers
                        this.subtitleTimer.Enabled = this.baseTimer.Enabled = false;

                        // Set pause state
                        this.playerState = SubtitlePlayerState.Pause;
                    }
                    else
                    {
                        // Last subtitle stop
                        btnStop_Click(btnStop, null);
                    }

                    // Enable paste timed checkbox
                    cbxPasteTimed.Enabled = true;
                    break;
                case SubtitlePlayerState.Pause:

                    // Moves the start forward by the time spent paused. Example: start 10:00:00,
                    // pause point 10:00:07, resume at 10:00:30 gives 10:00:23, so elapsed time
                    // reads 00:00:07 again.
                    this.subtitleStartTime = this.subtitleStartTime.Add(DateTime.Now.Subtract(this.subtitlePauseTime));
                    
                    // Set interval to next subtitle
                    setSubtitletimerIntervalToNext();

                    // Start timers
                    this.subtitleTimer.Enabled = this.baseTimer.Enabled = true;

                    // Set play state
                    this.playerState = SubtitlePlayerState.Play;

                    // Enable paste timed checkbox
                    cbxPasteTimed.Enabled = true;
                    break;
			}
            // Swaps the play and pause icons to match the new state.
            HighContrastColors();
        }

        /// <summary>
        /// Builds a new Font on each call; SubResize disposes the one it gets, while ColorsFont
        /// hands them to column styles.
        /// </summary>
        public Font CreateDefaultFont()
        {
            FontStyle fs = FontStyle.Regular;
            if (Program.settings.FontBold)
            {
                fs = FontStyle.Bold;
            }
            else
            {
                fs = FontStyle.Regular;
            }

            return new Font(Program.settings.FontFamily, Program.settings.FontSize, fs);
        }

        public void ColorsFont()
        {
            // Any exception from assigning the background color is ignored, and the grid keeps its
            // previous color.
            try
            {
                dgvSubtitles.BackgroundColor = Program.settings.BackgroundColor;
            }
            catch
            {
            }

            // Each column gets its own new Font built from the current settings.
            foreach (DataGridViewColumn column in dgvSubtitles.Columns)
            {
                column.DefaultCellStyle.Font = CreateDefaultFont();
            }
            dgvSubtitles.Invalidate();
        }

        /// <summary>
        /// High contrast is detected as a pure black window color. In that mode the inverted icon
        /// set is used and the return below skips the normal icons.
        /// </summary>
        public void HighContrastColors()
        {
            // HighContrast mode
            if (SystemColors.Window.R == 0 && SystemColors.Window.G == 0 && SystemColors.Window.B == 0)
            {                
                dgvSubtitles.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;

                // PLAY Image
                if (this.playerState != SubtitlePlayerState.Play)
                {
                    // A disabled button gets the gray icon whatever the state is. While playing,
                    // the play button shows a pause icon.
                    if (btnPlay.Enabled)
                    {
                        pbPlay.Image = BelraFen.Properties.Resources.i_play02_32;
                    }
                    else
                    {
                        pbPlay.Image = BelraFen.Properties.Resources.play02_32_gray;
                    }
                    
                }
                else
                {
                    if (btnPlay.Enabled)
                    {
                        pbPlay.Image = BelraFen.Properties.Resources.i_pause_32;
                    }
                    else
                    {
                        pbPlay.Image = BelraFen.Properties.Resources.pause32_gray;
                    }
                }

                // STOP Image
                if (btnStop.Enabled)
                {
                    pbStop.Image = BelraFen.Properties.Resources.i_stop02_32;
                }
                else
                {
                    pbStop.Image = BelraFen.Properties.Resources.stop02_32_gray;
                }

                // NEXT Image
                if (btnSendNextSubtitle.Enabled)
                {
                    pbSendNextSubtitle.Image = BelraFen.Properties.Resources.i_next02_32;
                }
                else
                {
                    pbSendNextSubtitle.Image = BelraFen.Properties.Resources.next_02_32_gray;
                }

                return;
            }

            // PLAY Image
            if (this.playerState != SubtitlePlayerState.Play)
            {
                if (btnPlay.Enabled)
                {
                    pbPlay.Image = BelraFen.Properties.Resources.play02_32;
                }
                else
                {
                    pbPlay.Image = BelraFen.Properties.Resources.play02_32_gray;
                }

            }
            else
            {
                if (btnPlay.Enabled)
                {
                    pbPlay.Image = BelraFen.Properties.Resources.pause32;
                }
                else
                {
                    pbPlay.Image = BelraFen.Properties.Resources.pause32_gray;
                }
            }

            // STOP Image
            if (btnStop.Enabled)
            {
                pbStop.Image = BelraFen.Properties.Resources.stop02_32;
            }
            else
            {
                pbStop.Image = BelraFen.Properties.Resources.stop02_32_gray;
            }

            // NEXT Image
            if (btnSendNextSubtitle.Enabled)
            {
                pbSendNextSubtitle.Image = BelraFen.Properties.Resources.next_02_32;
            }
            else
            {
                pbSendNextSubtitle.Image = BelraFen.Properties.Resources.next_02_32_gray;
            }
        }

        // Stop timers
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Does nothing unless the subtitle timer is running or the player is paused (timers
            // off).
            if (subtitleTimer.Enabled || playerState == SubtitlePlayerState.Pause)
            {
                // Stop timers
                subtitleTimer.Enabled = baseTimer.Enabled = false;

                // Reset colors and rows
                foreach (DataGridViewRow gridRow in dgvSubtitles.Rows)
                {
                    // Clears every sent marker so that no row appears delivered after a stop.
                    gridRow.Cells["sended"].Value = "";
                }

                // Stop player
                playerState = SubtitlePlayerState.Stop;

                // Clear selection
                dgvSubtitles.ClearSelection();
                // FirstDisplayedScrollingRowIndex cannot be set on an empty grid, hence the row
                // count check.
                if (dgvSubtitles.RowCount > 0)
                {
                    dgvSubtitles.FirstDisplayedScrollingRowIndex = 0;
                }

                dgvSubtitles.Focus();

                // Reset subtitle time from first index
                this.subtitlePauseTime = this.subtitleStartTime = DateTime.Now;
                documentForm.statusBarTimer.Text = "";
                documentForm.statusBarTimer.Visible = false;
                updateLblTime();
                HighContrastColors();
                // The paste mode may change again once playback has stopped.
                cbxPasteTimed.Enabled = true;
            }
        }

        /// <summary>
        /// A visible play button marks timed mode. There the selected row is sent; if the player
        /// was not playing, it is set to Play and Play() pauses it at the next row's offset, ready
        /// for Play to continue.
        /// </summary>
        private void btnSendNextSubtitle_Click(object sender, EventArgs e)
        {
            if (btnPlay.Visible)
            {
                DataGridViewSelectedRowCollection rows = dgvSubtitles.SelectedRows;
                if (rows.Count > 0)
                {
                    this.currentSubtitleRowIndex = rows[0].Index;
                    this.subtitleTimer_Tick(btnSendNextSubtitle, null);

                    if (playerState != SubtitlePlayerState.Play)
                    {
                        playerState = SubtitlePlayerState.Play;
                        Play();
                    }
                }
            }
            else
            {
                // In the other mode the row comes from the first selected cell, which is not the
                // same collection as SelectedRows.
                this.currentSubtitleRowIndex = dgvSubtitles.SelectedCells[0].RowIndex;
                this.subtitleTimer_Tick(btnSendNextSubtitle, null);
                dgvSubtitles.ClearSelection();
                // Reselects the row after the one sent, so the next press sends it; after the last
                // row nothing is selected.
                if (this.currentSubtitleRowIndex < dgvSubtitles.RowCount)
                    dgvSubtitles.Rows[this.currentSubtitleRowIndex].Selected = true;
            }
        }

        // Set id for new subtitle
        private void dgvSubtitles_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // The new row's id is its grid index, and its start offset is copied from the row
            // above. For the first row, index -1 throws and the catch leaves the start offset
            // empty.
            e.Row.Cells["id"].Value = e.Row.Index;
            try
            {
                e.Row.Cells["startOffset"].Value = dgvSubtitles.Rows[e.Row.Index - 1].Cells["startOffset"].Value;
            }
            catch
            {
            }
        }

        // Cancel edit with ESC
        private void dgvSubtitles_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // After the message, ESC is sent to the grid to cancel the edit that failed to parse.
            MessageBox.Show(GlobalStrings.Dialog_ScritpedPlayer_IncorrectTimeFormat_Text, GlobalStrings.Dialog_ScritpedPlayer_IncorrectTimeFormat_Title);
            SendKeys.Send("{ESC}");
        }

        // Text sends timed
        private void rbtTextSendingTimed_CheckedChanged(object sender, EventArgs e)
        {
            dgvSubtitles.Columns["startOffset"].Visible = true;
            btnPlay.Visible = true;
            btnStop.Visible = true;
            setStartTimeBySubtitleStartOffset();

            playerState = SubtitlePlayerState.Play;
            Play();

            Program.settings.ManualSubs = false;
        }

        // Text sends manual
        private void rbtTextSendingManual_CheckedChanged(object sender, EventArgs e)
        {
            // Manual mode hides the timing column and the play controls, then forces a pause the
            // same way as in timed mode.
            dgvSubtitles.Columns["startOffset"].Visible = false;
            btnPlay.Visible = false;
            btnStop.Visible = false;
            playerState = SubtitlePlayerState.Play;
            Play();

            Program.settings.ManualSubs = true;
        }

        // Set interval of subtitle to start time
        private void setSubtitletimerIntervalToNext()
        {
            // Example: start 10:00:00, offset 00:00:12 and now 10:00:05 give 7000 ms. An offset
            // already past gives 1 ms, so the tick fires at once.
            try
            {
                // Try next subtitle
                if (currentSubtitleRowIndex < dgvSubtitles.Rows.Count)
                {
                    TimeSpan nextSubtitleTimerSpan;
                    if (TimeSpan.TryParse(dgvSubtitles.Rows[currentSubtitleRowIndex].Cells["StartOffset"].Value.ToString(), out nextSubtitleTimerSpan))
                    {
                        int interval = (int)(this.subtitleStartTime.Add(nextSubtitleTimerSpan) - DateTime.Now).TotalMilliseconds;
                        subtitleTimer.Interval = Math.Max(interval, 1);
                    }
                }
                else
                {
                    // Else last srt end ofsset
                    TimeSpan lastEndOffset;
                    // Past the last row, the timer is aimed at the previous row's end offset so
                    // that playback stops when the final subtitle ends. On an empty grid Rows[-1]
                    // throws and the catch stops the player.
                    if (TimeSpan.TryParse(dgvSubtitles.Rows[currentSubtitleRowIndex - 1].Cells["EndOffset"].Value.ToString(), out lastEndOffset))
                    {
                        int interval = (int)(this.subtitleStartTime.Add(lastEndOffset) - DateTime.Now).TotalMilliseconds;
                        subtitleTimer.Interval = Math.Max(interval, 1);
                    }
                }
            }
            catch
            {
                // Any failure, such as a null time cell or a bad index, stops playback instead of
                // leaving the timer running with a stale interval.
                btnStop_Click(btnStop, null);
            }
        }

        // Enable DataGridView, buttons, panel and other things
        private void setScriptedPlayerEnabled(bool isEnabled)
        {
            this.dgvSubtitles.Enabled = this.btnSendNextSubtitle.Enabled = isEnabled;
            this.cbxPasteTimed.Enabled = this.cbxDeleteText.Enabled = this.cbxRemoveLinebreaks.Enabled = isEnabled;
            this.btnSave.Enabled = this.btnEdit.Enabled = isEnabled;
            this.dgvSubtitles.Enabled = isEnabled;

            // Play and Stop are enabled only for a loaded script in timed paste mode.
            bool playStopEnabled = false;
            if (isEnabled && cbxPasteTimed.Checked == true)
            {
                playStopEnabled = true;
            }
            this.btnPlay.Enabled = this.btnStop.Enabled = playStopEnabled;
            HighContrastColors();
        }

        // Update stop watch label
        private void updateLblTime(bool usePauseTime = false)
        {
            DateTime totalTime;
            if (usePauseTime)
            {
                // The elapsed span is turned into a DateTime so that it can use the HH format; the
                // date part is ignored.
                totalTime = new DateTime(this.subtitlePauseTime.Subtract(this.subtitleStartTime).Ticks);
            }
            else
            {
                totalTime = new DateTime(DateTime.Now.Subtract(this.subtitleStartTime).Ticks);
            }

            var msOneDigit = GetOneDigitMilliseconds(totalTime.Millisecond);

            // When both minute and second are zero, the digit shows 0. Example: 0.4 s elapsed
            // shows 00:00:00.0, and so does exactly one hour plus 0.3 s.
            if (totalTime.Second == 0 && totalTime.Minute == 0)
            {
                msOneDigit = "0";
            }

            lblTime.Text = string.Format("{0:HH\\:mm\\:ss}.{1}", totalTime, msOneDigit);
        }

        // Call set time by start offset (for current subtitle)
        private void setStartTimeBySubtitleStartOffset()
        {
            // When the index is out of range, for example past the last row, the clock is left
            // unchanged.
            try
            {
                DataGridViewRow currentSubtitle = dgvSubtitles.Rows[currentSubtitleRowIndex];
                setStartTimeBySubtitleStartOffset(currentSubtitle);
            }
            catch
            {
            }
        }

        // Set start time by input row
        private void setStartTimeBySubtitleStartOffset(DataGridViewRow currentSubtitle)
        {
            // Set start with help of current subtitle
            TimeSpan currentSubtitleTimerSpan;
            // Sets the start so that the elapsed time Now minus start equals this row's start
            // offset.
            if (TimeSpan.TryParse(currentSubtitle.Cells["StartOffset"].Value.ToString(), out currentSubtitleTimerSpan))
            {
                this.subtitleStartTime = DateTime.Now - currentSubtitleTimerSpan;
            }
        }

        private void sendNextSubtitleToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        // Panel list focus
        private void panel1_Enter(object sender, EventArgs e)
        {
            // Colors the list panel's border area to show that the player has keyboard focus.
            this.panelList.BackColor = Color.Blue;
        }

        private void panel1_Leave(object sender, EventArgs e)
        {
            this.panelList.BackColor = Color.Transparent;
        }

        // Mark script as edited
        private void dgvSubtitles_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Any finished edit in the grid marks the script as unsaved.
            this.edited = true;
        }

        // Read settings form player
        public void Settings()
        {
            // Each assignment raises its CheckedChanged handler, which writes the same value back
            // to Program.settings.
            cbxPasteTimed.Checked = !Program.settings.ManualSubs;
            cbxDeleteText.Checked = Program.settings.SubsDeleteBeforePaste;
            cbxRemoveLinebreaks.Checked = Program.settings.SrtRemoveLineBreaks;
        }

        // Settings
        private void cbxRemoveLinebreaks_CheckedChanged(object sender, EventArgs e)
        {
            Program.settings.SrtRemoveLineBreaks = cbxRemoveLinebreaks.Checked;
        }

        private void cbxDeleteText_CheckedChanged(object sender, EventArgs e)
        {
            Program.settings.SubsDeleteBeforePaste = cbxDeleteText.Checked;
        }

        /// <summary>
        /// Example: first visible row 10, 8 rows displayed, target 17: since 17 &gt;= 10+8-1, the
        /// first row becomes 17-8+2=11. The target is then second to last, so one following row
        /// stays visible.
        /// </summary>
        private static void EnsureVisibleRow(DataGridView view, int rowToShow)
        {
            try
            {
                // Scrolls only when the row is outside the visible range.
                if (rowToShow >= 0 && rowToShow < view.RowCount)
                {
                    int displayedRowCount = view.DisplayedRowCount(false);
                    int firstDisplayedRow = view.FirstDisplayedScrollingRowIndex;

                    if (rowToShow < firstDisplayedRow)
                        view.FirstDisplayedScrollingRowIndex = rowToShow;
                    else if (rowToShow >= firstDisplayedRow + displayedRowCount - 1)
                    {
                        view.FirstDisplayedScrollingRowIndex = rowToShow - displayedRowCount + 2;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// True when any control that panel1.getAllControls returns has focus, so a focused child
        /// counts as focus of the player.
        /// </summary>
        public override bool Focused
        {
            get
            {
                foreach (Control ctrl in panel1.getAllControls())
                {
                    if (ctrl.Focused)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Focuses Open when no script is loaded, Play in timed mode, and Next otherwise.
        /// </summary>
        public void setControlFocus()
        {
            if (!dgvSubtitles.Enabled)
            {
                btnOpen.Focus();
                return;
            }

            if (cbxPasteTimed.Checked == true)
            {
                btnPlay.Focus();
                return;
            }

            btnSendNextSubtitle.Focus();
        }

        private void cbxEditMode_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An empty grid opens the editor as a new script, so the title is set to untitled after
        /// OK.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvSubtitles.Rows.Count > 0)
            {
                // Open edit
                EditSubtitles(false);
            }
            else
            {
                // Open edit
                EditSubtitles(true);
            }
        }

        private void cbxPasteTimed_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the mode at once. The controls are recomputed only while the checkbox is
            // enabled, which is not the case during playback or before a script is loaded.
            Program.settings.ManualSubs = !cbxPasteTimed.Checked;
            if (cbxPasteTimed.Enabled == true)
            {
                setScriptedPlayerEnabled(true);
            }
        }

        private void moveToNextSubtitleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectRow(true);
        }

        private void moveToPreviousBlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectRow(false);
        }

        /// <summary>
        /// Moves the selection by one row and stays put at either end. Setting CurrentCell selects
        /// the whole row, because the grid uses FullRowSelect; nothing happens when no row is
        /// selected.
        /// </summary>
        private void SelectRow(Boolean down)
        {
            DataGridViewSelectedRowCollection rows = dgvSubtitles.SelectedRows;
            if (rows.Count > 0)
            {
                int selIndex = rows[0].Index;
                if (down)
                {
                    if (selIndex < dgvSubtitles.RowCount - 1)
                    {
                        dgvSubtitles.ClearSelection();
                        selIndex++;
                        dgvSubtitles.CurrentCell = dgvSubtitles.Rows[selIndex].Cells[0];
                    }
                }
                else
                {
                    if (selIndex > 0)
                    {
                        dgvSubtitles.ClearSelection();
                        selIndex--;
                        dgvSubtitles.CurrentCell = dgvSubtitles.Rows[selIndex].Cells[0];
                    }
                }
                EnsureVisibleRow(dgvSubtitles, selIndex);
            }
        }

        private void pasteNextBlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnSendNextSubtitle_Click(btnSendNextSubtitle, null);
        }

        /// <summary>
        /// Colors every row from settings; selected rows swap font and background colors.
        /// </summary>
        private void dgvSubtitles_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            dgvSubtitles.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Program.settings.FontColor;
            dgvSubtitles.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = Program.settings.BackgroundColor;
            dgvSubtitles.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Program.settings.FontColor;
            dgvSubtitles.Rows[e.RowIndex].DefaultCellStyle.BackColor = Program.settings.BackgroundColor;
        }

        /// <summary>
        /// Sets column widths from sample strings measured in the settings font. The padding is the
        /// grid's font size in points, used as pixels. Columns[0] is the sended marker column, and
        /// the text column fills the remaining width.
        /// </summary>
        public void SubResize()
        {
            Graphics g = dgvSubtitles.CreateGraphics();
            SizeF dims;
            dims = new SizeF();
            Font font = CreateDefaultFont();
            dims = g.MeasureString("00:00:000", font);
            int padding = (int)dgvSubtitles.Font.SizeInPoints;
            dgvSubtitles.Columns["startOffset"].Width = dims.ToSize().Width + padding;
            dgvSubtitles.Columns["endOffset"].Width = dims.ToSize().Width + padding;

            dims = g.MeasureString("0000", font);
            dgvSubtitles.Columns["id"].Width = dims.ToSize().Width + padding;

            dims = g.MeasureString(">", font);
            dgvSubtitles.Columns[0].Width = dims.ToSize().Width + padding;

            dgvSubtitles.Columns["text"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The font and the Graphics object are created in this method and disposed here.
            font.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// While playing, a double-click sends the selected row. In the other states it jumps to
        /// that row through Play(true).
        /// </summary>
        private void dgvSubtitles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.playerState == SubtitlePlayerState.Play)
            {
                btnSendNextSubtitle_Click(btnSendNextSubtitle, null);
            }
            else
            {
                Play(true);
            }
        }

        private void dgvSubtitles_KeyDown(object sender, KeyEventArgs e)
        {
            // While playing send next sub with return (except shortcuts)
            if (e.KeyCode == Keys.Return && !e.Alt && !e.Shift && !e.Control)
            {
                // Consumes the key so that the grid does not move to the next row itself as well.
                e.Handled = true;
                e.SuppressKeyPress = true;

                if (this.playerState == SubtitlePlayerState.Play)
                {
                    btnSendNextSubtitle_Click(btnSendNextSubtitle, null);
                }
                else
                {
                    Play(true);
                }
            }
        }

        private void dgvSubtitles_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        /// <summary>
        /// Stops itself first, so each scheduled clear runs only once.
        /// </summary>
        private void deleteTimer_Tick(object sender, EventArgs e)
        {
            deleteTimer.Stop();
            documentForm.wpfrtb.Clear();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void btnPlay_MouseHover(object sender, EventArgs e)
        {
            HoverBtn(sender, true);
        }

        private void btnPlay_MouseLeave(object sender, EventArgs e)
        {
            HoverBtn(sender, false);
        }

        /// <summary>
        /// The PictureBox Tag selects the panel: "2" is Stop, "3" is Next, and anything else is
        /// Play. Hover colors are inverted in high contrast, and no hover effect is applied while
        /// the welcome label is showing.
        /// </summary>
        private void HoverBtn(object sender, bool hover)
        {
            if (sender is PictureBox && !this.welcomeLabel.Visible)
            {
                string name = (sender as PictureBox).Tag.ToString();

                Panel btn = btnPlay;
                switch (name)
                {
                    case "2":
                        btn = btnStop;
                        break;
                    case "3":
                        btn = btnSendNextSubtitle;
                        break;
                }

                if (hover)
                {
                    // High contrast theme
                    if (SystemColors.Window.R == 0 && SystemColors.Window.G == 0 && SystemColors.Window.B == 0)
                    {
                        (sender as PictureBox).BackColor = Color.Black;
                        btn.BackColor = Color.White;
                        return;
                    }

                    (sender as PictureBox).BackColor = Color.White;
                    btn.BackColor = Color.Black;
                }
                else
                {
                    // Restores panel1's color on the panel and makes the picture transparent
                    // again.
                    btn.BackColor = this.panel1.BackColor;
                    (sender as PictureBox).BackColor = Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Lays the welcome label exactly over the list panel while it is visible.
        /// </summary>
        public void ResizeWelcomeLabel()
        {
            if (welcomeLabel.Visible)
            {
                this.welcomeLabel.Left = this.panelList.Left;
                this.welcomeLabel.Top = this.panelList.Top;
                this.welcomeLabel.Width = this.panelList.Width;
                this.welcomeLabel.Height = this.panelList.Height;
            }
        }
        private void dgvSubtitles_SizeChanged(object sender, EventArgs e)
        {
            ResizeWelcomeLabel();
        }

        private void InitWelcome()
        {
            this.lblTitleScriptPlayer.Text = GlobalStrings.ScriptPlayer;
            this.welcomeLabel.Text = GlobalStrings.ScriptPlayerStart;

            // Only the text before the first space acts as the link.
            int endIndex = this.welcomeLabel.Text.IndexOf(' ');
            this.welcomeLabel.LinkArea = new LinkArea(0, endIndex);
        }

        private void welcomeLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link follows the same path as the Open button, including the save prompt.
            this.btnOpen.PerformClick();
        }
    }
}
