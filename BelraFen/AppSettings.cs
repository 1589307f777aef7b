using System;
using System.Collections.Generic;
using System.Drawing;

namespace BelraFen
{
    /// <summary>
    /// The program's settings. Program.LoadSaveAppSettings reads and writes them through the ini
    /// file (key names and defaults are there); ShortcutTree lives in ShortCuts.xml. The field
    /// defaults below are the same as the load defaults, so a field that a failed load never
    /// reaches keeps a usable value.
    /// </summary>
    public class AppSettings
    {
        // [Main]
        public bool InlineFormatingToolbar = true;
        public int InlineFormatPos = 2;
        public bool MainToolbar = true;
        public string CurrentLang = "";
        public string LastCheckedVersion = "";
        public DateTime LastCheckedDate = DateTime.MinValue;
        public bool FontBold = false;
        public float FontSize = 12;
        public Color FontColor = Color.Black;
        public Color BackgroundColor = Color.White;
        public bool MessagesCollapsed = false;
        public int MessagesSize = 245;
        public bool AbbreviationsCollapsed = false;
        public int AbbreviationsSize = 245;
        public bool AbbreviationsView = true;
        public bool CapitalizationEnabled = true;
        public Point WindowPosition = new Point(0, 0);
        public bool Maximized = true;
        public string FontFamily = "Microsoft Sans Serif";
        // Empty until loaded; the main window keeps its own size while either side is 0.
        public Size WindowSize = Size.Empty;
        public bool AbbreviationsEnabled = true;
        public bool TwoCapitalsEnabled = true;
        public bool CapsLockEnabled = true;
        public int Align = 0;
        public int Indent = 0;
        public float LineSpacing = 1;
        public Color PresScrFormatBackgroundColor = Color.Navy;
        public Color PresScrFormatTextColor = Color.Yellow;
        public string PresScrFormatFontName = "Microsoft Sans Serif";
        public float PresScrFormatFontSize = 16;
        public bool PresScrFormatFontBold = true;
        public bool PresScrFormatFontItalic = false;
        public int PresScrFormatAlign = 0;
        public float PresScrFormatLinespacing = 1;
        public bool ScriptedPlayerCollapsed = false;
        public bool SrtRemoveLineBreaks = true;
        public bool SubsDeleteBeforePaste = false;
        public bool ManualSubs = false;
        public int ScriptedPlayerSize = 270;
        public List<FormatProfil> FormatProfiles = new List<FormatProfil>();
        public List<int> Margins = new List<int>();
        public List<int> PresScrFormatMargins = new List<int>();
        public string UpdateURL = "https://www.vendor-downloads.example/software/telrafen/download/application/windows/writer/";

        // [Video]
        public bool VideoStreaming = false;
        public int VideoStreamingPort = 8765;
        public int VideoNumLines = 4;
        public float VideoFormatFontSize = 24;
        public bool VideoFormatFontBold = true;
        public bool VideoFormatFontItalic = false;
        // 0 left, 1 centre, 2 right
        public int VideoFormatAlign = 0;
        public float VideoFormatLinespacing = 1;
        public Color VideoFormatBackgroundColor = Color.Black;
        public Color VideoFormatTextColor = Color.Yellow;
        public string VideoFormatFontName = "Arial";
        public int VideoFormatWidth = 1080;
        public int VideoFormatHeight = 220;
        // Outline width, 0 to 20
        public int VideoFormatBorderSize = 2;
        public Color VideoFormatBorderColor = Color.Black;
        public int VideoMargin = 20;

        // [TelrafenOnline]
        public string TelrafenOnlineEmail = "";
        public string TelrafenOnlinePass = "";
        public string TelrafenOnlineServer = "https://server.writer-vendor.example/";
        public string TelrafenOnlineRoom = "";
        public bool TelrafenOnlineOpenChrome = false;

        // [Zoom]; ZoomToken is the full caption URL with its query
        public string ZoomToken = "";
        public bool ZoomSendChars = true;
        public bool ZoomSendInactivity = true;
        public int ZoomChars = 20;
        public int ZoomSeconds = 5;

        // [Youtube]
        public string YoutubeURL = "";
        public bool YoutubeSendChars = true;
        public bool YoutubeSendInactivity = true;
        public int YoutubeChars = 20;
        public int YoutubeSeconds = 5;

        // ShortCuts.xml; null until the file has been read
        public List<ShortcutsCategory> ShortcutTree = null;
    }
}
