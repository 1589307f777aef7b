/*
 * Starts the application and holds its shared state: a per-user single-instance check, then the
 * settings load, the update-check wiring and the main document window. Settings live in an INI
 * model held in static fields. Typed reader helpers copy each key into one shared AppSettings
 * object, storing a default and flagging a rewrite when a key is missing or unreadable. On exit
 * the same fields are written back into that model and saved. Shortcuts are kept as XML in a
 * separate file beside the settings file, and the video streaming server is created on demand and
 * configured from the same settings object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using IniParser;
using IniParser.Model;

using Newtonsoft.Json;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BelraFen
{
    /// <summary>
    /// Static so that it can hold the SerializeObject extension method, which the language only
    /// allows in a non-generic, non-nested static class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// One parser instance serves every read and write of the settings file.
        /// </summary>
        public static IniParser.FileIniDataParser iniparser = new IniParser.FileIniDataParser();
        /// <summary>
        /// In-memory INI model shared by all helpers below. It starts empty, is replaced whole by
        /// the file contents during load, and is written out whole on save, so keys that the save
        /// code never sets keep the text they had when loaded.
        /// </summary>
        public static IniParser.Model.IniData inidata = new IniParser.Model.IniData();
        public static JSUtilities.Utils utils = new JSUtilities.Utils(prgName);
        /// <summary>
        /// The single settings object that load fills field by field and that save, SetVideoOutput
        /// and ToggleVideoServer read.
        /// </summary>
        public static AppSettings settings = new AppSettings();
        /// <summary>
        /// Assigned in Main before the update callback is hooked; null until then.
        /// </summary>
        public static VersionUpdater updater;
        /// <summary>
        /// Null until the first start request in ToggleVideoServer; the same instance is reused for
        /// every later start and stop.
        /// </summary>
        public static rtaNetworking.Streaming.ImageStreamingServer videoServer;
        /// <summary>
        /// Assigned only on a first run with no settings file, while looking for licence data to
        /// carry over.
        /// </summary>
        public static OldSettings oldSettings = null;
        public static string telrafenURL = "https://www.writer-vendor.example/telrafen";
        /// <summary>
        /// Not readonly because load raises both values on wide screens before using them as
        /// defaults for the pane widths and the player height.
        /// </summary>
        public static int defaultInnerWinWidth = 245; // 350*0.7;
        public static int defaultInnerWinHeight = 270;
        public const string prgName = "BelraFen";
        /// <summary>
        /// Looked up in the directory that holds the settings file, not at a fixed location.
        /// </summary>
        public const string SHORTCUTSFILE = "ShortCuts.xml";
        public static ResourceManager LocRM;

        

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs, the
        /// clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws once one exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // A second instance for the same user ends here, before settings are read or the exit
            // handler is hooked, so it never writes the settings file.
            if (!JSUtilities.Utils.isFirstInstanceForUser()) 
            { 
                return;
            }

            // The result is ignored: after a failed load, fields read before the failure keep
            // their loaded values and the rest keep the AppSettings initial values.
            LoadSaveAppSettings(true);
            updater = new VersionUpdater();
            // Hooked before any check can run, so a check started below can report through
            // updateAvailable.
            updater.updateAvailableCallback += updateAvailable;
            // With no stored date the loader uses DateTime.MinValue, so the span is huge and a
            // check follows. Example: a check 10 days ago gives TotalDays 10, which reaches the
            // 7-day threshold; one 3 days ago does not.
            TimeSpan span = DateTime.Now.Subtract(settings.LastCheckedDate);

            // Settings are saved on exit only, through this handler.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            // Must be set before the first window is created. It sends exceptions raised on the UI
            // thread to the ThreadException event instead of the default error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            
            // The window is created before the check starts, so the check completes on this UI
            // thread, where its dialog and Application.Exit belong.
            DocumentForm documentForm = new DocumentForm();
            if (span.TotalDays >= 7) updater.checkForUpdates(false);
            // Blocks until the document window closes; the exit handler runs after that.
            Application.Run(documentForm);
        }

        /// <summary>
        /// Saves all settings when the application exits. A false return means some step threw; the
        /// message box then shows the settings path together with the save-error text.
        /// </summary>
        static private void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (!LoadSaveAppSettings(false))
                MessageBox.Show(JSUtilities.Utils.pathSettings, GlobalStrings.Exception_FileSaveError);
        }
        /// <summary>
        /// Receives UI-thread exceptions routed here by CatchException. With an empty body, the
        /// message loop simply carries on after one.
        /// </summary>
        static private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
        }

        /// <summary>
        /// Raised by the updater when it finds a newer version. The download starts only when the
        /// confirmation dialog closes with Yes; any other result leaves things as they are.
        /// </summary>
        static private void updateAvailable(object sender, EventArgs e)
        {
            
            UpdateConfirmationForm frm = new UpdateConfirmationForm();
            if (frm.ShowDialog() == DialogResult.Yes)
                updater.downloadNewVersion();
        }


        /// <summary>
        /// Copies the video layout fields from settings into the streaming screen renderer. The
        /// font size is cast to int, so 24.7 becomes 24. It is called at the start of
        /// ToggleVideoServer, so the layout is refreshed on both start and stop.
        /// </summary>
        public static void SetVideoOutput()
        {
            rtaNetworking.Streaming.Screen.Settings(settings.VideoNumLines, settings.VideoFormatFontName, (int)settings.VideoFormatFontSize,
                settings.VideoFormatFontBold, settings.VideoFormatWidth, settings.VideoFormatHeight, settings.VideoMargin, settings.VideoFormatTextColor,
                settings.VideoFormatBackgroundColor, settings.VideoFormatAlign, settings.VideoFormatBorderSize, settings.VideoFormatBorderColor);
        }
        /// <summary>
        /// Starts or stops streaming of the caption image and keeps settings.VideoStreaming in step
        /// with that request, which the save path then persists.
        /// </summary>
        public static void ToggleVideoServer( bool start)
        {
            SetVideoOutput();

            if (start)
            {
                
                if (videoServer == null) { 
                    videoServer = new rtaNetworking.Streaming.ImageStreamingServer();
                }
                // Frame interval in milliseconds while streaming; the stop branch raises it to
                // 500000 ms, about 8.3 minutes.
                videoServer.Interval = 500; // ms

                // The port is read only when the server actually starts, so changing
                // VideoStreamingPort while it runs has no effect here.
                if(!videoServer.IsRunning)
                {
                    videoServer.Start(settings.VideoStreamingPort);
                }
                settings.VideoStreaming = true;
            }
            else
            {
                // Stopping disconnects clients and clears the VideoStreaming flag. IsRunning is
                // not changed here, so a later start skips Start and only sets the flag again.
                if (videoServer != null)
                {
                    // Rather than ending the server, stop slows frame production to one every 500
                    // seconds.
                    videoServer.Interval = 500000; 
                    videoServer.StopClients();
                    settings.VideoStreaming = false;
                }
            }
        }

        #region Settings
        /// <summary>
        /// Loads settings when load is true and saves them when false. Any exception in either path
        /// makes it return false; on load, fields already read keep their new values and later ones
        /// keep their previous values. On load, any helper that had to store a default sets
        /// NeedToSave, so the file is rewritten once at the end rather than once per key.
        /// </summary>
        public static bool LoadSaveAppSettings(bool load)
        {
            try
            {
                if (load)
                {
                    bool NeedToSave = false;

                    // First run with no settings file: licence data is carried over from the old
                    // settings if possible, then an empty file is written so the read below has a
                    // file to parse.
                    if (!JSUtilities.Utils.FileExists(JSUtilities.Utils.pathSettings))
                    {
                        bool success = false; 
                        // try read old settings
                        try
                        {
                            // Any exception here is swallowed, so a failure while reading the old
                            // values never stops the first-run setup. Licence data is saved only
                            // when both old values are non-blank and the licence checker accepts
                            // them.
                            oldSettings = new OldSettings();
                            if (!string.IsNullOrWhiteSpace(OldSettings.oldLicenseKey) &&
                                !string.IsNullOrWhiteSpace(OldSettings.oldLicenseRegName) &&
                                LicenceChecker.isLicenceValid(OldSettings.oldLicenseRegName, OldSettings.oldLicenseKey))
                            {
                                LicenceChecker.saveLicenceData(OldSettings.oldLicenseRegName ,OldSettings.oldLicenseKey);
                            }
                        }
                        catch { }

                        if (!success)
                        {
                            // The empty model is written only when CreateDirectory returns true;
                            // NeedToSave then makes sure the defaults filled in below reach the
                            // file.
                            if (JSUtilities.Utils.CreateDirectory(JSUtilities.Utils.pathSettings))
                            {
                                iniparser.WriteFile(JSUtilities.Utils.pathSettings, inidata);
                                NeedToSave = true;
                            }
                        }
                    }
                    // From here on every value comes from the file, replacing whatever the model
                    // held before.
                    inidata = iniparser.ReadFile(JSUtilities.Utils.pathSettings);

                    // Must run before the pane sizes below are read, because those use the two
                    // defaults as fallbacks. Example: a 3840-pixel-wide primary screen gives 500
                    // and 400 instead of 245 and 270.
                    if (Screen.PrimaryScreen.Bounds.Width > 2500)
                    { // 4K or similar
                        defaultInnerWinWidth = 500;
                        defaultInnerWinHeight = 400;
                    }

                    // settings for MainWindow
                    if (!SettingsBoolItem("Main", "InlineFormatingToolbar", true, ref settings.InlineFormatingToolbar)) NeedToSave = true;
                    // Each helper copies one key into a settings field. It returns false when the
                    // key was missing or unreadable and it stored the default into the model
                    // instead, which is what marks the file for rewriting.
                    if (!SettingsIntItem("Main", "InlineFormatPos", 2, ref settings.InlineFormatPos)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "MainToolbar", true, ref settings.MainToolbar)) NeedToSave = true;
                    if (!SettingsStringItem("Main", "Language", "", ref settings.CurrentLang)) NeedToSave = true;
                    if (!SettingsStringItem("Main", "LastCheckedVersion", "", ref settings.LastCheckedVersion)) NeedToSave = true;
                    if (!SettingsStringItem("Main", "UpdateURL", "https://www.vendor-downloads.example/software/telrafen/download/application/windows/writer/", ref settings.UpdateURL)) NeedToSave = true;
                    // Unlike the other readers, the date reader throws on stored text that is not
                    // a date. The exception is caught here, leaving LastCheckedDate at its
                    // previous value without setting NeedToSave; Main then measures the update
                    // interval from that value.
                    try
                    {
                        if (!SettingsDateItem("Main", "LastCheckedDate", DateTime.MinValue, ref settings.LastCheckedDate)) NeedToSave = true;
                    }
                    catch { }
                    if (!SettingsBoolItem("Main", "FontBold", false, ref settings.FontBold)) NeedToSave = true;
                    // Float keys accept a comma as the decimal mark: "12,5" reads as 12.5.
                    if (!SettingsFloatItem("Main", "FontSize", 12, ref settings.FontSize)) NeedToSave = true;
                    if (!SettingsColorItem("Main", "FontColor", Color.Black, ref settings.FontColor)) NeedToSave = true;
                    if (!SettingsColorItem("Main", "BackgroundColor", Color.White, ref settings.BackgroundColor)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "MessagesCollapsed", false, ref settings.MessagesCollapsed)) NeedToSave = true;
                    if (!SettingsIntItem("Main", "MessagesSize", defaultInnerWinWidth, ref settings.MessagesSize)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "AbbreviationsCollapsed", false, ref settings.AbbreviationsCollapsed)) NeedToSave = true;
                    if (!SettingsIntItem("Main", "AbbreviationsSize", defaultInnerWinWidth, ref settings.AbbreviationsSize)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "AbbreviationsView", true, ref settings.AbbreviationsView)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "CapitalizationEnabled", true, ref settings.CapitalizationEnabled)) NeedToSave = true;
                    if (!SettingsPointItem("Main", "WindowPosition", new Point(0, 0), ref settings.WindowPosition)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "Maximized", true, ref settings.Maximized)) NeedToSave = true;
                    if (!SettingsStringItem("Main", "FontFamily", "Microsoft Sans Serif", ref settings.FontFamily)) NeedToSave = true;
                    // Creating a FontFamily throws for a family that is not installed, and the
                    // fallback name is used instead. Only the settings field changes, not the
                    // model, so the file keeps the unknown name until the next save writes the
                    // fallback.
                    try {
                     new FontFamily(settings.FontFamily);
                    } catch
                    {
                        settings.FontFamily = "Microsoft Sans Serif";
                    }
                    // The default window size is the primary screen less 100 pixels each way, so
                    // 1920 by 1080 gives 1820 by 980.
                    if (!SettingsSizeItem("Main", "WindowSize", new Size(Screen.PrimaryScreen.Bounds.Width - 100, Screen.PrimaryScreen.Bounds.Height - 100), ref settings.WindowSize)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "AbbreviationsEnabled", true, ref settings.AbbreviationsEnabled)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "TwoCapitalsEnabled", true, ref settings.TwoCapitalsEnabled)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "CapsLockEnabled", true, ref settings.CapsLockEnabled)) NeedToSave = true;
                    if (!SettingsIntItem("Main", "Align", 0, ref settings.Align)) NeedToSave = true;
                    if (!SettingsIntItem("Main", "Indent", 0, ref settings.Indent)) NeedToSave = true;
                    if (!SettingsFloatItem("Main", "LineSpacing", 1, ref settings.LineSpacing)) NeedToSave = true;
                    if (!SettingsColorItem("Main", "PresScrFormatBackgroundColor", Color.Navy, ref settings.PresScrFormatBackgroundColor)) NeedToSave = true;
                    if (!SettingsColorItem("Main", "PresScrFormatTextColor", Color.Yellow, ref settings.PresScrFormatTextColor)) NeedToSave = true;
                    if (!SettingsStringItem("Main", "PresScrFormatFontName", "Microsoft Sans Serif", ref settings.PresScrFormatFontName)) NeedToSave = true;
                    // Same installed-font check as for the main font family above.
                    try
                    {
                        new FontFamily(settings.PresScrFormatFontName);
                    }
                    catch
                    {
                        settings.PresScrFormatFontName = "Microsoft Sans Serif";
                    }
                    if (!SettingsFloatItem("Main", "PresScrFormatFontSize", 16, ref settings.PresScrFormatFontSize)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "PresScrFormatFontBold", true, ref settings.PresScrFormatFontBold)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "PresScrFormatFontItalic", false, ref settings.PresScrFormatFontItalic)) NeedToSave = true;
                    if (!SettingsIntItem("Main", "PresScrFormatAlign", 0, ref settings.PresScrFormatAlign)) NeedToSave = true;
                    if (!SettingsFloatItem("Main", "PresScrFormatLinespacing", 1, ref settings.PresScrFormatLinespacing)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "ScriptedPlayerCollapsed", false, ref settings.ScriptedPlayerCollapsed)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "SrtRemoveLineBreaks", true, ref settings.SrtRemoveLineBreaks)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "SubsDeleteBeforePaste", false, ref settings.SubsDeleteBeforePaste)) NeedToSave = true;
                    if (!SettingsBoolItem("Main", "ManualSubs", false, ref settings.ManualSubs)) NeedToSave = true;
                    if (!SettingsIntItem("Main", "ScriptedPlayerSize", defaultInnerWinHeight, ref settings.ScriptedPlayerSize)) NeedToSave = true;
                    // The three list keys hold Base64-encoded XML; an empty list is the default
                    // when a key is missing or does not decode.
                    if (!SettingsXMLListItem<FormatProfil>("Main", "FormatProfiles", new List<FormatProfil>(), ref settings.FormatProfiles)) NeedToSave = true;
                    if (!SettingsXMLListItem<int>("Main", "Margins", new List<int>(), ref settings.Margins)) NeedToSave = true;

                    if (!SettingsXMLListItem<int>("Main", "PresScrFormatMargins", new List<int>(), ref settings.PresScrFormatMargins)) NeedToSave = true;
                    
                    // Video keys live in their own section and feed SetVideoOutput and
                    // ToggleVideoServer. Only the stored streaming flag is loaded here; nothing in
                    // this method starts the server.
                    if (!SettingsBoolItem("Video", "VideoStreaming", false, ref settings.VideoStreaming)) NeedToSave = true;
                    if (!SettingsIntItem("Video", "VideoStreamingPort", 8765, ref settings.VideoStreamingPort)) NeedToSave = true;
                    if (!SettingsIntItem("Video", "VideoNumLines", 4, ref settings.VideoNumLines)) NeedToSave = true;
                    if (!SettingsFloatItem("Video", "VideoFormatFontSize", 24, ref settings.VideoFormatFontSize)) NeedToSave = true;
                    if (!SettingsBoolItem("Video", "VideoFormatFontBold", true, ref settings.VideoFormatFontBold)) NeedToSave = true;
                    if (!SettingsBoolItem("Video", "VideoFormatFontItalic", false, ref settings.VideoFormatFontItalic)) NeedToSave = true;
                    if (!SettingsIntItem("Video", "VideoFormatAlign", 0, ref settings.VideoFormatAlign)) NeedToSave = true;
                    if (!SettingsFloatItem("Video", "VideoFormatLinespacing", 1, ref settings.VideoFormatLinespacing)) NeedToSave = true;
                    if (!SettingsColorItem("Video", "VideoFormatBackgroundColor", Color.Black, ref settings.VideoFormatBackgroundColor)) NeedToSave = true;
                    if (!SettingsColorItem("Video", "VideoFormatTextColor", Color.Yellow, ref settings.VideoFormatTextColor)) NeedToSave = true;
                    if (!SettingsStringItem("Video", "VideoFormatFontName", "Arial", ref settings.VideoFormatFontName)) NeedToSave = true;
                    if (!SettingsIntItem("Video", "VideoFormatWidth", 1080, ref settings.VideoFormatWidth)) NeedToSave = true;
                    if (!SettingsIntItem("Video", "VideoFormatHeight", 220, ref settings.VideoFormatHeight)) NeedToSave = true;
                    if (!SettingsIntItem("Video", "VideoFormatBorderSize", 2, ref settings.VideoFormatBorderSize)) NeedToSave = true;
                    if (!SettingsColorItem("Video", "VideoFormatBorderColor", Color.Black, ref settings.VideoFormatBorderColor)) NeedToSave = true;
                    if (!SettingsIntItem("Video", "VideoMargin", 20, ref settings.VideoMargin)) NeedToSave = true;

                    // The email, password, token and URL values are stored Base64-encoded and
                    // decoded right after reading. A blank value is left as it is, because
                    // decoding is skipped for it.
                    if (!SettingsStringItem("TelrafenOnline", "Email", "", ref settings.TelrafenOnlineEmail)) NeedToSave = true;
                    if (!SettingsStringItem("TelrafenOnline", "Password", "", ref settings.TelrafenOnlinePass)) NeedToSave = true;
                    if (!string.IsNullOrWhiteSpace(settings.TelrafenOnlineEmail)) settings.TelrafenOnlineEmail = JSUtilities.Utils.Base64Decode(settings.TelrafenOnlineEmail);
                    if (!string.IsNullOrWhiteSpace(settings.TelrafenOnlinePass)) settings.TelrafenOnlinePass = JSUtilities.Utils.Base64Decode(settings.TelrafenOnlinePass);
                    if (!SettingsStringItem("TelrafenOnline", "Server", "", ref settings.TelrafenOnlineServer)) NeedToSave = true;
                    // Catches whitespace-only text as well as empty text, so any blank server
                    // entry gets the built-in address and forces a rewrite.
                    if (string.IsNullOrWhiteSpace(settings.TelrafenOnlineServer))
                    {
                        settings.TelrafenOnlineServer = "https://server.writer-vendor.example/";
                        NeedToSave = true;
                    }
                    if (!SettingsStringItem("TelrafenOnline", "Room", "", ref settings.TelrafenOnlineRoom)) NeedToSave = true;
                    if (!SettingsBoolItem("TelrafenOnline", "Chrome", false, ref settings.TelrafenOnlineOpenChrome)) NeedToSave = true;

                    // Same decode-after-read handling as the credentials above.
                    if (!SettingsStringItem("Zoom", "Token", "", ref settings.ZoomToken)) NeedToSave = true;
                    if (!string.IsNullOrWhiteSpace(settings.ZoomToken)) settings.ZoomToken = JSUtilities.Utils.Base64Decode(settings.ZoomToken);
                    if (!SettingsBoolItem("Zoom", "UseCharacters", true, ref settings.ZoomSendChars)) NeedToSave = true;
                    if (!SettingsBoolItem("Zoom", "UseSeconds", true, ref settings.ZoomSendInactivity)) NeedToSave = true;
                    // The defaults are 20 characters and 5 seconds; the next section uses the same
                    // defaults.
                    if (!SettingsIntItem("Zoom", "Characters", 20, ref settings.ZoomChars)) NeedToSave = true;
                    if (!SettingsIntItem("Zoom", "Seconds", 5, ref settings.ZoomSeconds)) NeedToSave = true;

                    if (!SettingsStringItem("Youtube", "URL", "", ref settings.YoutubeURL)) NeedToSave = true;
                    if (!string.IsNullOrWhiteSpace(settings.YoutubeURL))
                        settings.YoutubeURL = JSUtilities.Utils.Base64Decode(settings.YoutubeURL);
                    if (!SettingsBoolItem("Youtube", "UseCharacters", true, ref settings.YoutubeSendChars)) NeedToSave = true;
                    if (!SettingsBoolItem("Youtube", "UseSeconds", true, ref settings.YoutubeSendInactivity)) NeedToSave = true;
                    if (!SettingsIntItem("Youtube", "Characters", 20, ref settings.YoutubeChars)) NeedToSave = true;
                    if (!SettingsIntItem("Youtube", "Seconds", 5, ref settings.YoutubeSeconds)) NeedToSave = true;

                    // Shortcuts come from their own XML file beside the settings file. If reading
                    // them throws, the catch below returns false and the rewrite that follows is
                    // skipped.
                    ReadShortCuts(JSUtilities.Utils.pathSettings);

                    // The file is written only when some key was missing or invalid, so an
                    // ordinary start leaves it untouched.
                    if (NeedToSave)
                    {
                        iniparser.WriteFile(JSUtilities.Utils.pathSettings, inidata);
                    }
                }
                else
                {
                    // Save path. When CreateDirectory returns false nothing is written and the
                    // method still returns true.
                    if (JSUtilities.Utils.CreateDirectory(JSUtilities.Utils.pathSettings))
                    {
                        // Each call overwrites one entry in the model loaded at start; the whole
                        // model is then written at once below.
                        SettingsSetItem("Main", "Language", settings.CurrentLang);
                        SettingsSetItem("Main", "LastCheckedVersion", settings.LastCheckedVersion);
                        SettingsSetItem("Main", "UpdateURL", settings.UpdateURL);
                        try
                        {
                            // Written and parsed in the invariant culture, so a UI language
                            // switch does not make the saved date unreadable.
                            SettingsSetItem("Main", "LastCheckedDate", settings.LastCheckedDate.ToString(CultureInfo.InvariantCulture));
                        }
                        catch { }
                        // bool.ToString gives "True" or "False", which the bool reader compares in
                        // lower case.
                        SettingsSetItem("Main", "FontBold", settings.FontBold.ToString());
                        // Floats are written in the current culture, so a comma may appear as the
                        // decimal mark; the float reader turns it back into a dot.
                        SettingsSetItem("Main", "FontSize", settings.FontSize.ToString());
                        SettingsSetItem("Main", "FontColor", ColorTranslator.ToHtml(settings.FontColor));
                        SettingsSetItem("Main", "BackgroundColor", ColorTranslator.ToHtml(settings.BackgroundColor));
                        SettingsSetItem("Main", "MessagesCollapsed", settings.MessagesCollapsed.ToString());
                        SettingsSetItem("Main", "MessagesSize", settings.MessagesSize.ToString());
                        SettingsSetItem("Main", "MainToolbar", settings.MainToolbar.ToString());
                        SettingsSetItem("Main", "InlineFormatingToolbar", settings.InlineFormatingToolbar.ToString());
                        SettingsSetItem("Main", "AbbreviationsCollapsed", settings.AbbreviationsCollapsed.ToString());
                        SettingsSetItem("Main", "AbbreviationsSize", settings.AbbreviationsSize.ToString());
                        SettingsSetItem("Main", "AbbreviationsView", settings.AbbreviationsView.ToString());
                        SettingsSetItem("Main", "CapitalizationEnabled", settings.CapitalizationEnabled.ToString());
                        // Written in the same ToCustomString form that the point and size readers
                        // parse and that they store as their defaults.
                        SettingsSetItem("Main", "WindowPosition", settings.WindowPosition.ToCustomString());
                        SettingsSetItem("Main", "Maximized", settings.Maximized.ToString());
                        SettingsSetItem("Main", "FontFamily", settings.FontFamily);
                        SettingsSetItem("Main", "WindowSize", settings.WindowSize.ToCustomString());
                        SettingsSetItem("Main", "InlineFormatPos", settings.InlineFormatPos.ToString());
                        SettingsSetItem("Main", "AbbreviationsEnabled", settings.AbbreviationsEnabled.ToString());
                        SettingsSetItem("Main", "TwoCapitalsEnabled", settings.TwoCapitalsEnabled.ToString());
                        SettingsSetItem("Main", "CapsLockEnabled", settings.CapsLockEnabled.ToString());
                        SettingsSetItem("Main", "Align", settings.Align.ToString());
                        SettingsSetItem("Main", "Indent", settings.Indent.ToString());
                        SettingsSetItem("Main", "LineSpacing", settings.LineSpacing.ToString());
                        SettingsSetItem("Main", "PresScrFormatBackgroundColor", ColorTranslator.ToHtml(settings.PresScrFormatBackgroundColor));
                        SettingsSetItem("Main", "PresScrFormatTextColor", ColorTranslator.ToHtml(settings.PresScrFormatTextColor));
                        SettingsSetItem("Main", "PresScrFormatFontName", settings.PresScrFormatFontName);
                        SettingsSetItem("Main", "PresScrFormatFontSize", settings.PresScrFormatFontSize.ToString());
                        SettingsSetItem("Main", "PresScrFormatFontBold", settings.PresScrFormatFontBold.ToString());
                        SettingsSetItem("Main", "PresScrFormatFontItalic", settings.PresScrFormatFontItalic.ToString());
                        SettingsSetItem("Main", "PresScrFormatLinespacing", settings.PresScrFormatLinespacing.ToString());
                        SettingsSetItem("Main", "PresScrFormatAlign", settings.PresScrFormatAlign.ToString());
                        SettingsSetItem("Main", "ScriptedPlayerCollapsed", settings.ScriptedPlayerCollapsed.ToString());
                        SettingsSetItem("Main", "ScriptedPlayerSize", settings.ScriptedPlayerSize.ToString());
                        SettingsSetItem("Main", "SrtRemoveLineBreaks", settings.SrtRemoveLineBreaks.ToString());
                        SettingsSetItem("Main", "SubsDeleteBeforePaste", settings.SubsDeleteBeforePaste.ToString());
                        SettingsSetItem("Main", "ManualSubs", settings.ManualSubs.ToString());
       
                        // The XML spans several lines and contains markup, so it is Base64-encoded
                        // to fit in one INI value; the list reader decodes it in the reverse
                        // order.
                        SettingsSetItem("Main", "FormatProfiles", JSUtilities.Utils.Base64Encode(settings.FormatProfiles.SerializeObject()));
                        SettingsSetItem("Main", "Margins", JSUtilities.Utils.Base64Encode(settings.Margins.SerializeObject()));
                        SettingsSetItem("Main", "PresScrFormatMargins", JSUtilities.Utils.Base64Encode(settings.PresScrFormatMargins.SerializeObject()));

                        SettingsSetItem("Video", "VideoStreaming", settings.VideoStreaming.ToString());
                        SettingsSetItem("Video", "VideoStreamingPort", settings.VideoStreamingPort.ToString());
                        SettingsSetItem("Video", "VideoNumLines", settings.VideoNumLines.ToString());
                        SettingsSetItem("Video", "VideoFormatBackgroundColor", ColorTranslator.ToHtml(settings.VideoFormatBackgroundColor));
                        SettingsSetItem("Video", "VideoFormatTextColor", ColorTranslator.ToHtml(settings.VideoFormatTextColor));
                        SettingsSetItem("Video", "VideoFormatBorderColor", ColorTranslator.ToHtml(settings.VideoFormatBorderColor));
                        SettingsSetItem("Video", "VideoFormatBorderSize", settings.VideoFormatBorderSize.ToString());
                        SettingsSetItem("Video", "VideoFormatFontName", settings.VideoFormatFontName);
                        SettingsSetItem("Video", "VideoFormatFontSize", settings.VideoFormatFontSize.ToString());
                        SettingsSetItem("Video", "VideoFormatFontBold", settings.VideoFormatFontBold.ToString());
                        SettingsSetItem("Video", "VideoFormatFontItalic", settings.VideoFormatFontItalic.ToString());
                        SettingsSetItem("Video", "VideoFormatLinespacing", settings.VideoFormatLinespacing.ToString());
                        SettingsSetItem("Video", "VideoFormatAlign", settings.VideoFormatAlign.ToString());
                        SettingsSetItem("Video", "VideoFormatWidth", settings.VideoFormatWidth.ToString());
                        SettingsSetItem("Video", "VideoFormatHeight", settings.VideoFormatHeight.ToString());
                        SettingsSetItem("Video", "VideoMargin", settings.VideoMargin.ToString());

                        // Encoded again because load decoded these values into plain text in the
                        // settings object.
                        SettingsSetItem("TelrafenOnline", "Email", JSUtilities.Utils.Base64Encode(settings.TelrafenOnlineEmail));
                        SettingsSetItem("TelrafenOnline", "Password", JSUtilities.Utils.Base64Encode(settings.TelrafenOnlinePass));
                        SettingsSetItem("TelrafenOnline", "Server", settings.TelrafenOnlineServer);
                        SettingsSetItem("TelrafenOnline", "Room", settings.TelrafenOnlineRoom);
                        SettingsSetItem("TelrafenOnline", "Chrome", settings.TelrafenOnlineOpenChrome.ToString());

                        SettingsSetItem("Zoom", "Token", JSUtilities.Utils.Base64Encode(settings.ZoomToken));
                        SettingsSetItem("Zoom", "UseCharacters", settings.ZoomSendChars.ToString());
                        SettingsSetItem("Zoom", "UseSeconds", settings.ZoomSendInactivity.ToString());
                        SettingsSetItem("Zoom", "Characters", settings.ZoomChars.ToString());
                        SettingsSetItem("Zoom", "Seconds", settings.ZoomSeconds.ToString());

                        SettingsSetItem("Youtube", "URL", JSUtilities.Utils.Base64Encode(settings.YoutubeURL));
                        SettingsSetItem("Youtube", "UseCharacters", settings.YoutubeSendChars.ToString());
                        SettingsSetItem("Youtube", "UseSeconds", settings.YoutubeSendInactivity.ToString());
                        SettingsSetItem("Youtube", "Characters", settings.YoutubeChars.ToString());
                        SettingsSetItem("Youtube", "Seconds", settings.YoutubeSeconds.ToString());

                        // The INI file is written before the shortcuts file; if the shortcuts
                        // write throws, the INI changes are already on disk but the method returns
                        // false.
                        iniparser.WriteFile(JSUtilities.Utils.pathSettings, inidata);
                        SaveShortCuts(JSUtilities.Utils.pathSettings);

                    }


                }
            }
            catch(Exception) { return false; }

            return true;
        }

        /// <summary>
        /// Makes an independent copy by a JSON round trip through Json.NET, so edits to the copy do
        /// not reach the source. Only members that Json.NET serializes by default are carried over.
        /// </summary>
        public static AppSettings CopySettings(AppSettings src)
        {
            return JsonConvert.DeserializeObject<AppSettings>(JsonConvert.SerializeObject(src));
        }


        /// <summary>
        /// Serializes an object in XML format to a string
        /// </summary>
        /// <typeparam name="T">The object model to serialize</typeparam>
        /// <param name="toSerialize">The data/model object to serialize</param>
        public static string SerializeObject<T>(this T toSerialize)
        {
            // Uses the object's runtime type rather than T, so a derived object is written as its
            // own type. A List<int> gets an ArrayOfInt root element.
            XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                // StringWriter reports UTF-16, so the XML declaration names utf-16; DeserializeXML
                // reads the text back through a StringReader, which does not act on that
                // declaration.
                return textWriter.ToString();
            }
        }
        /// <summary>
        /// Reads XML written for a List&lt;T&gt;. Malformed XML or a root that does not match
        /// throws; the list reader catches this, while for shortcuts the exception reaches the load
        /// method's catch.
        /// </summary>
        public static List<T> DeserializeXML<T>(string xml)
        {
            List<T> ret = null;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<T>));
            using (StringReader stringReader = new StringReader(xml))
            {
                ret = (List<T>)xmlSerializer.Deserialize(stringReader);
            }
            return ret;
        }

        /// <summary>
        /// A missing or empty shortcuts file leaves settings.ShortcutTree as it was.
        /// </summary>
        public static void ReadShortCuts(string path)
        {
            string scFile = Path.Combine(Path.GetDirectoryName(path), SHORTCUTSFILE);
            string xml = "";
            if (File.Exists(scFile))
                xml = File.ReadAllText(scFile);

            if (xml != "")
                settings.ShortcutTree = DeserializeXML<ShortcutsCategory>(xml);
        }
        /// <summary>
        /// Writes the shortcuts file only when the new XML differs from the text on disk, so an
        /// unchanged tree never touches the file. ShortcutTree must not be null, because
        /// SerializeObject calls GetType on it.
        /// </summary>
        public static void SaveShortCuts(string path)
        {
            string newXML = SerializeObject(settings.ShortcutTree);
            string scFile = Path.Combine(Path.GetDirectoryName(path), SHORTCUTSFILE);
            string xml = "";
            if (File.Exists(scFile))
                xml = File.ReadAllText(scFile);
            if (xml != newXML)
            {
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(path), SHORTCUTSFILE), newXML);
            }
        }

        /// <summary>
        /// Empty group or key is never written. A value cleared to "" is written as empty, so it
        /// loads as the item's default.
        /// </summary>
        public static void SettingsSetItem(string setGroup, string setItem, string variable)
        {
            if (setGroup != "" && setItem != "")
                inidata[setGroup][setItem] = variable;
        }
        /// <summary>
        /// Accepts "true" or "false" in any case, so "TRUE" reads as true. Missing or empty text,
        /// and any other text such as "yes", is replaced by the default in the model and makes the
        /// method return false.
        /// </summary>
        private static bool SettingsBoolItem(string setGroup, string setItem, bool init, ref bool variable)
        {
            string item = "";
            bool ret = true;
            item = inidata[setGroup][setItem];
            if (item == null || item == "") { inidata[setGroup][setItem] = init.ToString(); ret = false; }

            variable = inidata[setGroup][setItem].ToLower() == "true";
            if (!variable && inidata[setGroup][setItem].ToLower() != "false") { inidata[setGroup][setItem] = init.ToString(); variable = init; ret = false; }
            return ret;
        }
        /// <summary>
        /// Only null or empty text counts as missing; whitespace or any other text is returned
        /// exactly as stored.
        /// </summary>
        private static bool SettingsStringItem(string setGroup, string setItem, string init, ref string variable)
        {
            string item = "";
            bool ret = true;
            item = inidata[setGroup][setItem];
            if (item == null || item == "") { inidata[setGroup][setItem] = init; ret = false; }
            variable = inidata[setGroup][setItem];
            return ret;
        }
        private static bool SettingsIntItem(string setGroup, string setItem, int init, ref int variable)
        {
            string item = "";
            bool ret = true;
            item = inidata[setGroup][setItem];
            // Text that is not a number is replaced by the default, like a missing entry, so one
            // bad entry does not end the whole load.
            if (item == null || !int.TryParse(item, out _)) { inidata[setGroup][setItem] = init.ToString(); ret = false; }
            // Cannot fail: the entry is either text that TryParse accepted or the default's own
            // string.
            variable = int.Parse(inidata[setGroup][setItem]);
            return ret;
        }
        /// <summary>
        /// The comma is turned into a dot before parsing with the invariant culture, so "1,5" gives
        /// 1.5 in every culture. Text that still does not parse, such as "1.234,5", which becomes
        /// "1.234.5", is replaced by the default.
        /// </summary>
        private static bool SettingsFloatItem(string setGroup, string setItem, float init, ref float variable)
        {
            string item = "";
            bool ret = true;
            item = inidata[setGroup][setItem];
            if (item == null || !float.TryParse(item.Replace(',', '.'), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _)) { inidata[setGroup][setItem] = init.ToString(); ret = false; }
            variable = float.Parse(inidata[setGroup][setItem].Replace(',','.'),CultureInfo.InvariantCulture);
            return ret;
        }
        /// <summary>
        /// Missing text is replaced by DateTime.MinValue in invariant form, but stored text is
        /// parsed without a fallback, so an unreadable date throws to the caller.
        /// </summary>
        private static bool SettingsDateItem(string setGroup, string setItem, DateTime init, ref DateTime variable)
        {
            string item = "";
            bool ret = true;
            item = inidata[setGroup][setItem];
            if (item == null || item == "") { inidata[setGroup][setItem] = init.ToString(CultureInfo.InvariantCulture); ret = false; }
            variable = DateTime.Parse(inidata[setGroup][setItem], CultureInfo.InvariantCulture);
            return ret;
        }
        /// <summary>
        /// Missing text first gets the default's HTML form, so one parse path below handles both a
        /// stored value and a freshly stored default.
        /// </summary>
        private static bool SettingsColorItem(string setGroup, string setItem, Color init, ref Color variable)
        {
            string item = "";
            bool ret = true;
            item = inidata[setGroup][setItem];
            if (item == null || item == "") { inidata[setGroup][setItem] = ColorTranslator.ToHtml(init); ret = false; }
            // Reads the HTML form written by ColorTranslator.ToHtml, such as "#FF0000" or a colour
            // name. Bad text is replaced by the default.
            try { variable = ColorTranslator.FromHtml(inidata[setGroup][setItem]); }
            catch { inidata[setGroup][setItem] = ColorTranslator.ToHtml(init); variable = init; ret = false; }
            return ret;
        }
        /// <summary>
        /// Missing text is replaced by the default's custom string before parsing, so one parse
        /// path serves both cases.
        /// </summary>
        private static bool SettingsPointItem(string setGroup, string setItem, Point init, ref Point variable)
        {
            string item = "";
            bool ret = true;
            item = inidata[setGroup][setItem];
            if (item == null || item == "") { inidata[setGroup][setItem] = init.ToCustomString(); ret = false; }
            // The WPF Point parser accepts "x,y" or "x y". Convert.ToInt32 rounds halves to even,
            // so 2.5 becomes 2. Bad text is replaced by the default.
            try
            {
                System.Windows.Point p = System.Windows.Point.Parse(inidata[setGroup][setItem]);
                variable = new Point(Convert.ToInt32(p.X), Convert.ToInt32(p.Y));
            }
            catch { inidata[setGroup][setItem] = init.ToCustomString(); variable = init; ret = false; }
            return ret;
        }
        private static bool SettingsSizeItem(string setGroup, string setItem, Size init, ref Size variable)
        {
            string item = "";
            bool ret = true;
            item = inidata[setGroup][setItem];
            if (item == null || item == "") { inidata[setGroup][setItem] = init.ToCustomString(); ret = false; }
            // The size is stored in the same two-number form as a point. Its X and Y become width
            // and height. Bad text is replaced by the default.
            try
            {
                System.Windows.Point p = System.Windows.Point.Parse(inidata[setGroup][setItem]);
                variable = new Size(new Point(Convert.ToInt32(p.X), Convert.ToInt32(p.Y)));
            }
            catch { inidata[setGroup][setItem] = init.ToCustomString(); variable = init; ret = false; }
            return ret;
        }
        /// <summary>
        /// The entry is Base64-decoded and then read as XML; a failure in either step stores the
        /// encoded default and returns false. On failure the field receives the very list passed as
        /// init, and each caller passes a fresh list, so no list is shared between fields.
        /// </summary>
        private static bool SettingsXMLListItem<T>(string setGroup, string setItem, List<T> init, ref List<T> variable)
        {
            string item = "";
            bool ret = true;
            item = inidata[setGroup][setItem];
            if (item == null || item == "") { inidata[setGroup][setItem] = JSUtilities.Utils.Base64Encode(init.SerializeObject()); ret = false; }
            try { variable = DeserializeXML<T>(JSUtilities.Utils.Base64Decode(inidata[setGroup][setItem])); }
            catch { inidata[setGroup][setItem] = JSUtilities.Utils.Base64Encode(init.SerializeObject()); variable = init; ret = false; }
            return ret;
        }

        #endregion
    }
}
