/*
 * Runs the main editor window. It wires the WPF rich-text editor, the abbreviation, message and
 * scripted-player panels, the sharing server and the online caption services into one form, and it
 * crash-proofs the text with a timed autosave. The autosave alternates between two numbered file
 * pairs and writes a marker naming the pair last completed; on the next start LoadAutoSavedFiles
 * reads that marker to pick which pair to restore. The shared text snapshot lastText is guarded by
 * _syncLock in both the load and the save path. The constructor fixes the construction order:
 * language first, then the designer controls, the panels, the autosave timer, the editor, the
 * settings and the service event hookups.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using System.Media;
using Shortcuts;
using Shortcut = Shortcuts.Shortcut;
using Message = Shortcuts.Message;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using BelraFen.SRT;
using JSUtilities;
using WpfEditor;
using BelraFen.Components;

namespace BelraFen
{
	public partial class DocumentForm : System.Windows.Forms.Form, IDocumentParserDelegate, IWebServerDelegate, IBonjourAnnouncerDelegate
	{
		/// <summary>
		/// Win32 import that synthesizes a single key press or key release; dwFlags selects which.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		static extern private void keybd_event(byte bVk, byte bScan, UInt32 dwFlags, UIntPtr dwExtraInfo);

		#region AUTOSAVED FILES
		/// <summary>
		/// Two alternating text/subtitle pairs plus a marker file. While one pair is being
		/// overwritten, the other still holds the last complete save.
		/// </summary>
		const string autosaveTxtFile_1 = "autosave_writer-1.txt";
		const string autosaveSubsFile_1 = "autosave_writer-1.srt";
		const string autosaveTxtFile_2 = "autosave_writer-2.txt";
		const string autosaveSubsFile_2 = "autosave_writer-2.srt";
		const string autosaveMainFile = "autosave_writer.txt";
		/// <summary>
		/// Selects the pair the next AutoSaveFiles call writes: true means pair 1, false means pair
		/// 2. It is flipped after every save.
		/// </summary>
		bool firstAutoSaveFile = true;
		protected System.Windows.Forms.Timer autosaveTimer;
		/// <summary>
		/// Restores the pair named by the marker file. A missing or blank marker means no save
		/// exists (or RemoveAutoSavedFiles ran), so nothing is loaded. Text and subtitles are
		/// restored independently, so a pair with only one of its files present still restores that
		/// one.
		/// </summary>
		private void LoadAutoSavedFiles()
		{
			string version = "";
			if (File.Exists(Utils.pathTemp + autosaveMainFile))
			{
				version = File.ReadAllText(Utils.pathTemp + autosaveMainFile);
			}
			if (string.IsNullOrWhiteSpace(version)) return;
			string textFile = autosaveTxtFile_1;
			string subtitlesFile = autosaveSubsFile_1;
			// Only the exact string "1" selects pair 1; any other non-blank content, for example
			// "2" or "x", falls back to pair 2.
			if (version != "1")
			{
				textFile = autosaveTxtFile_2;
				subtitlesFile = autosaveSubsFile_2;
			}
			// DateTime.MinValue serves only as a "file absent" flag. The actual timestamps are
			// never compared between the text and subtitle files.
			DateTime modifiedText = DateTime.MinValue;
			DateTime modifiedSubtitles = DateTime.MinValue;
			if (File.Exists(Utils.pathTemp + textFile))
			{
				modifiedText = File.GetLastWriteTime(Utils.pathTemp + textFile);
			}
			if (File.Exists(Utils.pathTemp + subtitlesFile))
			{
				modifiedSubtitles = File.GetLastWriteTime(Utils.pathTemp + subtitlesFile);
			}
			if (modifiedText != DateTime.MinValue)
			{
				// Loading the text counts as unmodified, and the lastText snapshot is refreshed
				// under the lock. The next autosave then writes this restored text instead of the
				// initial empty snapshot.
				wpfrtb.SetPlainText(File.ReadAllLines(Utils.pathTemp + textFile));
				wpfrtb.modified = false;
				lock (_syncLock) lastText = wpfrtb.GetTextInfo(false);
			}
			if (modifiedSubtitles != DateTime.MinValue)
			{
				scriptedPlayerForm.LoadSrt(Utils.pathTemp + subtitlesFile);
			}
		}
		/// <summary>
		/// Writes the current pair, then the marker, then flips the flag. Because the marker is
		/// written only after both data files, an interruption mid-save leaves the marker pointing
		/// at the previous complete pair. Trace: first tick writes pair 1, marker "1", flag becomes
		/// false; second tick writes pair 2, marker "2", flag becomes true; the third tick
		/// overwrites pair 1 again.
		/// </summary>
		private void AutoSaveFiles()
		{
			string textFile = autosaveTxtFile_1;
			string subtitlesFile = autosaveSubsFile_1;
			if (!firstAutoSaveFile)
			{
				subtitlesFile = autosaveSubsFile_2;
				textFile = autosaveTxtFile_2;
			}
			// The text file is written on every tick, like the subtitles, because the marker is
			// switched to this pair: a pair skipped while the editor reported no changes would
			// hold older text than the other pair, or none.
			// lastText is also updated under _syncLock elsewhere, so the snapshot is read
			// under the same lock to avoid writing a half-updated value.
			lock (_syncLock)
			{
				// Writes the cached snapshot rather than reading the editor, so this step does not
				// touch the WPF control.
				File.WriteAllText(Utils.pathTemp + textFile, lastText.text);
			}
			scriptedPlayerForm.SaveSrt(Utils.pathTemp + subtitlesFile, true);
			// The marker must follow both writes above. Moving it earlier would let a failed save
			// point the loader at a half-written pair.
			if (firstAutoSaveFile)
			{
				File.WriteAllText(Utils.pathTemp + autosaveMainFile, "1");
			}
			else
			{
				File.WriteAllText(Utils.pathTemp + autosaveMainFile, "2");
			}
			if (firstAutoSaveFile)
			{
				firstAutoSaveFile = false;
			}
			else
			{
				firstAutoSaveFile = true;
			}
		}
		/// <summary>
		/// The marker is deleted first. If any later deletion fails, LoadAutoSavedFiles finds no
		/// marker and returns without loading leftovers. Each file has its own try block, so one
		/// locked or failing file does not stop the remaining deletions.
		/// </summary>
		private void RemoveAutoSavedFiles()
		{
			try
			{
				if (File.Exists(Utils.pathTemp + autosaveMainFile))
				{
					File.Delete(Utils.pathTemp + autosaveMainFile);
				}
			}
			catch { }
			try
			{
				if (File.Exists(Utils.pathTemp + autosaveTxtFile_1))
				{
					File.Delete(Utils.pathTemp + autosaveTxtFile_1);
				}
			}
			catch { }
			try
			{
				if (File.Exists(Utils.pathTemp + autosaveTxtFile_2))
				{
					File.Delete(Utils.pathTemp + autosaveTxtFile_2);
				}
			}
			catch { }
			try
			{
				if (File.Exists(Utils.pathTemp + autosaveSubsFile_1))
				{
					File.Delete(Utils.pathTemp + autosaveSubsFile_1);
				}
			}
			catch { }
			try
			{
				if (File.Exists(Utils.pathTemp + autosaveSubsFile_2))
				{
					File.Delete(Utils.pathTemp + autosaveSubsFile_2);
				}
			}
			catch { }
		}
		#endregion
		public const string DEFAULT_LANGUAGE = "en-GB";
		public const string XML_FILE_SHORTCUT_CATEGORIES_NAME = "Resources/ShortcutCateories.xml";
		public const int RTBDOC_PADDING = 15;
		public const int RTBPRESENTION_PADDING = 25;
		#region shortcuts
		/// <summary>
		/// Forwards to shortcutsForm, which the constructor creates. Any access before that
		/// assignment would throw NullReferenceException.
		/// </summary>
		public List<Shortcut> shortcuts { get => shortcutsForm.shortcuts; set => shortcutsForm.shortcuts = value; }
		public List<ShortcutsCategoryNode> shortcutCategories { get => shortcutsForm.shortcutCategories; set => shortcutsForm.shortcutCategories = value;	}
		#endregion
		#region messages
		public List<Message> messages = new List<Message>();
		#endregion
		#region rtb doc
		/// <summary>
		/// Starts as empty text with no paragraph starts, so an autosave tick before any text is
		/// captured writes an empty text file. Shared with other code under _syncLock.
		/// </summary>
		public WpfTextInfo lastText = new WpfTextInfo() { text = "", parStarts = new List<int>() };
		#endregion
		#region subtitle
		public FormatProfilesForm formatProfilesForm;
		public PresentationScreenForm presentationScreen;
		public ShortcutsForm shortcutsForm;
		public MessagesForm messagesForm;
		public ScriptedPlayerForm scriptedPlayerForm;
		protected System.Windows.Forms.Timer clientRefreshTimer;
		protected DateTime subtitleStartTime = DateTime.MinValue;
		protected IEnumerable<SubtitleItem> subtitles;
		protected IEnumerator<SubtitleItem> subtitlesEnum;
		#endregion
		#region forms
		protected FindReplaceForm findReplaceForm;
		protected MarginsForm marginsRtbDocForm;
		protected MarginsForm marginsRtbOutputForm;
		protected RegistrationForm regForm;
		protected ShortcutsHelpForm shortcutsWindow;
		protected AboutForm aboutBox;
		#endregion
		public int fixedPort = 4077;
		private BmpCaret caret;
		private DPI dpiUtils;
		#region telrafen.online
		public TelrafenOnline telrafenOnline = new TelrafenOnline();
		public ZoomCaptions zoomCaptions = new ZoomCaptions();
		public YoutubeCaptions youtubeCaptions = new YoutubeCaptions();
		#endregion

		private string autoTypedText = "";
		private string _currentFile;
		public WpfEditor.WpfRTBEditor wpfrtb;
		/// <summary>
		/// Characters treated as word boundaries in the editor text; both line-break characters are
		/// included, so CRLF and LF text split the same way.
		/// </summary>
		private char [] delimitersWord = new char[] { ' ', '.', '?', '!', '\n', '\r', ':', ',', ';', '-', '/', '(', ')', '<', '>', '[', ']', '{', '}', '"', '\'' };

		//
		// from https://learn.microsoft.com/en-us/windows/win32/winmsg/window-styles
		//
		private const int GWL_STYLE = -16;
		/// <summary>
		/// Window style bit for a vertical scroll bar. The test (GetWindowLong(handle, GWL_STYLE)
		/// &amp; WS_VSCROLL) != 0 is true while the window shows one.
		/// </summary>
		private const int WS_VSCROLL = 0x00200000;
		[DllImport("user32", CharSet = CharSet.Auto)]
		private static extern int GetWindowLong(IntPtr hwnd, int nIndex);
		int checkPrint = 0;
		string autoText = "";

		private DocumentParser parser;
		private WebServer webserver;
		private BonjourAnnouncer bonjourWWS;
		private System.Net.IPEndPoint localEP;
		private bool isRunning = false;
		private System.Windows.Forms.Timer bonjourRestartTimer;

		WebServerHttps webServerHttps;

		/// <summary>
		/// Maps each panel kind to the control that receives focus. navigationPanelsDirection holds
		/// the cycling order separately, and focusedPanel records the current position in that
		/// cycle.
		/// </summary>
		protected Dictionary<ePanels, Control> navigationPanels = new Dictionary<ePanels, Control>();
		protected List<ePanels> navigationPanelsDirection = new List<ePanels>();
		protected ePanels focusedPanel = ePanels.Main;
		/// <summary>
		/// The saved language is applied before InitializeComponent, so the designer controls are
		/// created after the culture is set. Later steps rely on order: the panels need the split
		/// containers from InitializeComponent, and sharing starts only after LoadSettings has run.
		/// </summary>
		public DocumentForm()
		{
			if (!string.IsNullOrWhiteSpace(Program.settings.CurrentLang))
			{
				setApplicationLanguage(Program.settings.CurrentLang, false);
			}
			InitializeComponent();
			messagesSplitContainer.Panel1Collapsed = true;
			srtToolstrip.Visible = false; // first use
			// Cycling order is Main, Abbreviations, ScriptedPlayer, Messages. This differs from
			// the order the dictionary entries are added below.
			navigationPanelsDirection.Add(ePanels.Main);
			navigationPanelsDirection.Add(ePanels.Abbreviations);
			navigationPanelsDirection.Add(ePanels.ScriptedPlayer);
			navigationPanelsDirection.Add(ePanels.Messages);
			navigationPanels.Add(ePanels.Main, elementHost1);
			shortcutsForm = new ShortcutsForm(this);
			navigationPanels.Add(ePanels.Abbreviations, shortcutsForm.getControl());
			shortcutsSplitContainer.Panel2.Controls.Add(shortcutsForm.panel1);
			shortcutsForm.panel1.Dock = DockStyle.Fill;
			// SplitterDistance is the size of Panel1, so subtracting 224 from the width leaves
			// about 224 pixels for the shortcuts panel in Panel2.
			shortcutsSplitContainer.SplitterDistance = shortcutsSplitContainer.Size.Width - 224;

			messagesForm = new MessagesForm(this);
			navigationPanels.Add(ePanels.Messages, messagesForm.getControl());
			messagesSplitContainer.Panel1.Controls.Add(messagesForm.panel1);
			messagesForm.panel1.Dock = DockStyle.Fill;
			messagesSplitContainer.SplitterDistance = messagesSplitContainer.Size.Height - 160;

			scriptedPlayerForm = new ScriptedPlayerForm(this);
			navigationPanels.Add(ePanels.ScriptedPlayer, scriptedPlayerForm.panel1);
			scriptedPlayerSplitContainer.Panel2.Controls.Add(scriptedPlayerForm.panel1);
			scriptedPlayerSplitContainer.SplitterDistance = scriptedPlayerSplitContainer.Size.Height - 160;

			currentFile = "";

			autosaveTimer = new System.Windows.Forms.Timer();
			// A WinForms timer ticks on the UI thread, so an autosave tick never runs at the same
			// time as other UI code.
			autosaveTimer.Interval = 180000; // 3 min
			autosaveTimer.Tick += new EventHandler(autosaveTimer_Tick);
			autosaveTimer.Enabled = true;

			// Read from the executable's folder, so a start from another working directory finds it.
			autoText = File.ReadAllText(Path.Combine(Application.StartupPath, @"Resources\text.txt"));
            presentationScreen = new PresentationScreenForm(this);
			formatProfilesForm = new FormatProfilesForm(this);
            marginsRtbDocForm = new MarginsForm();
            marginsRtbOutputForm = new MarginsForm();
            regForm = new RegistrationForm(this);
            shortcutsWindow = new ShortcutsHelpForm(this);
            aboutBox = new AboutForm();
			panel1.setDocumentForm(this);
			elementHost1.Visible = true; // wpfrtb
			elementHost1.Dock = DockStyle.Fill;
			InitWpfRtb();
			LoadSettings();
			calculateMinimalSize();
			statusBarTimer.Text = "";
			statusBarTimer.Visible = false;
			statusBarSystemInfo.Text = "";
			statusBarSystemInfo.Visible = false;
			SetServerStatusLabel("", false);
			statusBarServerState.Visible = false;

			// The menu item is read after LoadSettings, so its checked state at this point decides
			// whether sharing starts with the window.
			if (mnuSharingEnabled.Checked)
			{
				SharingStart();
			}
			// The null-conditional skips focusing when InitWpfRtb left no editor.
			wpfrtb?.FocusRtb(false);
			// i is the index of the family matching the saved font; n counts every family added.
			// If nothing matches, i stays 0 and the first family is selected. If several match,
			// the last match wins. Example: with the saved family at the third position, i = 2 and
			// n ends at the total family count.
			int i = 0;
			int n = 0;
			foreach (System.Drawing.FontFamily oneFontFamily in System.Drawing.FontFamily.Families)
			{
				if (oneFontFamily.Name == Program.settings.FontFamily)
				{
					i = n;
				}
				tscbFont.Items.Add(oneFontFamily.Name);
				n++;
			}
			tscbFont.SelectedIndex = i;
			ToolbarsOrder();
			MenuStrip1.Renderer = new CustomMenuRenderer();
			tsMainToolbar.Renderer = new CustomToolbarRenderer();
			tsInlineFormating.Renderer = new CustomToolbarRenderer();
			// Only changes in the Color category, such as switching high-contrast themes, re-apply
			// the colors; other preference changes are ignored.
			Microsoft.Win32.SystemEvents.UserPreferenceChanging += new Microsoft.Win32.UserPreferenceChangingEventHandler(SystemEvents_UserPreferenceChanging);
			this.SuspendLayout();
			// Handlers for the online services are attached last, after the editor and panels they
			// update exist.
			telrafenOnline.ChromeClosed += OnChromeClosed;
			telrafenOnline.Disconnected += OnTelrafenOnlineDisconnect;
			telrafenOnline.TextFromServer += OnTextFromServer;
			zoomCaptions.ZoomError += OnZoomError;
			youtubeCaptions.YoutubeError += OnYoutubeError;
        }
		/// <summary>
		/// Each toolbar's dock is set to None so the explicit Location values below decide the
		/// stacking order. InlineFormatPos 2 puts the inline bar below the main toolbar; any other
		/// value puts it directly under the menu. Example: with a menu 24 px tall and a main
		/// toolbar 25 px tall, setting 2 places the main bar at y=24 and the inline bar at y=49.
		/// </summary>
		private void ToolbarsOrder()
		{
			// Layout is suspended while the three strips move, so the panel reflows once at
			// ResumeLayout instead of after each move.
			toolStripContainer1.TopToolStripPanel.SuspendLayout();
			tsMainToolbar.Dock = System.Windows.Forms.DockStyle.None;
			tsInlineFormating.Dock = System.Windows.Forms.DockStyle.None;
			MenuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			MenuStrip1.Location = new Point(0, 0);
			if (Program.settings.InlineFormatPos == 2)
			{
				tsMainToolbar.Location = new Point(0, MenuStrip1.Height);
				tsInlineFormating.Location = new Point(0, MenuStrip1.Height + tsMainToolbar.Height);
			}
			else
			{
				tsInlineFormating.Location = new Point(0, MenuStrip1.Height);
				tsMainToolbar.Location = new Point(0, MenuStrip1.Height + tsInlineFormating.Height);
			}
			toolStripContainer1.TopToolStripPanel.ResumeLayout();
		}
		private void SystemEvents_UserPreferenceChanging(object sender, Microsoft.Win32.UserPreferenceChangingEventArgs e)
		{
			if (e.Category == Microsoft.Win32.UserPreferenceCategory.Color)
			{
				HighContrastColors();
			}
		}

		private NotifyIcon trayIcon;
		private int blinkCount = 0;
		#region region SUBTITLES
		/// <summary>
		/// Control fields; the constructor uses them right after InitializeComponent, so they need
		/// to be set by then.
		/// </summary>
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.MenuStrip MenuStrip1;
		internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuNew;
		internal System.Windows.Forms.ToolStripMenuItem mnuOpen;
		internal System.Windows.Forms.ToolStripMenuItem mnuSave;
		internal System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem2;
		internal System.Windows.Forms.ToolStripMenuItem mnuPreview;
		internal System.Windows.Forms.ToolStripMenuItem mnuPrint;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem3;
		internal System.Windows.Forms.ToolStripMenuItem mnuExit;
		internal System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuFind;
		internal System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem5;
		internal System.Windows.Forms.ToolStripMenuItem mnuCopy;
		internal System.Windows.Forms.ToolStripMenuItem mnuCut;
		internal System.Windows.Forms.ToolStripMenuItem mnuPaste;
		internal System.Windows.Forms.FontDialog FontDialog1;
		internal System.Windows.Forms.ColorDialog ColorDialog1;
		internal System.Windows.Forms.PageSetupDialog PageSetupDialog1;
		internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
		internal System.Windows.Forms.PrintDialog PrintDialog1;
		internal System.Windows.Forms.PrintPreviewDialog PrintPreviewDialog1;
		internal System.Windows.Forms.SaveFileDialog SaveFileDialog1;
		internal System.Windows.Forms.ToolStripMenuItem mnuUndo;
		internal System.Windows.Forms.ToolStripMenuItem mnuRedo;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
		internal System.Windows.Forms.ToolStripMenuItem mnuPageSetup;
		internal System.Drawing.Printing.PrintDocument PrintDocument1;
		private System.Windows.Forms.Timer autoTimer;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuAutoAbbreviations;
		internal System.Windows.Forms.ToolStripMenuItem mnuAutoCapitalizeFirst;
		private System.Windows.Forms.SplitContainer shortcutsSplitContainer;
		internal System.Windows.Forms.ToolStripMenuItem mnuHelp;
		internal System.Windows.Forms.ToolStripMenuItem mnuRegistration;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		internal System.Windows.Forms.ToolStripMenuItem mnuAbout;
		internal System.Windows.Forms.ToolStripMenuItem mnuCheckUpdates;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripMenuItem viewToolStripMenuItem;
		internal ToolStripMenuItem mnuAbbreviations;
		internal ToolStripMenuItem mnuMessages;
		internal ToolStripMenuItem mnuAutoCapsLock;
		private SplitContainer messagesSplitContainer;
		private System.Windows.Forms.Timer subtitleTimer;
		private ToolStripContainer toolStripContainer1;
		private ToolStrip srtToolstrip;
		private ToolStripButton tbrSrtScriptStart;
		private ToolStripButton tbrSrtScriptFwd;
		private ToolStripLabel tbrSrtScriptPosition;
		internal ToolStripMenuItem mnuFindNext;
		internal ToolStripMenuItem mnuAutoTwoInitialLetters;
		internal ToolStripMenuItem mnuSecondaryScreen;
		internal ToolStripMenuItem mnuSecondaryScreenEnabled;
		private ToolStripSeparator toolStripSeparator12;
		internal ToolStripMenuItem mnuNextPanel;
		internal ToolStripMenuItem mnuPreviousPanel;
		internal ToolStripMenuItem mnuShowShortcutsHelp;
		private ToolStripSeparator toolStripSeparator13;
		internal ToolStripSeparator ToolStripMenuItem7;
		private ToolStripSeparator toolStripSeparator14;
		private ToolStripMenuItem mnuFormatProfiles;
		internal ToolStripMenuItem mnuSharingEnabled;
		private ToolStripMenuItem toolToolStripMenuItem;
        private ToolStripMenuItem mnuTestingAutoType;
		private ToolStripMenuItem mnuScriptedTyping;
		private ToolStripMenuItem mnuSecondaryScreenOptions;
		private ToolStripMenuItem textViewToolStripMenuItem;
		internal ToolStripMenuItem mnuBold;
		private ToolStripMenuItem mnuIncreaseFontSize;
		private ToolStripMenuItem mnuDecreaseFontSize;
		internal ToolStripMenuItem mnuSelectFont;
		internal ToolStripMenuItem mnuFontColor;
		internal ToolStripMenuItem mnuBackgroundColor;
		internal ToolStripMenuItem mnuAlign;
        internal ToolStripMenuItem mnuAlignmentLeft;
		internal ToolStripMenuItem mnuAlignmentCenter;
		internal ToolStripMenuItem mnuAlignmentRight;
		internal ToolStripMenuItem mnuLineSpacing;
		internal ToolStripMenuItem mnuLineSpacingItem1;
		private ToolStripMenuItem mnuLineSpacingItem2;
		internal ToolStripMenuItem mnuLineSpacingItem3;
		internal ToolStripMenuItem mnuLineSpacingItem4;
		private ToolStripMenuItem mnuMargins;
		private ToolStripSeparator toolStripSeparator11;
		internal ToolStripMenuItem mnuSetCurrentAsDefault;
		private ToolStripMenuItem mnuOutputFullscreen;
		private ToolStripMenuItem mnuOutputIncreaseFontSize;
		private ToolStripMenuItem mnuOutputDecreaseFontSize;
		internal ToolStripMenuItem mnuOutputBold;
		private ToolStripMenuItem mnuOutputBackgroundColor;
		private ToolStripMenuItem mnuOutputTextColor;
		private ToolStripMenuItem mnuOutputFont;
		private ToolStripMenuItem mnuOutputLineSpacing;
		private ToolStripMenuItem mnuOutputLineSpacingItem1;
		private ToolStripMenuItem mnuOutputLineSpacingItem3;
		private ToolStripMenuItem mnuOutputLineSpacingItem4;
		private ToolStripMenuItem mnuOutputMargins;
		private ToolStripMenuItem mnuOutputLineSpacingItem2;
		internal ToolStripMenuItem mnuOutputAlign;
		internal ToolStripMenuItem mnuOutputAlignLeft;
		internal ToolStripMenuItem mnuOutputAlignCenter;
		internal ToolStripMenuItem mnuOutputAlignRight;
		private SplitContainer scriptedPlayerSplitContainer;
		public StatusStrip statusBar;
		public ToolStripStatusLabel statusBarTimer;
		private MyPanel panel1;
		private ToolStripMenuItem mnuLanguage;
		private ToolStripMenuItem mnuCzech;
		private ToolStripMenuItem mnuEnglish;
		private ToolStripMenuItem mnuGerman;
		private ToolStripMenuItem mnuItalian;
		private ToolStripSeparator toolStripSeparator15;
		private ToolStripStatusLabel statusBarShareInfo;
		private ToolStripStatusLabel statusBarSystemInfo;
		internal ToolStrip tsMainToolbar;
		internal ToolStripButton tbrNew;
		internal ToolStripButton tbrOpen;
		internal ToolStripButton tbrSave;
		internal ToolStripSeparator ToolStripSeparator1;
		private ToolStripButton tbrIncreaseFontSize;
		private ToolStripButton tbrDecreaseFontSize;
		internal ToolStripButton tbrFont;
		internal ToolStripButton tbrBold;
		internal ToolStripButton tbrItalic;
		private ToolStripButton tbrFontColor;
		private ToolStripButton tbrBackgroundColor;
		internal ToolStripSeparator ToolStripSeparator2;
		internal ToolStripButton tbrAlignmentLeft;
		internal ToolStripButton tbrAlignmentCenter;
		internal ToolStripButton tbrAlignmentRight;
		private ToolStripSplitButton tbrLineSpacing;
		private ToolStripMenuItem tbrLineSpacingItem1;
		private ToolStripMenuItem tbrLineSpacingItem2;
		private ToolStripMenuItem tbrLineSpacingItem3;
		private ToolStripMenuItem tbrLineSpacingItem4;
		internal ToolStripSeparator ToolStripSeparator3;
		internal ToolStripButton tbrFind;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton tbrMessages;
		private ToolStripButton tbrAbbreviations;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripButton tbrAutoAbbreviations;
		private ToolStripButton tbrAutoCapitalizeFirst;
		private ToolStripButton tbrAutoTwoInitialCapitals;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripButton tbrSecondaryScreen;
		private ToolStripTextBox tsFindTextBox;
		private ToolStripButton tbrScript;
		private ToolStripButton tbrAutoCapsLock;
		private ToolStripSeparator toolStripSeparator16;
		private ToolStripButton tsbSharing;
		private ToolStripButton tsbShortcuts;
		private ToolStripComboBox tscbFont;
		internal ToolStrip tsInlineFormating;
		private ToolStripComboBox tscParagraphFormat;
		private ToolStripMenuItem mnuMainToolbar;
		private ToolStripMenuItem mnuInlineFormating;
		private ToolStripSeparator toolStripMenuItem10;
		private ToolStripLabel tslInlineCaption;
		private ToolStripButton tsbInlineBold;
		private ToolStripButton tsbInlineItalic;
		private ToolStripButton tsbInlineUnderline;
		private ToolStripButton tsbInlineSmallCaps;
		private ToolStripButton tsbInlineSubscript;
		private ToolStripButton tsbInlineSuperscript;
		private ToolStripMenuItem mnuVideoStreaming;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem mnuVideoStreamingOptions;
		private ToolStripMenuItem mnuVideoFont;
		private ToolStripMenuItem mnuVideoVideo;
		private ToolStripMenuItem mnuVideoTextColor;
		private ToolStripMenuItem mnuVideoBackgroundColor;
		private ToolStripMenuItem mnuVideoAlign;
		private ToolStripMenuItem mnuVideoLeft;
		private ToolStripMenuItem mnuVideoCenter;
		private ToolStripMenuItem mnuVideoRight;
		private ToolStripMenuItem mnuVideoBorderColor;
		private ToolStripMenuItem mnuVideoFontOutline;
		private ToolStripMenuItem mnuVideoWider;
		private ToolStripMenuItem mnuVideoNarrower;
		private ToolStripMenuItem mnuVideoNone;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem mnuTextFormat;
		private ToolStripMenuItem mnuInlineItalic;
		private ToolStripMenuItem mnuInlineSubscript;
		private ToolStripMenuItem mnuInlineSuperscript;
		private ToolStripMenuItem mnuInlineUnderline;
		private ToolStripMenuItem mnuInlineSmallCaps;
		private ToolStripMenuItem mnuInlineBold;
		private ToolStripButton tsbVideo;
		private ToolStripMenuItem telrafenOnlineServerToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem8;
		private ToolStripStatusLabel statusBarServerState;
		private ToolStripButton tsbTelrafenOnline;
		private System.Windows.Forms.Timer telrafenOnlineTimer;
		private System.Windows.Forms.ToolStripMenuItem zoomServerToolStripMenuItem;
		/// <summary>
		/// Hosts the WPF editor inside the WinForms layout. The constructor registers it as the
		/// Main navigation panel and docks it to fill its container.
		/// </summary>
		private System.Windows.Forms.Integration.ElementHost elementHost1;
		private WpfRTBEditor wpfRTB1;
		private System.Windows.Forms.ToolStripMenuItem youtubeStreamToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem mnuCreateAbbreviation;
		private System.Windows.Forms.Timer blinkTimer;
		#endregion
	}
}
