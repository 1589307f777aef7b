/*
 * Methods of the main editor form that open and save documents, load and persist settings, run
 * document sharing, take in client messages, apply editor and presentation formats, and move
 * keyboard focus between panels. Sharing state is the isRunning flag plus the parser, web server,
 * announcer and two timers. Opening a file or using Save As stops sharing once the user confirms a
 * file and starts it again afterwards. The web server, announcer and parser call back through the
 * delegate methods for the endpoint, JSON responses, the service name, type and port, and the
 * document. Program.settings is the shared store: LoadSettings reads it into controls,
 * SaveSettings copies controls back and persists it, and setRtbdocFormat writes a profile into it
 * before reapplying the default format.
 */
using Shortcuts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace BelraFen
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using Utilities;
    using Button = System.Windows.Forms.Button;

    public partial class DocumentForm : System.Windows.Forms.Form, IDocumentParserDelegate, IWebServerDelegate, IBonjourAnnouncerDelegate
    {
        #region Methods Document

        /// <summary>
        /// Loads a file the user picks. A file with an .rtf extension keeps its formatting; any
        /// other file is read line by line as plain text and then given the default format. The
        /// loaded content then becomes the unmodified baseline and the current file. Any exception
        /// is shown in a message box and not rethrown.
        /// </summary>
        private void openFile()
        {
            try
            {
                OpenFileDialog1.Title = GlobalStrings.Dialog_OpenDocument_Title;
                OpenFileDialog1.DefaultExt = "rtf";
                OpenFileDialog1.Filter = GlobalStrings.Dialog_OpenDocument_Filter;
                OpenFileDialog1.FilterIndex = 1;
                OpenFileDialog1.FileName = string.Empty;
                // Sharing is stopped only after the dialog returns OK, so cancelling never
                // interrupts a running session.
                bool restartSharing = false;
                if (System.Windows.Forms.DialogResult.OK == OpenFileDialog1.ShowDialog()) // Test result.
                {
                    if (isRunning) // stop and start
                    {
                        SharingStop();
                        restartSharing = true;
                    }

                    // This early return restarts sharing itself, because it skips the restart
                    // further down; the document and currentFile stay as they were.
                    if (OpenFileDialog1.FileName == "")
                    {
                        if (restartSharing)
                        {
                            SharingStart();
                        }
                        return;
                    }

                    // The extension is upper-cased before the comparison, so "talk.Rtf" and
                    // "TALK.RTF" both load as RTF.
                    var extensionFilename = System.IO.Path.GetExtension(OpenFileDialog1.FileName).ToUpper();
                    telrafenOnline.resetDocOnServer = true;
                    if (extensionFilename == ".RTF")
                    {
                        wpfrtb.LoadRtf(OpenFileDialog1.FileName);
                    }
                    else
                    {
                        // Plain text carries no formatting, so the default format from the
                        // settings is applied once the lines are in the editor.
                        wpfrtb.SetPlainText(File.ReadAllLines(OpenFileDialog1.FileName));
                        setRtbDefaultFormat();
                    }

                    // The newly loaded content counts as unsaved-free, and lastText is taken from
                    // it with its format flagged, so later change tracking starts from this
                    // document rather than the previous one.
                    wpfrtb.modified = false;
                    lastText = wpfrtb.GetTextInfo(true);
                    lastText.updateFormat = true;
                    telrafenOnline.updateAvailable = true;
                    currentFile = OpenFileDialog1.FileName;
                    // The title is the file name without folder or extension; for example,
                    // "C:\docs\talk.rtf" gives "talk".
                    telrafenOnline.textSend.title = System.IO.Path.GetFileNameWithoutExtension(OpenFileDialog1.FileName);
                }
                else
                {
                    // Cancelling the dialog sets the modified flag on the current document.
                    wpfrtb.modified = true;
                }

                // Reached after a successful load. The matching stop happened above, so start and
                // stop stay paired.
                if (restartSharing)
                {
                    SharingStart();
                }

                // parser is null until SharingStart first creates it and again after SharingStop,
                // so the version is copied only when a parser exists.
                if (parser != null)
                    telrafenOnline.textSend.version = parser.GetCurrentChangeID();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message.ToString(), GlobalStrings.Exception_Error);
            }
        }

        /// <summary>
        /// Writes the editor to currentFile, or hands over to doSaveAs when no file name is known
        /// yet. Returns true only after a successful write, which clears the modified flag;
        /// dlgUnsavedDocument relies on this result to decide whether a close or replace may go on.
        /// A write error is shown as a save error, and false is returned.
        /// </summary>
        private bool doSave()
        {
            try
            {
                // An empty currentFile means the document has no file yet, so the user is asked
                // for one.
                if (currentFile == string.Empty)
                {
                    return doSaveAs();
                }

                try
                {
                    // The extension decides the format: .RTF and .DOCX use the editor's own
                    // writers, and anything else, such as .txt, is written as plain text.
                    var extensionFilename = System.IO.Path.GetExtension(currentFile);
                    extensionFilename = extensionFilename.ToUpper();
                    if (extensionFilename == ".RTF")
                    {
                        wpfrtb.SaveRtf(currentFile, true);
                    }
                    else if (extensionFilename == ".DOCX")
                    {
                        wpfrtb.SaveDocx(currentFile);
                    }
                    else
                    {
                        // StreamWriter with only a path overwrites any existing file and writes
                        // UTF-8. The using block closes the file even when Write throws.
                        using (StreamWriter sw = new StreamWriter(currentFile))
                        {
                            sw.Write(wpfrtb.GetText());
                        }
                    }

                    wpfrtb.modified = false;

                    return true;
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message.ToString(), GlobalStrings.Exception_FileSaveError);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message.ToString(), GlobalStrings.Exception_Error);
            }
            // Reached from either catch block, so any failure reports false to the caller.
            return false;
        }

        /// <summary>
        /// Asks for a target file and writes the editor to it in the format its extension selects,
        /// the same way doSave does. If the write succeeds, that file becomes currentFile. Returns
        /// true only after a successful write.
        /// </summary>
        private bool doSaveAs()
        {
            bool restartSharing = false;
            try
            {
                SaveFileDialog1.Title = GlobalStrings.Dialog_SaveDocument_Title;
                // The dialog's default extension follows the current file. For example,
                // "talk.docx" gives "docx"; without a current file it is "rtf".
                string extensionFilename = "rtf";
                if (!String.IsNullOrWhiteSpace(currentFile))
                {
                    // GetExtension returns the dot, as in ".docx", but DefaultExt expects it
                    // without one, so the dot is trimmed.
                    extensionFilename = System.IO.Path.GetExtension(currentFile).TrimStart('.');
                }

                SaveFileDialog1.Filter = GlobalStrings.Dialog_SaveDocument_Filter;
                SaveFileDialog1.DefaultExt = extensionFilename;
                SaveFileDialog1.FilterIndex = 1;
                if (System.Windows.Forms.DialogResult.OK == SaveFileDialog1.ShowDialog())
                {
                    // Sharing is stopped only after the user confirms, and is restarted on every
                    // return path below, and by the catch when the write fails.
                    if (isRunning) // stop and start
                    {
                        SharingStop();
                        restartSharing = true;
                    }

                    if (SaveFileDialog1.FileName == "")
                    {
                        if (restartSharing)
                        {
                            SharingStart();
                        }
                        return false;
                    }

                    // Same extension rules as doSave: RTF and DOCX by their writers, and every
                    // other extension as plain text.
                    extensionFilename = System.IO.Path.GetExtension(SaveFileDialog1.FileName);
                    extensionFilename = extensionFilename.ToUpper();
                    if (extensionFilename == ".RTF")
                    {
                        wpfrtb.SaveRtf(SaveFileDialog1.FileName, true);
                    }
                    else if (extensionFilename == ".DOCX")
                    {
                        wpfrtb.SaveDocx(SaveFileDialog1.FileName);
                    }
                    else
                    {
                        using (StreamWriter sw = new StreamWriter(SaveFileDialog1.FileName))
                        {
                            sw.Write(wpfrtb.GetText());
                        }
                    }

                    // currentFile changes only after the write succeeded, so a failed Save As
                    // keeps the previous target.
                    currentFile = SaveFileDialog1.FileName;
                    wpfrtb.modified = false;
                    if (restartSharing)
                    {
                        SharingStart();
                    }

                    return true;
                }
                else
                {
                    if (restartSharing)
                    {
                        SharingStart();
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                if (restartSharing)
                {
                    SharingStart();
                }
                System.Windows.Forms.MessageBox.Show(e.Message.ToString(), GlobalStrings.Exception_Error);
            }
            return false;
        }
        #endregion Methods Document

        #region Properties

        public string AssemblyVersion
        {
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        #endregion Properties

        #region Methods Initialization
        #region Settings
        /// <summary>
        /// Applies the stored settings to the window, side panels, editor, presentation screen,
        /// toolbars and video menu, then refreshes the menu checks. The editor is marked unmodified
        /// at the end, because applying formats here is not a user edit.
        /// </summary>
        public void LoadSettings()
        {
            /* Form Setting */
            if ((Program.settings.WindowSize.Width != 0) && (Program.settings.WindowSize.Height != 0))
            {
                Width = Program.settings.WindowSize.Width;
                Height = Program.settings.WindowSize.Height;

                if (SystemParameters.VirtualScreenHeight < Program.settings.WindowPosition.Y)
                {
                    Top = 0;
                }
                else
                {
                    Top = Program.settings.WindowPosition.Y;
                }

                if (SystemParameters.VirtualScreenWidth < Program.settings.WindowPosition.X)
                {
                    Left = 0;
                }
                else
                {
                    Left = Program.settings.WindowPosition.X;
                }
            }

            /* Shortcuts Panel Setting */
            var treeCategories = Program.settings.ShortcutTree;

            // A null or empty tree is replaced by a single category named from Untitled_file, so
            // the shortcuts panel always has at least one category.
            if (treeCategories == null)
            {
                treeCategories = new List<ShortcutsCategory>();
            }

            if (treeCategories.Count == 0)
            {
                treeCategories.Add(new ShortcutsCategory(GlobalStrings.Untitled_file));
            }

            shortcutsForm.loadShortcutCategories(treeCategories);
            shortcutsForm.ShowShortcuts();
            formatProfilesForm.setFormatProfiles(Program.settings.FormatProfiles);

            /* Rtb Setting */

            setRtbAutoCorrect(eAutoCorrect.Abbreviations, Program.settings.AbbreviationsEnabled);
            setRtbAutoCorrect(eAutoCorrect.CapitalizeFirst, Program.settings.CapitalizationEnabled);
            setRtbAutoCorrect(eAutoCorrect.TwoInitialLetters, Program.settings.TwoCapitalsEnabled);
            setRtbAutoCorrect(eAutoCorrect.CapsLock, Program.settings.CapsLockEnabled);
            setRtbDefaultFormat();

            // Presentation Screen Setting
            presentationScreen.setBackgroundColor(Program.settings.PresScrFormatBackgroundColor);
            presentationScreen.setTextColor(Program.settings.PresScrFormatTextColor);
            presentationScreen.setAlign(Program.settings.PresScrFormatAlign);
            setRtbLineSpacing(Program.settings.LineSpacing);
            // The bold and italic flags are OR-ed into one style; with both true, the font is Bold
            // | Italic.
            System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;
            if (Program.settings.PresScrFormatFontBold)
            {
                fontStyle |= System.Drawing.FontStyle.Bold;
            }
            if (Program.settings.PresScrFormatFontItalic)
            {
                fontStyle |= System.Drawing.FontStyle.Italic;
            }
            System.Drawing.Font font = new System.Drawing.Font(Program.settings.PresScrFormatFontName, Program.settings.PresScrFormatFontSize, fontStyle);
            presentationScreen.setFont(font);
            setPresScrLineSpacing(Program.settings.PresScrFormatLinespacing);

            /* Margins */
            List<int> margins = Program.settings.Margins;
            // The list order is left, top, right, bottom. With fewer than four entries the current
            // margins stay, and extra entries are ignored.
            if (margins != null && margins.Count >= 4)
            {
                marginsRtbDocForm.left = margins[0];
                marginsRtbDocForm.top = margins[1];
                marginsRtbDocForm.right = margins[2];
                marginsRtbDocForm.bottom = margins[3];
                wpfrtb.SetInnerMargins(marginsRtbDocForm.left, marginsRtbDocForm.top, marginsRtbDocForm.right, marginsRtbDocForm.bottom);
            }

            /* Margins Output */
            margins = Program.settings.PresScrFormatMargins;
            if (margins != null && margins.Count >= 4)
            {
                marginsRtbOutputForm.left = margins[0];
                marginsRtbOutputForm.top = margins[1];
                marginsRtbOutputForm.right = margins[2];
                marginsRtbOutputForm.bottom = margins[3];
                presentationScreen.setMargins(marginsRtbOutputForm);
            }

            /* Abbreviations Panel Setting */
            shortcutsSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.None;
            // The settings store collapsed flags, so they are inverted into visibility.
            showAbbreviations(!Program.settings.AbbreviationsCollapsed);
            setAbbreviationsSize(Program.settings.AbbreviationsSize);

            /* Messages Panel Setting */
            messagesSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.None;
            showMessages(!Program.settings.MessagesCollapsed);
            setMessagesSize(Program.settings.MessagesSize);

            /* Scripted Typing Panel Setting */
            scriptedPlayerSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.None;
            showScriptedTyping(!Program.settings.ScriptedPlayerCollapsed);
            setScriptedPlayerSize(Program.settings.ScriptedPlayerSize);
            scriptedPlayerForm.Settings();

            /* Toolbars Setting */
            this.mnuMainToolbar.Checked = Program.settings.MainToolbar;
            this.mnuInlineFormating.Checked = Program.settings.InlineFormatingToolbar;

            /* Video Streaming */
            this.mnuVideoStreaming.Checked = Program.settings.VideoStreaming;
            this.tsbVideo.Checked = Program.settings.VideoStreaming;
            Program.ToggleVideoServer(mnuVideoStreaming.Checked);
            // VideoFormatAlign 1 checks center and 2 checks right; 0 and any other value check
            // left. Only the chosen item is set here; the others are not unchecked.
            switch (Program.settings.VideoFormatAlign)
            {
                case 1: mnuVideoCenter.Checked = true; break;
                case 2: mnuVideoRight.Checked = true; break;
                default:
                case 0: mnuVideoLeft.Checked = true; break;
            }

            wpfrtb.modified = false;

            // Refreshes the alignment and language checks for the editor, then the alignment and
            // line-spacing checks for the presentation screen.
            updateUI();
            updateUIOutput();
            HighContrastColors();
        }

        /// <summary>
        /// Copies the current state of the form, the panels, the editor and the presentation screen
        /// into Program.settings. LoadSaveAppSettings(false) is called last, so everything is in
        /// place before it runs.
        /// </summary>
        public void SaveSettings()
        {
            /* General */
            Program.settings.CurrentLang = System.Threading.Thread.CurrentThread.CurrentCulture.Name;

            /* Shortcuts Panel */
            Program.settings.ShortcutTree = shortcutsForm.getAllCategories();

            /* Conversions Panel */
            Program.settings.FormatProfiles = formatProfilesForm.getAllFormatProfiles();

            /* Rtb */

            Program.settings.FontFamily = wpfrtb.GetFontFamily();
            Program.settings.FontBold = mnuBold.Checked;
            Program.settings.FontSize = wpfrtb.GetFontSize();
            Program.settings.FontColor = wpfrtb.GetForeColor();
            Program.settings.BackgroundColor = wpfrtb.GetBackColor();
            Program.settings.Align = wpfrtb.GetAlign();
            // Indent is always stored as 0.
            Program.settings.Indent = 0;
            Program.settings.LineSpacing = wpfrtb.currentSpacing;

            /* Presentation Screen */
            Program.settings.PresScrFormatBackgroundColor = presentationScreen.backgroundColor;
            Program.settings.PresScrFormatTextColor = presentationScreen.textColor;
            Program.settings.PresScrFormatFontName = presentationScreen.font.Name;
            Program.settings.PresScrFormatFontSize = presentationScreen.font.SizeInPoints;
            Program.settings.PresScrFormatFontBold = presentationScreen.font.Bold;
            Program.settings.PresScrFormatFontItalic = presentationScreen.font.Italic;
            Program.settings.PresScrFormatAlign = presentationScreen.align;
            Program.settings.PresScrFormatLinespacing = presentationScreen.lineSpacing;

            /* AutoCorrect */
            Program.settings.AbbreviationsEnabled = mnuAutoAbbreviations.Checked;
            Program.settings.CapitalizationEnabled = mnuAutoCapitalizeFirst.Checked;
            Program.settings.TwoCapitalsEnabled = mnuAutoTwoInitialLetters.Checked;
            Program.settings.CapsLockEnabled = mnuAutoCapsLock.Checked;

            /* Toolbars */
            Program.settings.MainToolbar = this.mnuMainToolbar.Checked;
            Program.settings.InlineFormatingToolbar = this.mnuInlineFormating.Checked;

            /* Form */
            Program.settings.Maximized = WindowState == System.Windows.Forms.FormWindowState.Maximized;
            // When the window is maximized or minimized, RestoreBounds gives the normal-state
            // bounds, so the next start opens at the normal size rather than the maximized one.
            if (WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                Program.settings.WindowPosition = Location;
                Program.settings.WindowSize = Size;
            }
            else
            {
                Program.settings.WindowPosition = RestoreBounds.Location;
                Program.settings.WindowSize = RestoreBounds.Size;
            }

            /* Abbreviations Panel */
            Program.settings.AbbreviationsCollapsed = shortcutsSplitContainer.Panel2Collapsed;
            // The shortcuts panel is the right-hand panel, so its size is the container width
            // minus the splitter distance; for example, 1000 - 750 = 250. setAbbreviationsSize
            // reverses this.
            Program.settings.AbbreviationsSize = shortcutsSplitContainer.Width - shortcutsSplitContainer.SplitterDistance;
            Program.settings.AbbreviationsView = mnuAbbreviations.Checked;

            /* Messages Panel */
            Program.settings.MessagesCollapsed = messagesSplitContainer.Panel1Collapsed;
            // The messages panel is the first panel, so the splitter distance itself is its size.
            Program.settings.MessagesSize = messagesSplitContainer.SplitterDistance;

            /* Scripted Typing Panel */
            Program.settings.ScriptedPlayerCollapsed = scriptedPlayerSplitContainer.Panel2Collapsed;
            // The scripted player is the bottom panel, so its size is the container height minus
            // the splitter distance.
            Program.settings.ScriptedPlayerSize = scriptedPlayerSplitContainer.Height - scriptedPlayerSplitContainer.SplitterDistance;

            /* Margins */
            Program.settings.Margins = new List<int>(new int[] { marginsRtbDocForm.left, marginsRtbDocForm.top, marginsRtbDocForm.right, marginsRtbDocForm.bottom });
            Program.settings.PresScrFormatMargins = new List<int>(new int[] { marginsRtbOutputForm.left, marginsRtbOutputForm.top, marginsRtbOutputForm.right, marginsRtbOutputForm.bottom });

            Program.LoadSaveAppSettings(false);
        }

        #endregion Settings

        /// <summary>
        /// Switches both the formatting culture and the UI culture of the current thread. Only the
        /// language menu checks change at once; other text asks for a restart when needRestart is
        /// true. An unknown culture name makes the CultureInfo constructor throw, and that
        /// exception goes to the caller.
        /// </summary>
        private void setApplicationLanguage(string language = DEFAULT_LANGUAGE, bool needRestart = true)
        {
            System.Globalization.CultureInfo newCulture = new CultureInfo(language);
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = newCulture;

            updateUILanguage();
            if (needRestart)
            {
                statusBarSystemInfo.Visible = true;
                statusBarSystemInfo.Text = GlobalStrings.StatusBar_SystemInfo_NeedToRestart;
                System.Windows.Forms.MessageBox.Show(GlobalStrings.Dialog_NeedRestart_Language, GlobalStrings.Dialog_NeedRestart_Language_Title);
            }
        }

        private void updateUILanguage()
        {
            if (mnuLanguage != null)
            {
                foreach (System.Windows.Forms.ToolStripMenuItem subMenu in mnuLanguage.DropDownItems)
                {
                    // Each language menu item holds a culture name in its Tag, such as "en-US". An
                    // item is checked only when that name equals the current UI culture name.
                    subMenu.Checked = subMenu.Tag.ToString() == System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                }
            }
        }

        private void setMessageBoxButtonsText()
        {
        }
        #endregion Methods Initialization

        #region Methods Sharing

        /// <summary>
        /// Starts sharing: a new announcer and a new parser, with the parser started, then the web
        /// server, then the two timers, each getting this form as its delegate. isRunning is set
        /// only after both Start calls succeed, so a failure returns false with the flag still
        /// false. If the web server fails, the parser that already started is stopped. When sharing
        /// is already running, nothing changes and true is returned.
        /// </summary>
        public bool SharingStart()
        {
            if (!isRunning)
            {
                bonjourWWS = new BonjourAnnouncer();
                bonjourWWS.askFor = this;

                parser = new DocumentParser();
                parser.askFor = this;
                if (!parser.Start())
                    return false;

                webserver = new WebServer();
                webserver.askFor = this;
                // fixedPort is passed by reference, so WebServer.Start can change its value.
                if (!webserver.Start(ref fixedPort)) {
                    parser.Stop();
                    return false;
                }

                // Setup a timer for BonjourRestartTimer_Tick
                bonjourRestartTimer = new System.Windows.Forms.Timer();
                // 5 * 60 * 1000 = 300000 ms; each tick replaces the announcer with a fresh one.
                bonjourRestartTimer.Interval = 5 * 60 * 1000; // 5 mintes
                bonjourRestartTimer.Enabled = true;
                bonjourRestartTimer.Tick += new EventHandler(bonjourRestartTimer_Tick);

                // Setup a timer for Clients Refresh
                clientRefreshTimer = new System.Windows.Forms.Timer();
                // 5 * 1000 = 5000 ms between ticks of clientRefreshTimer_Tick.
                clientRefreshTimer.Interval = 5 * 1000; // 5 seconds
                clientRefreshTimer.Enabled = true;
                clientRefreshTimer.Tick += new EventHandler(clientRefreshTimer_Tick);

                isRunning = true;
                mnuSharingEnabled.Checked = isRunning;
                tsbSharing.Checked = isRunning;

                currentFile = currentFile;
            }

            return isRunning;
        }

        /// <summary>
        /// Stops sharing when it is running. The flag is cleared first, then the announcer, web
        /// server and parser are stopped and released, in that order. The timers are disabled but
        /// kept; SharingStart creates new ones. localEP is cleared, so the next start gets a new
        /// endpoint from webServerIPEndpoint.
        /// </summary>
        public void SharingStop()
        {
            if (isRunning)
            {
                isRunning = false;
                mnuSharingEnabled.Checked = isRunning;

                // Stop the announcement service as the very first thing.
                bonjourWWS.Stop();
                bonjourWWS = null;

                webserver.Stop();
                webserver = null;

                parser.Stop();
                parser = null;

                bonjourRestartTimer.Enabled = false;
                clientRefreshTimer.Enabled = false;

                localEP = null;

                currentFile = currentFile;
            }
        }

        /// <summary>
        /// Sets the toolbar button to the state being switched to, then stops or starts sharing.
        /// The result of SharingStart is not checked here.
        /// </summary>
        private void SharingToggle()
        {
            if (isRunning)
            {
                tsbSharing.Checked = false;
                SharingStop();
            }
            else
            {
                tsbSharing.Checked = true;
                SharingStart();
            }
        }
        #region Timers

        /// <summary>
        /// Runs every five minutes while sharing. It stops the current announcer and starts a newly
        /// built one with this form as its delegate. The null check covers ticks that come after
        /// SharingStop has released the announcer.
        /// </summary>
        public void bonjourRestartTimer_Tick(object sender, EventArgs e)
        {
            if (isRunning && bonjourWWS != null)
            {
                bonjourWWS.Stop();
                bonjourWWS = new BonjourAnnouncer();
                bonjourWWS.askFor = this;
                bonjourWWS.Start();
            }
        }

        /// <summary>
        /// Runs every five seconds; it does its work only while sharing is running.
        /// </summary>
        private void clientRefreshTimer_Tick(object sender, EventArgs e)
        {
            if (isRunning)
            {
                currentFile = currentFile;
            }
        }
        #endregion

        /// <summary>
        /// The announced service name is whatever the parser reports, so this needs a parser.
        /// </summary>
        public string bonjourServiceName(BonjourAnnouncer announcer)
        {
            return parser.getName();
        }

        public string bonjourServiceType(BonjourAnnouncer announcer)
        {
            // DNS-SD service type: a service named "wws" over TCP.
            return "_wws._tcp";
        }

        public ushort bonjourServicePort(BonjourAnnouncer announcer)
        {
            // Announces the port of the endpoint kept in localEP, narrowed to the 16-bit range
            // that ports use.
            return (ushort)localEP.Port;
        }

        /// <summary>
        /// Reads the endpoint without replacing it, by passing null to the two-argument overload.
        /// </summary>
        public System.Net.IPEndPoint webServerIPEndpoint(WebServer webServer)
        {
            return webServerIPEndpoint(webserver, null);
        }

        /// <summary>
        /// A non-null newIPEndPoint replaces the stored endpoint. Without one, the default is
        /// IPAddress.Any on port 0, which binds to all interfaces and lets the operating system
        /// pick a free port.
        /// </summary>
        public System.Net.IPEndPoint webServerIPEndpoint(WebServer webServer, System.Net.IPEndPoint newIPEndPoint)
        {
            if (newIPEndPoint != null)
            {
                localEP = newIPEndPoint;
            }

            if (localEP == null)
            {
                localEP = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
            }
            return localEP;
        }

        /// <summary>
        /// Answers a web request. The part from the first "?" onward is parsed as a query, and a
        /// leading "?" is skipped by HttpUtility.ParseQueryString. With both author and msg, the
        /// message is added and "1" is returned. With rev, the JSON for that revision is returned;
        /// for example, "/?rev=12" gives getJsonForRevNew(null, 12). A rev that is not an integer
        /// returns "". Any other request gets the JSON for revision -1.
        /// </summary>
        public String webServerResponse(String queryString)
        {
            if (queryString.IndexOf("?") >= 0)
            {
                queryString = queryString.Substring(queryString.IndexOf("?"));
                NameValueCollection queryParameters = System.Web.HttpUtility.ParseQueryString(queryString);
                if ((queryParameters["msg"] != null) && (queryParameters["author"] != null))
                // Message
                {
                    // The values are decoded by ParseQueryString and then again by
                    // Uri.UnescapeDataString.
                    String author = Uri.UnescapeDataString(queryParameters["author"]);
                    String text = Uri.UnescapeDataString(queryParameters["msg"]);

                    AddItem(author, text);
                    return "1";
                }
                else if (queryParameters["rev"] != null)
                // Document
                {
                    try
                    {
                        int version = int.Parse(queryParameters["rev"]);
                        return parser.getJsonForRevNew(null, version);
                    }
                    catch
                    {
                        return "";
                    }
                }
            }
            return parser.getJsonForRevNew(null, -1);
        }

        /// <summary>
        /// Adds a message from another thread or the UI thread. The call is re-entered on the UI
        /// thread before any control is touched. Inserting at index 0 keeps the newest message
        /// first, and a balloon shows its author and text.
        /// </summary>
        public void AddItem(string author, string text)
        {
            if (InvokeRequired)
            {
                // We're not in the UI thread, so we need to call Invoke
                Invoke(new AddItemDelegate(AddItem), new object[] { author, text });
                return;
            }
            var message = new Message(author, text);
            messagesForm.messagesData.Insert(0, message);

            showMessageBalloon(message);
        }

        /// <summary>
        /// The balloon title is the MessageBalloon_Title format filled with the author. A click on
        /// the balloon opens the messages panel.
        /// </summary>
        public void showMessageBalloon(Message message)
        {
            // The tray icon is shared, so its handler is removed before it is added again.
            if (trayIcon != null) trayIcon.BalloonTipClicked -= NotifyIcon_BalloonTipClicked;
            showBalloon(
                string.Format(GlobalStrings.MessageBalloon_Title, message.author), 
                message.text)
                    .BalloonTipClicked += new EventHandler(NotifyIcon_BalloonTipClicked);
        }

        private void NotifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // Show or focus messages which can have a new message
            if (messagesSplitContainer.Panel1Collapsed)
                mnuMessages_Click(sender, e);
        }

        /// <summary>
        /// Creates the tray icon on first use and reuses it afterwards. It is added to the form's
        /// components container, so it is disposed with the form. The balloon is shown with a 5000
        /// ms timeout, and the icon is returned so callers can attach their own handlers.
        /// </summary>
        public System.Windows.Forms.NotifyIcon showBalloon(string title, string text)
        {
            if (trayIcon == null)
            {
                trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
                trayIcon.Visible = true;
                trayIcon.Icon = this.Icon;
                trayIcon.Click += new System.EventHandler(TrayIcon_Click);
                trayIcon.BalloonTipClicked += new System.EventHandler(TrayIcon_BalloonTipClicked);
            }
            trayIcon.ShowBalloonTip(5000, title, text, System.Windows.Forms.ToolTipIcon.Info);

            return trayIcon;
        }

        /// <summary>
        /// Restores a minimized window to its normal state, then brings the form to the front.
        /// </summary>
        private void TrayIcon_Click(object sender, System.EventArgs e)
        {
            if (WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            this.Activate();
        }

        private void TrayIcon_BalloonTipClicked(object sender, System.EventArgs e)
        {
            TrayIcon_Click(sender, e);
        }

        #endregion Methods Sharing
        #region DocumentParseDelegate
        /// <summary>
        /// The parser reads its document from this form.
        /// </summary>
        DocumentForm IDocumentParserDelegate.documentToParse(DocumentParser parser)
        {
            return this;
        }
        /// <summary>
        /// Needs bonjourWWS to be set, so it applies only while sharing is running.
        /// </summary>
        void IDocumentParserDelegate.OnDocumentNameChangedEvent(DocumentParser parser)
        {
            // Restart bonjour with the new service name
            bonjourWWS.Stop();
            bonjourWWS.Start();
        }

        /// <summary>
        /// The content change is passed on only while the online connection exists and is
        /// connected.
        /// </summary>
        void IDocumentParserDelegate.OnDocumentContentChangedEvent(DocumentParser parser)
        {
            if (telrafenOnline != null && telrafenOnline.connected)
            {
                telrafenOnline.updateAvailable = true;
            }
        }

        /// <summary>
        /// Always tells the parser to work with plain text only.
        /// </summary>
        bool IDocumentParserDelegate.plaintextOnly(DocumentParser parser)
        {
            return true;
        }
        #endregion DocumentParseDelegate
        #region Methods RTB

        public void setRtbdocFormat(FormatProfil format)
        {
            // The profile goes into the settings the editor format is kept in, then is applied
            // (and the user interface refreshed) as the default format; alignment stays as it is.
            Program.settings.BackgroundColor = format.backgroundColor;
            Program.settings.FontColor = format.textColor;
            Program.settings.FontFamily = format.font.Name;
            Program.settings.FontSize = format.font.SizeInPoints;
            Program.settings.FontBold = format.font.Bold;
            Program.settings.LineSpacing = format.linespacing;
            // Alignment is read back from the editor and stored unchanged, so applying a profile
            // never changes alignment.
            Program.settings.Align = wpfrtb.GetAlign();
            setRtbDefaultFormat();
            UpdateScriptPlayerUI();
        }

        private void setRtbBackColor(System.Drawing.Color color) { wpfrtb.SetBackColor(color); }

        private void setRtbForeColor(System.Drawing.Color color) { wpfrtb.SetForeColor(color); }

        /// <summary>
        /// Applies the editor format kept in Program.settings. Errors from the line-spacing and
        /// font calls are swallowed, so colors and alignment are still applied. Line spacing then
        /// goes through setRtbLineSpacing with the editor's current value, which refreshes its menu
        /// checks. Finally the alignment and bold checks are updated.
        /// </summary>
        private void setRtbDefaultFormat()
        {
            try
            {
                wpfrtb.SetLineSpacing(Program.settings.LineSpacing);
                wpfrtb.SetFontDoc(Program.settings.FontFamily, Program.settings.FontSize, Program.settings.FontBold);
            }
            catch (Exception e) {
            }
            setRtbBackColor(Program.settings.BackgroundColor);
            setRtbForeColor(Program.settings.FontColor);
            // The stored integer is cast to the Windows Forms HorizontalAlignment enum, where Left
            // is 0, Right is 1 and Center is 2.
            setRtbAlignment((System.Windows.Forms.HorizontalAlignment)Program.settings.Align);
            setRtbLineSpacing(wpfrtb.currentSpacing);
            updateUI();
            updateUIFontStyle(Program.settings.FontBold);
        }

        #region RtbEdit

        /// <summary>
        /// The menu checks come from reading the alignment back from the editor, not from the value
        /// passed in.
        /// </summary>
        private void setRtbAlignment(System.Windows.Forms.HorizontalAlignment alignment) { wpfrtb.SetAlign((int)alignment); updateUIAlignment(); }

        /// <summary>
        /// An error from the editor is shown in a message box instead of being thrown, and then the
        /// menu checks are left as they were.
        /// </summary>
        private void setRtbLineSpacing(float linespacing)
        {
            try
            {
                wpfrtb.SetLineSpacing(linespacing);
                updateUILinespacing();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message.ToString(), GlobalStrings.Exception_Error);
            }
        }

        /// <summary>
        /// Sets only the checked state of the menu item and toolbar button for the given
        /// autocorrect type; other types are ignored.
        /// </summary>
        private void setRtbAutoCorrect(eAutoCorrect type, bool value)
        {
            switch (type)
            {
                default: // i.e. to avoid warnings
                    break;
                case eAutoCorrect.Abbreviations:
                    mnuAutoAbbreviations.Checked = tbrAutoAbbreviations.Checked = value;
                    break;
                case eAutoCorrect.CapitalizeFirst:
                    mnuAutoCapitalizeFirst.Checked = tbrAutoCapitalizeFirst.Checked = value;
                    break;
                case eAutoCorrect.TwoInitialLetters:
                    mnuAutoTwoInitialLetters.Checked = tbrAutoTwoInitialCapitals.Checked = value;
                    break;
                case eAutoCorrect.CapsLock:
                    mnuAutoCapsLock.Checked = tbrAutoCapsLock.Checked = value;
                    break;
            }
        }

        #endregion RtbEdit

        private void updateUIFontStyle(bool bold) { tbrBold.Checked = mnuBold.Checked = bold; }

        /// <summary>
        /// Each pair of menu item and toolbar button is checked when the editor's alignment equals
        /// that enum value; a value matching none leaves all three unchecked.
        /// </summary>
        private void updateUIAlignment()
        {
            int align = wpfrtb.GetAlign();
            tbrAlignmentLeft.Checked = mnuAlignmentLeft.Checked = (align == (int)System.Windows.Forms.HorizontalAlignment.Left);
            tbrAlignmentCenter.Checked = mnuAlignmentCenter.Checked = (align == (int)System.Windows.Forms.HorizontalAlignment.Center);
            tbrAlignmentRight.Checked = mnuAlignmentRight.Checked = (align == (int)System.Windows.Forms.HorizontalAlignment.Right);
        }

        /// <summary>
        /// Exact float comparisons: only 1, 1.15, 1.5 and 2 check an item, so a spacing such as
        /// 1.25 leaves all four unchecked.
        /// </summary>
        private void updateUILinespacing()
        {
            float linespacing = wpfrtb.currentSpacing;
            tbrLineSpacingItem1.Checked = mnuLineSpacingItem1.Checked = (linespacing == 1f);
            tbrLineSpacingItem2.Checked = mnuLineSpacingItem2.Checked = (linespacing == 1.15f);
            tbrLineSpacingItem3.Checked = mnuLineSpacingItem3.Checked = (linespacing == 1.5f);
            tbrLineSpacingItem4.Checked = mnuLineSpacingItem4.Checked = (linespacing == 2f);
        }

        private void updateUI()
        {
            updateUIAlignment();
            updateUILanguage();
        }

        private void updateUIOutputFontStyle()
        {
        }

        private void updateUIOutputAlignment()
        {
            // Same rule as the editor alignment, applied to the presentation screen's align value.
            mnuOutputAlignLeft.Checked = (presentationScreen.align == (int)System.Windows.Forms.HorizontalAlignment.Left);
            mnuOutputAlignCenter.Checked = (presentationScreen.align == (int)System.Windows.Forms.HorizontalAlignment.Center);
            mnuOutputAlignRight.Checked = (presentationScreen.align == (int)System.Windows.Forms.HorizontalAlignment.Right);
        }

        private void updateUIOutputLinespacing()
        {
            // Only the exact presentation spacings 1, 1.15, 1.5 and 2 check a menu item.
            mnuOutputLineSpacingItem1.Checked = (presentationScreen.lineSpacing == 1f);
            mnuOutputLineSpacingItem2.Checked = (presentationScreen.lineSpacing == 1.15f);
            mnuOutputLineSpacingItem3.Checked = (presentationScreen.lineSpacing == 1.5f);
            mnuOutputLineSpacingItem4.Checked = (presentationScreen.lineSpacing == 2f);
        }

        private void updateUIOutput()
        {
            updateUIOutputAlignment();
            updateUIOutputFontStyle();
            updateUIOutputLinespacing();
        }
        #endregion Methods RTB

        #region Methods Utilities

        /// <summary>
        /// \B matches only where no word boundary is. In a one-character string, a word character
        /// such as "a" or "7" has a boundary on both sides, so the result is false. A space or "."
        /// has none, so the result is true. Digits and "_" count as word characters.
        /// </summary>
        public bool isLetterDelimiterWord(char letter)
        {
            Regex regex = new Regex(@"\B", RegexOptions.IgnoreCase);
            Match m = regex.Match(letter.ToString());
            return m.Success;
        }

        private bool isLetterDelimiterSentence(char letter)
        {
            // A character ends a sentence when it is ".", "?", "!" or a line break (LF or CR).
            char[] letterDelimiters = new char[] { '.', '?', '!', '\n', '\r' };

            return arrayContains(letterDelimiters, letter);
        }

        /// <summary>
        /// Asks about unsaved changes only when the editor is modified; otherwise it returns No
        /// without showing anything. Yes saves, and a failed or cancelled save turns into Abort. No
        /// clears the modified flag, so the changes are given up. Cancel is returned as it is. Any
        /// exception also gives Abort.
        /// </summary>
        private System.Windows.Forms.DialogResult dlgUnsavedDocument(string message)
        {
            System.Windows.Forms.DialogResult returnValue = System.Windows.Forms.DialogResult.No;
            try
            {
                if (wpfrtb.modified)
                {
                    returnValue = System.Windows.Forms.MessageBox.Show(message,
                        GlobalStrings.Dialog_UnsavedDocument_Title,
                        System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                        System.Windows.Forms.MessageBoxIcon.Question);

                    if (returnValue == System.Windows.Forms.DialogResult.No)
                    {
                        wpfrtb.modified = false;
                    }
                    if (returnValue == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (!doSave()) {
                            return System.Windows.Forms.DialogResult.Abort;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message.ToString(), GlobalStrings.Exception_Error);
                return System.Windows.Forms.DialogResult.Abort;
            }
            return returnValue;
        }

        /// <summary>
        /// Keeps the order of navigationPanelsDirection, which sets the focus cycle, and skips
        /// hidden panels.
        /// </summary>
        private List<ePanels> getVisibleNavigationPanelsDirection()
        {
            List<ePanels> visiblePanels = new List<ePanels>();
            foreach (var key in navigationPanelsDirection)
            {
                if (this.navigationPanels[key].Visible)
                {
                    visiblePanels.Add(key);
                }
            }
            return visiblePanels;
        }

        /// <summary>
        /// Returns the first visible panel, in cycle order, that reports focus, or ePanels.none.
        /// </summary>
        private ePanels getFocusedPanel()
        {
            List<ePanels> visiblePanels = getVisibleNavigationPanelsDirection();

            for (int i = 0; i < visiblePanels.Count; i++)
            {
                if (isPanelFocused(visiblePanels[i]))
                {
                    return visiblePanels[i];
                }
            }
            return ePanels.none;
        }

        /// <summary>
        /// Moves focus to the next visible panel and wraps around; with three visible panels and
        /// the last one focused, (2 + 1) % 3 = 0 picks the first. When no panel is focused, the
        /// main panel control gets focus directly.
        /// </summary>
        private void nextPanelFocus()
        {
            List<ePanels> visiblePanels = getVisibleNavigationPanelsDirection();

            for (int i = 0; i < visiblePanels.Count; i++)
            {
                if (isPanelFocused(visiblePanels[i]))
                {
                    setPanelFocus(visiblePanels[(i + 1) % visiblePanels.Count]);
                    return;
                }
            }
            navigationPanels[ePanels.Main].Focus();
        }

        /// <summary>
        /// Adding n keeps the index non-negative, because % in C# keeps the sign of its left
        /// operand; with i = 0 and n = 3, (0 - 1 + 3) % 3 = 2 picks the last panel.
        /// </summary>
        private void previousPanelFocus()
        {
            List<ePanels> visiblePanels = getVisibleNavigationPanelsDirection();
            int n = visiblePanels.Count;

            for (int i = 0; i < n; i++)
            {
                if (isPanelFocused(visiblePanels[i]))
                {
                    setPanelFocus(visiblePanels[(i - 1 + n) % n]);
                    return;
                }
            }
            navigationPanels[ePanels.Main].Focus();
        }

        /// <summary>
        /// The main panel is tested through its control in navigationPanels, and the other panels
        /// through their forms.
        /// </summary>
        private bool isPanelFocused(ePanels ePanel)
        {
            switch (ePanel)
            {
                case ePanels.Main:
                    return navigationPanels[ePanel].Focused;

                case ePanels.Abbreviations:
                    return shortcutsForm.Focused;

                case ePanels.Messages:
                    return messagesForm.Focused;

                case ePanels.ScriptedPlayer:
                    return scriptedPlayerForm.Focused;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Records the panel in focusedPanel even when it has no case below. The main panel gets
        /// focus inside the editor, and the scripted player through its own method.
        /// </summary>
        private void setPanelFocus(ePanels ePanel)
        {
            focusedPanel = ePanel;
            switch (ePanel)
            {
                default: // i.e. to avoid warnings
                    break;

                case ePanels.Main:
                    wpfrtb.FocusRtb();
                    break;

                case ePanels.Abbreviations:
                    navigationPanels[ePanel].Focus();
                    break;

                case ePanels.Messages:
                    navigationPanels[ePanel].Focus();
                    break;

                case ePanels.ScriptedPlayer:
                    scriptedPlayerForm.setControlFocus();
                    break;
            }
        }

        /// <summary>
        /// Focuses the splitter that follows the focused panel; when no panel is focused, nothing
        /// happens.
        /// </summary>
        public void nextSplitterFocus()
        {
            switch (getFocusedPanel())
            {
                default: // i.e. to avoid warnings
                    break;

                case ePanels.Main:
                    shortcutsSplitContainer.Focus();
                    break;

                case ePanels.Abbreviations:
                    scriptedPlayerSplitContainer.Focus();
                    break;

                case ePanels.ScriptedPlayer:
                    scriptedPlayerSplitContainer.Focus();
                    break;

                case ePanels.Messages:
                    messagesSplitContainer.Focus();
                    break;

            }
        }

        /// <summary>
        /// Focuses the splitter that comes before the focused panel; when no panel is focused,
        /// nothing happens.
        /// </summary>
        public void previousSplitterFocus()
        {
            switch (getFocusedPanel())
            {
                default: // i.e. to avoid warnings
                    break;

                case ePanels.Main:
                    messagesSplitContainer.Focus();
                    break;

                case ePanels.Abbreviations:
                    shortcutsSplitContainer.Focus();
                    break;

                case ePanels.ScriptedPlayer:
                    scriptedPlayerSplitContainer.Focus();
                    break;

                case ePanels.Messages:
                    scriptedPlayerSplitContainer.Focus();
                    break;
            }
        }

        /// <summary>
        /// The shortcuts panel is Panel2 of its splitter; the menu item and toolbar button are set
        /// together.
        /// </summary>
        private void showAbbreviations(bool value)
        {
            tbrAbbreviations.Checked = mnuAbbreviations.Checked = value;
            // To hide it must be displayed before change Shortcut Panel Collapsed
            shortcutsSplitContainer.Panel2Collapsed = !value;

            // Focus the editor and leave the inactive panel
            if (shortcutsForm.panel1.hasFocusedControl())
            {
                wpfrtb.FocusRtb();
            }
        }

        private void showMessages(bool value)
        {
            mnuMessages.Checked = tbrMessages.Checked = value;
            // To hide it must be displayed before change Messages Panel Collapsed
            messagesSplitContainer.Panel1Collapsed = !value;

            // Focus the editor and leave the inactive panel
            if (messagesForm.panel1.hasFocusedControl())
            {
                wpfrtb.FocusRtb();
            }
        }

        private void showScriptedTyping(bool value)
        {
            mnuScriptedTyping.Checked = tbrScript.Checked = value;
            // To hide it must be displayed before change Scripted Typing Panel Collapsed
            scriptedPlayerSplitContainer.Panel2Collapsed = !value;

            // Focus the editor and leave the inactive panel
            if (scriptedPlayerForm.panel1.hasFocusedControl())
            {
                wpfrtb.FocusRtb();
            }
        }

        /// <summary>
        /// Places the splitter so the right-hand shortcuts panel has the stored width. A stored
        /// size below the form's minimum width is raised to that minimum and written back to the
        /// settings. The distance is the container width minus the size; for example, 1000 - 250 =
        /// 750. If the container is narrower than the size, a 250-pixel panel is tried instead, and
        /// a failure there is ignored.
        /// </summary>
        private void setAbbreviationsSize(int size)
        {
            bool failed = false;
            if (Program.settings.AbbreviationsSize < shortcutsForm.MinimumSize.Width)
            {
                Program.settings.AbbreviationsSize = shortcutsForm.MinimumSize.Width;
            }

            int diff = shortcutsSplitContainer.Width - Program.settings.AbbreviationsSize;
            if (diff < 0)
            {
                failed = true;
            }
            else
            {
                shortcutsSplitContainer.SplitterDistance = diff;
            }

            if (failed)
            {
                try
                {
                    shortcutsSplitContainer.SplitterDistance = shortcutsSplitContainer.Width - 250;
                }
                catch
                {
                    // Never mind, not a big deal
                }
            }
        }

        /// <summary>
        /// Sets the splitter distance to the stored messages size, raised to the form's minimum
        /// width if it is below it. If that assignment throws, 250 is tried, and a second failure
        /// is ignored.
        /// </summary>
        private void setMessagesSize(int size)
        {
            bool failed = false;

            try
            {
                if (Program.settings.MessagesSize < messagesForm.MinimumSize.Width)
                {
                    Program.settings.MessagesSize = messagesForm.MinimumSize.Width;
                }

                messagesSplitContainer.SplitterDistance = Program.settings.MessagesSize;
            }
            catch
            {
                failed = true;
            }

            if (failed)
            {
                try
                {
                    messagesSplitContainer.SplitterDistance = 250;
                }
                catch
                {
                    // Never mind, not a big deal
                }
            }
        }
        #endregion Methods Utilities
    }
}
