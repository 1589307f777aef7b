using System;
using System.Windows.Forms;
using WpfEditor;
using System.Drawing;

namespace BelraFen {
    public partial class DocumentForm : Form, IDocumentParserDelegate, IWebServerDelegate, IBonjourAnnouncerDelegate {

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
			}
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentForm));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusBarShareInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarTimer = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarSystemInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarServerState = new System.Windows.Forms.ToolStripStatusLabel();
            this.scriptedPlayerSplitContainer = new System.Windows.Forms.SplitContainer();
            this.shortcutsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.messagesSplitContainer = new System.Windows.Forms.SplitContainer();
            this.panel1 = new BelraFen.Components.MyPanel(this.components);
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.wpfRTB1 = new WpfEditor.WpfRTBEditor();
            this.srtToolstrip = new System.Windows.Forms.ToolStrip();
            this.tbrSrtScriptStart = new System.Windows.Forms.ToolStripButton();
            this.tbrSrtScriptFwd = new System.Windows.Forms.ToolStripButton();
            this.tbrSrtScriptPosition = new System.Windows.Forms.ToolStripLabel();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.EditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFindNext = new System.Windows.Forms.ToolStripMenuItem();
            ToolStripMenuItem mnuReplace = new ToolStripMenuItem();
            mnuReplace.Name = "mnuReplace";
            resources.ApplyResources(mnuReplace, "mnuReplace");
            mnuReplace.Click += new System.EventHandler( this.mnuReplace_Click );
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMainToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInlineFormating = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbbreviations = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScriptedTyping = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.textViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBold = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIncreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDecreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFontColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBackgroundColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignmentLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignmentCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlignmentRight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLineSpacing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLineSpacingItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLineSpacingItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLineSpacingItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLineSpacingItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMargins = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSetCurrentAsDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFormatProfiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNextPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPreviousPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTextFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInlineBold = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInlineItalic = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInlineSubscript = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInlineSuperscript = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInlineUnderline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInlineSmallCaps = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoAbbreviations = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoCapitalizeFirst = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoTwoInitialLetters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoCapsLock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCreateAbbreviation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSecondaryScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSharingEnabled = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuVideoStreaming = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoStreamingOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoFontOutline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoNone = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoWider = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoNarrower = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoTextColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoBackgroundColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoBorderColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSecondaryScreenEnabled = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSecondaryScreenOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputFullscreen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputBold = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputIncreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputDecreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputTextColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputBackgroundColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputAlignRight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputLineSpacing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputLineSpacingItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputLineSpacingItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputLineSpacingItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputLineSpacingItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOutputMargins = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.telrafenOnlineServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.youtubeStreamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCzech = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGerman = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItalian = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTestingAutoType = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegistration = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCheckUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowShortcutsHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsInlineFormating = new System.Windows.Forms.ToolStrip();
            this.tslInlineCaption = new System.Windows.Forms.ToolStripLabel();
            this.tsbInlineBold = new System.Windows.Forms.ToolStripButton();
            this.tsbInlineItalic = new System.Windows.Forms.ToolStripButton();
            this.tsbInlineUnderline = new System.Windows.Forms.ToolStripButton();
            this.tsbInlineSmallCaps = new System.Windows.Forms.ToolStripButton();
            this.tsbInlineSubscript = new System.Windows.Forms.ToolStripButton();
            this.tsbInlineSuperscript = new System.Windows.Forms.ToolStripButton();
            this.tscParagraphFormat = new System.Windows.Forms.ToolStripComboBox();
            this.tsMainToolbar = new System.Windows.Forms.ToolStrip();
            this.tbrNew = new System.Windows.Forms.ToolStripButton();
            this.tbrOpen = new System.Windows.Forms.ToolStripButton();
            this.tbrSave = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrFind = new System.Windows.Forms.ToolStripButton();
            this.tsFindTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrAbbreviations = new System.Windows.Forms.ToolStripButton();
            this.tbrMessages = new System.Windows.Forms.ToolStripButton();
            this.tbrScript = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tscbFont = new System.Windows.Forms.ToolStripComboBox();
            this.tbrDecreaseFontSize = new System.Windows.Forms.ToolStripButton();
            this.tbrIncreaseFontSize = new System.Windows.Forms.ToolStripButton();
            this.tbrFont = new System.Windows.Forms.ToolStripButton();
            this.tbrBold = new System.Windows.Forms.ToolStripButton();
            this.tbrItalic = new System.Windows.Forms.ToolStripButton();
            this.tbrFontColor = new System.Windows.Forms.ToolStripButton();
            this.tbrBackgroundColor = new System.Windows.Forms.ToolStripButton();
            this.tbrAlignmentLeft = new System.Windows.Forms.ToolStripButton();
            this.tbrAlignmentCenter = new System.Windows.Forms.ToolStripButton();
            this.tbrAlignmentRight = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrLineSpacing = new System.Windows.Forms.ToolStripSplitButton();
            this.tbrLineSpacingItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tbrLineSpacingItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tbrLineSpacingItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tbrLineSpacingItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbrAutoAbbreviations = new System.Windows.Forms.ToolStripButton();
            this.tbrSecondaryScreen = new System.Windows.Forms.ToolStripButton();
            this.tsbVideo = new System.Windows.Forms.ToolStripButton();
            this.tbrAutoCapitalizeFirst = new System.Windows.Forms.ToolStripButton();
            this.tbrAutoTwoInitialCapitals = new System.Windows.Forms.ToolStripButton();
            this.tbrAutoCapsLock = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSharing = new System.Windows.Forms.ToolStripButton();
            this.tsbTelrafenOnline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbShortcuts = new System.Windows.Forms.ToolStripButton();
            this.FontDialog1 = new System.Windows.Forms.FontDialog();
            this.ColorDialog1 = new System.Windows.Forms.ColorDialog();
            this.PageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.PrintDialog1 = new System.Windows.Forms.PrintDialog();
            this.PrintPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.PrintDocument1 = new System.Drawing.Printing.PrintDocument();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.autoTimer = new System.Windows.Forms.Timer(this.components);
            this.subtitleTimer = new System.Windows.Forms.Timer(this.components);
            this.telrafenOnlineTimer = new System.Windows.Forms.Timer(this.components);
            this.blinkTimer = new System.Windows.Forms.Timer(this.components);
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.scriptedPlayerSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scriptedPlayerSplitContainer)).BeginInit();
            this.scriptedPlayerSplitContainer.SuspendLayout();
            this.shortcutsSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shortcutsSplitContainer)).BeginInit();
            this.shortcutsSplitContainer.SuspendLayout();
            this.messagesSplitContainer.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.messagesSplitContainer)).BeginInit();
            this.messagesSplitContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.srtToolstrip.SuspendLayout();
            this.MenuStrip1.SuspendLayout();
            this.tsInlineFormating.SuspendLayout();
            this.tsMainToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusBar);
            // 
            // toolStripContainer1.ContentPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.Controls.Add(this.scriptedPlayerSplitContainer);
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.srtToolstrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.MenuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsInlineFormating);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsMainToolbar);
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarShareInfo,
            this.statusBarTimer,
            this.statusBarSystemInfo,
            this.statusBarServerState});
            this.statusBar.Name = "statusBar";
            // 
            // statusBarShareInfo
            // 
            this.statusBarShareInfo.Name = "statusBarShareInfo";
            resources.ApplyResources(this.statusBarShareInfo, "statusBarShareInfo");
            // 
            // statusBarTimer
            // 
            this.statusBarTimer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusBarTimer.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.statusBarTimer.Name = "statusBarTimer";
            resources.ApplyResources(this.statusBarTimer, "statusBarTimer");
            // 
            // statusBarSystemInfo
            // 
            this.statusBarSystemInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusBarSystemInfo.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.statusBarSystemInfo.Name = "statusBarSystemInfo";
            resources.ApplyResources(this.statusBarSystemInfo, "statusBarSystemInfo");
            // 
            // statusBarServerState
            // 
            this.statusBarServerState.Name = "statusBarServerState";
            resources.ApplyResources(this.statusBarServerState, "statusBarServerState");
            this.statusBarServerState.Spring = true;
            // 
            // scriptedPlayerSplitContainer
            // 
            resources.ApplyResources(this.scriptedPlayerSplitContainer, "scriptedPlayerSplitContainer");
            this.scriptedPlayerSplitContainer.Name = "scriptedPlayerSplitContainer";
            // 
            // scriptedPlayerSplitContainer.Panel1
            // 
            this.scriptedPlayerSplitContainer.Panel1.Controls.Add(this.shortcutsSplitContainer);
            // 
            // scriptedPlayerSplitContainer.Panel2
            // 
            this.scriptedPlayerSplitContainer.Panel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.scriptedPlayerSplitContainer.Panel2, "scriptedPlayerSplitContainer.Panel2");
            // 
            // shortcutsSplitContainer
            // 
            resources.ApplyResources(this.shortcutsSplitContainer, "shortcutsSplitContainer");
            this.shortcutsSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.shortcutsSplitContainer.Name = "shortcutsSplitContainer";
            // 
            // shortcutsSplitContainer.Panel1
            // 
            this.shortcutsSplitContainer.Panel1.Controls.Add(this.messagesSplitContainer);
            // 
            // messagesSplitContainer
            // 
            resources.ApplyResources(this.messagesSplitContainer, "messagesSplitContainer");
            this.messagesSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.messagesSplitContainer.Name = "messagesSplitContainer";
            // 
            // messagesSplitContainer.Panel2
            // 
            this.messagesSplitContainer.Panel2.Controls.Add(this.panel1);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Blue;
            this.panel1.Controls.Add(this.elementHost1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.wpfRTB1;
            // 
            // srtToolstrip
            // 
            resources.ApplyResources(this.srtToolstrip, "srtToolstrip");
            this.srtToolstrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.srtToolstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbrSrtScriptStart,
            this.tbrSrtScriptFwd,
            this.tbrSrtScriptPosition});
            this.srtToolstrip.Name = "srtToolstrip";
            // 
            // tbrSrtScriptStart
            // 
            this.tbrSrtScriptStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrSrtScriptStart, "tbrSrtScriptStart");
            this.tbrSrtScriptStart.Name = "tbrSrtScriptStart";
            this.tbrSrtScriptStart.Click += new System.EventHandler(this.tbrSrtScriptStart_Click);
            // 
            // tbrSrtScriptFwd
            // 
            this.tbrSrtScriptFwd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrSrtScriptFwd, "tbrSrtScriptFwd");
            this.tbrSrtScriptFwd.Name = "tbrSrtScriptFwd";
            this.tbrSrtScriptFwd.Click += new System.EventHandler(this.tbrSrtScriptFwd_Click);
            // 
            // tbrSrtScriptPosition
            // 
            this.tbrSrtScriptPosition.Name = "tbrSrtScriptPosition";
            resources.ApplyResources(this.tbrSrtScriptPosition, "tbrSrtScriptPosition");
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.MenuStrip1, "MenuStrip1");
            this.MenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.EditToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.mnuSecondaryScreen,
            this.toolToolStripMenuItem,
            this.mnuHelp});
            this.MenuStrip1.Name = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.toolStripSeparator10,
            this.mnuOpen,
            this.mnuSave,
            this.mnuSaveAs,
            this.ToolStripMenuItem2,
            this.mnuPageSetup,
            this.mnuPreview,
            this.mnuPrint,
            this.ToolStripMenuItem3,
            this.mnuExit});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            resources.ApplyResources(this.FileToolStripMenuItem, "FileToolStripMenuItem");
            this.FileToolStripMenuItem.Tag = "header";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            resources.ApplyResources(this.mnuNew, "mnuNew");
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            resources.ApplyResources(this.mnuOpen, "mnuOpen");
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            resources.ApplyResources(this.mnuSave, "mnuSave");
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            resources.ApplyResources(this.mnuSaveAs, "mnuSaveAs");
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // ToolStripMenuItem2
            // 
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            resources.ApplyResources(this.ToolStripMenuItem2, "ToolStripMenuItem2");
            // 
            // mnuPageSetup
            // 
            this.mnuPageSetup.Name = "mnuPageSetup";
            resources.ApplyResources(this.mnuPageSetup, "mnuPageSetup");
            this.mnuPageSetup.Click += new System.EventHandler(this.mnuPageSetup_Click);
            // 
            // mnuPreview
            // 
            this.mnuPreview.Name = "mnuPreview";
            resources.ApplyResources(this.mnuPreview, "mnuPreview");
            this.mnuPreview.Click += new System.EventHandler(this.mnuPreview_Click);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            resources.ApplyResources(this.mnuPrint, "mnuPrint");
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // ToolStripMenuItem3
            // 
            this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
            resources.ApplyResources(this.ToolStripMenuItem3, "ToolStripMenuItem3");
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            resources.ApplyResources(this.mnuExit, "mnuExit");
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // EditToolStripMenuItem
            // 
            this.EditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUndo,
            this.mnuRedo,
            this.ToolStripSeparator6,
            this.mnuCopy,
            this.mnuCut,
            this.mnuPaste,
            this.mnuSelectAll,
            this.ToolStripMenuItem5,
            this.mnuFind,
            this.mnuFindNext,
            mnuReplace});
            this.EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            resources.ApplyResources(this.EditToolStripMenuItem, "EditToolStripMenuItem");
            this.EditToolStripMenuItem.Tag = "header";
            // 
            // mnuUndo
            // 
            this.mnuUndo.Name = "mnuUndo";
            resources.ApplyResources(this.mnuUndo, "mnuUndo");
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuRedo
            // 
            this.mnuRedo.Name = "mnuRedo";
            resources.ApplyResources(this.mnuRedo, "mnuRedo");
            this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            // 
            // ToolStripSeparator6
            // 
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            resources.ApplyResources(this.ToolStripSeparator6, "ToolStripSeparator6");
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuCut
            // 
            this.mnuCut.Name = "mnuCut";
            resources.ApplyResources(this.mnuCut, "mnuCut");
            this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Name = "mnuPaste";
            resources.ApplyResources(this.mnuPaste, "mnuPaste");
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            resources.ApplyResources(this.mnuSelectAll, "mnuSelectAll");
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // ToolStripMenuItem5
            // 
            this.ToolStripMenuItem5.Name = "ToolStripMenuItem5";
            resources.ApplyResources(this.ToolStripMenuItem5, "ToolStripMenuItem5");
            // 
            // mnuFind
            // 
            this.mnuFind.Name = "mnuFind";
            resources.ApplyResources(this.mnuFind, "mnuFind");
            this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
            // 
            // mnuFindNext
            // 
            this.mnuFindNext.Name = "mnuFindNext";
            resources.ApplyResources(this.mnuFindNext, "mnuFindNext");
            this.mnuFindNext.Click += new System.EventHandler(this.mnuFindNext_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMainToolbar,
            this.mnuInlineFormating,
            this.toolStripMenuItem10,
            this.mnuAbbreviations,
            this.mnuMessages,
            this.mnuScriptedTyping,
            this.ToolStripMenuItem7,
            this.textViewToolStripMenuItem,
            this.toolStripSeparator14,
            this.mnuFormatProfiles,
            this.toolStripSeparator12,
            this.mnuNextPanel,
            this.mnuPreviousPanel,
            this.toolStripMenuItem4,
            this.mnuTextFormat});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.Tag = "header";
            // 
            // mnuMainToolbar
            // 
            this.mnuMainToolbar.Checked = true;
            this.mnuMainToolbar.CheckOnClick = true;
            this.mnuMainToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuMainToolbar.Name = "mnuMainToolbar";
            resources.ApplyResources(this.mnuMainToolbar, "mnuMainToolbar");
            this.mnuMainToolbar.CheckedChanged += new System.EventHandler(this.mnuMainToolbar_CheckedChanged);
            // 
            // mnuInlineFormating
            // 
            this.mnuInlineFormating.Checked = true;
            this.mnuInlineFormating.CheckOnClick = true;
            this.mnuInlineFormating.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuInlineFormating.Name = "mnuInlineFormating";
            resources.ApplyResources(this.mnuInlineFormating, "mnuInlineFormating");
            this.mnuInlineFormating.CheckedChanged += new System.EventHandler(this.mnuInlineFormating_CheckedChanged);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // mnuAbbreviations
            // 
            this.mnuAbbreviations.Name = "mnuAbbreviations";
            resources.ApplyResources(this.mnuAbbreviations, "mnuAbbreviations");
            this.mnuAbbreviations.Click += new System.EventHandler(this.mnuAbbreviations_Click);
            // 
            // mnuMessages
            // 
            this.mnuMessages.Name = "mnuMessages";
            resources.ApplyResources(this.mnuMessages, "mnuMessages");
            this.mnuMessages.Click += new System.EventHandler(this.mnuMessages_Click);
            // 
            // mnuScriptedTyping
            // 
            this.mnuScriptedTyping.Name = "mnuScriptedTyping";
            resources.ApplyResources(this.mnuScriptedTyping, "mnuScriptedTyping");
            this.mnuScriptedTyping.Click += new System.EventHandler(this.scriptedTypingToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem7
            // 
            this.ToolStripMenuItem7.Name = "ToolStripMenuItem7";
            resources.ApplyResources(this.ToolStripMenuItem7, "ToolStripMenuItem7");
            // 
            // textViewToolStripMenuItem
            // 
            this.textViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBold,
            this.mnuIncreaseFontSize,
            this.mnuDecreaseFontSize,
            this.mnuSelectFont,
            this.mnuFontColor,
            this.mnuBackgroundColor,
            this.mnuAlign,
            this.mnuLineSpacing,
            this.mnuMargins,
            this.toolStripSeparator11,
            this.mnuSetCurrentAsDefault});
            this.textViewToolStripMenuItem.Name = "textViewToolStripMenuItem";
            resources.ApplyResources(this.textViewToolStripMenuItem, "textViewToolStripMenuItem");
            this.textViewToolStripMenuItem.Tag = "header";
            // 
            // mnuBold
            // 
            this.mnuBold.Name = "mnuBold";
            resources.ApplyResources(this.mnuBold, "mnuBold");
            this.mnuBold.Tag = "1";
            this.mnuBold.Click += new System.EventHandler(this.mnuFontStyle_Click);
            // 
            // mnuIncreaseFontSize
            // 
            this.mnuIncreaseFontSize.Name = "mnuIncreaseFontSize";
            resources.ApplyResources(this.mnuIncreaseFontSize, "mnuIncreaseFontSize");
            this.mnuIncreaseFontSize.Tag = "1";
            this.mnuIncreaseFontSize.Click += new System.EventHandler(this.mnuModifyFontSize_Click);
            // 
            // mnuDecreaseFontSize
            // 
            this.mnuDecreaseFontSize.Name = "mnuDecreaseFontSize";
            resources.ApplyResources(this.mnuDecreaseFontSize, "mnuDecreaseFontSize");
            this.mnuDecreaseFontSize.Tag = "-1";
            this.mnuDecreaseFontSize.Click += new System.EventHandler(this.mnuModifyFontSize_Click);
            // 
            // mnuSelectFont
            // 
            this.mnuSelectFont.Name = "mnuSelectFont";
            resources.ApplyResources(this.mnuSelectFont, "mnuSelectFont");
            this.mnuSelectFont.Click += new System.EventHandler(this.mnuSelectFont_Click);
            // 
            // mnuFontColor
            // 
            this.mnuFontColor.Name = "mnuFontColor";
            resources.ApplyResources(this.mnuFontColor, "mnuFontColor");
            this.mnuFontColor.Click += new System.EventHandler(this.mnuFontColor_Click);
            // 
            // mnuBackgroundColor
            // 
            this.mnuBackgroundColor.Name = "mnuBackgroundColor";
            resources.ApplyResources(this.mnuBackgroundColor, "mnuBackgroundColor");
            this.mnuBackgroundColor.Click += new System.EventHandler(this.mnuBackgroundColor_Click);
            // 
            // mnuAlign
            // 
            this.mnuAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlignmentLeft,
            this.mnuAlignmentCenter,
            this.mnuAlignmentRight});
            this.mnuAlign.Name = "mnuAlign";
            resources.ApplyResources(this.mnuAlign, "mnuAlign");
            // 
            // mnuAlignmentLeft
            // 
            this.mnuAlignmentLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.mnuAlignmentLeft.Checked = true;
            this.mnuAlignmentLeft.CheckOnClick = true;
            this.mnuAlignmentLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuAlignmentLeft.Name = "mnuAlignmentLeft";
            resources.ApplyResources(this.mnuAlignmentLeft, "mnuAlignmentLeft");
            this.mnuAlignmentLeft.Tag = "0";
            this.mnuAlignmentLeft.Click += new System.EventHandler(this.mnuAlignment_Click);
            // 
            // mnuAlignmentCenter
            // 
            this.mnuAlignmentCenter.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.mnuAlignmentCenter.CheckOnClick = true;
            this.mnuAlignmentCenter.Name = "mnuAlignmentCenter";
            resources.ApplyResources(this.mnuAlignmentCenter, "mnuAlignmentCenter");
            this.mnuAlignmentCenter.Tag = "2";
            this.mnuAlignmentCenter.Click += new System.EventHandler(this.mnuAlignment_Click);
            // 
            // mnuAlignmentRight
            // 
            this.mnuAlignmentRight.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.mnuAlignmentRight.CheckOnClick = true;
            this.mnuAlignmentRight.Name = "mnuAlignmentRight";
            resources.ApplyResources(this.mnuAlignmentRight, "mnuAlignmentRight");
            this.mnuAlignmentRight.Tag = "1";
            this.mnuAlignmentRight.Click += new System.EventHandler(this.mnuAlignment_Click);
            // 
            // mnuLineSpacing
            // 
            this.mnuLineSpacing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLineSpacingItem1,
            this.mnuLineSpacingItem2,
            this.mnuLineSpacingItem3,
            this.mnuLineSpacingItem4});
            this.mnuLineSpacing.Name = "mnuLineSpacing";
            resources.ApplyResources(this.mnuLineSpacing, "mnuLineSpacing");
            this.mnuLineSpacing.DropDownOpening += new System.EventHandler(this.mnuLineSpacing_DropDownOpening);
            // 
            // mnuLineSpacingItem1
            // 
            this.mnuLineSpacingItem1.Checked = true;
            this.mnuLineSpacingItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuLineSpacingItem1.Name = "mnuLineSpacingItem1";
            resources.ApplyResources(this.mnuLineSpacingItem1, "mnuLineSpacingItem1");
            this.mnuLineSpacingItem1.Tag = "1";
            this.mnuLineSpacingItem1.Click += new System.EventHandler(this.mnuLineSpacing_Click);
            // 
            // mnuLineSpacingItem2
            // 
            this.mnuLineSpacingItem2.Name = "mnuLineSpacingItem2";
            resources.ApplyResources(this.mnuLineSpacingItem2, "mnuLineSpacingItem2");
            this.mnuLineSpacingItem2.Tag = "1.15";
            this.mnuLineSpacingItem2.Click += new System.EventHandler(this.mnuLineSpacing_Click);
            // 
            // mnuLineSpacingItem3
            // 
            this.mnuLineSpacingItem3.Name = "mnuLineSpacingItem3";
            resources.ApplyResources(this.mnuLineSpacingItem3, "mnuLineSpacingItem3");
            this.mnuLineSpacingItem3.Tag = "1.5";
            this.mnuLineSpacingItem3.Click += new System.EventHandler(this.mnuLineSpacing_Click);
            // 
            // mnuLineSpacingItem4
            // 
            this.mnuLineSpacingItem4.Name = "mnuLineSpacingItem4";
            resources.ApplyResources(this.mnuLineSpacingItem4, "mnuLineSpacingItem4");
            this.mnuLineSpacingItem4.Tag = "2";
            this.mnuLineSpacingItem4.Click += new System.EventHandler(this.mnuLineSpacing_Click);
            // 
            // mnuMargins
            // 
            this.mnuMargins.Name = "mnuMargins";
            resources.ApplyResources(this.mnuMargins, "mnuMargins");
            this.mnuMargins.Click += new System.EventHandler(this.mnuMargins_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // mnuSetCurrentAsDefault
            // 
            this.mnuSetCurrentAsDefault.Name = "mnuSetCurrentAsDefault";
            resources.ApplyResources(this.mnuSetCurrentAsDefault, "mnuSetCurrentAsDefault");
            this.mnuSetCurrentAsDefault.Click += new System.EventHandler(this.mnuSetCurrentAsDefault_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // mnuFormatProfiles
            // 
            this.mnuFormatProfiles.Name = "mnuFormatProfiles";
            resources.ApplyResources(this.mnuFormatProfiles, "mnuFormatProfiles");
            this.mnuFormatProfiles.Click += new System.EventHandler(this.mnuFormatProfiles_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // mnuNextPanel
            // 
            this.mnuNextPanel.Name = "mnuNextPanel";
            resources.ApplyResources(this.mnuNextPanel, "mnuNextPanel");
            this.mnuNextPanel.Tag = "hide hotkey";
            this.mnuNextPanel.Click += new System.EventHandler(this.mnuNextPanel_Click);
            // 
            // mnuPreviousPanel
            // 
            this.mnuPreviousPanel.Name = "mnuPreviousPanel";
            resources.ApplyResources(this.mnuPreviousPanel, "mnuPreviousPanel");
            this.mnuPreviousPanel.Tag = "hide hotkey";
            this.mnuPreviousPanel.Click += new System.EventHandler(this.mnuPreviousPanel_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // mnuTextFormat
            // 
            this.mnuTextFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInlineBold,
            this.mnuInlineItalic,
            this.mnuInlineSubscript,
            this.mnuInlineSuperscript,
            this.mnuInlineUnderline,
            this.mnuInlineSmallCaps});
            this.mnuTextFormat.Name = "mnuTextFormat";
            resources.ApplyResources(this.mnuTextFormat, "mnuTextFormat");
            this.mnuTextFormat.Tag = "header";
            this.mnuTextFormat.DropDownOpening += new System.EventHandler(this.mnuTextFormat_DropDownOpening);
            // 
            // mnuInlineBold
            // 
            this.mnuInlineBold.Name = "mnuInlineBold";
            resources.ApplyResources(this.mnuInlineBold, "mnuInlineBold");
            this.mnuInlineBold.Click += new System.EventHandler(this.mnuInlineBold_Click);
            // 
            // mnuInlineItalic
            // 
            this.mnuInlineItalic.Name = "mnuInlineItalic";
            resources.ApplyResources(this.mnuInlineItalic, "mnuInlineItalic");
            this.mnuInlineItalic.Click += new System.EventHandler(this.menuInlineItalic_Click);
            // 
            // mnuInlineSubscript
            // 
            this.mnuInlineSubscript.Name = "mnuInlineSubscript";
            resources.ApplyResources(this.mnuInlineSubscript, "mnuInlineSubscript");
            this.mnuInlineSubscript.Click += new System.EventHandler(this.menuInlineSubscript_Click);
            // 
            // mnuInlineSuperscript
            // 
            this.mnuInlineSuperscript.Name = "mnuInlineSuperscript";
            resources.ApplyResources(this.mnuInlineSuperscript, "mnuInlineSuperscript");
            this.mnuInlineSuperscript.Click += new System.EventHandler(this.menuInlineSuperscript_Click);
            // 
            // mnuInlineUnderline
            // 
            this.mnuInlineUnderline.Name = "mnuInlineUnderline";
            resources.ApplyResources(this.mnuInlineUnderline, "mnuInlineUnderline");
            this.mnuInlineUnderline.Click += new System.EventHandler(this.menuInlineUnderline_Click);
            // 

            // mnuInlineSmallCaps
            // 
            this.mnuInlineSmallCaps.Name = "mnuInlineSmallCaps";
            resources.ApplyResources(this.mnuInlineSmallCaps, "mnuInlineSmallCaps");
            this.mnuInlineSmallCaps.Click += new System.EventHandler(this.menuInlineSmallCaps_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAutoAbbreviations,
            this.mnuAutoCapitalizeFirst,
            this.mnuAutoTwoInitialLetters,
            this.mnuAutoCapsLock,
            this.toolStripMenuItem9,
            this.mnuCreateAbbreviation});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            this.toolsToolStripMenuItem.Tag = "header";
            // 
            // mnuAutoAbbreviations
            // 
            this.mnuAutoAbbreviations.Checked = true;
            this.mnuAutoAbbreviations.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuAutoAbbreviations.Name = "mnuAutoAbbreviations";
            resources.ApplyResources(this.mnuAutoAbbreviations, "mnuAutoAbbreviations");
            this.mnuAutoAbbreviations.Tag = "0";
            this.mnuAutoAbbreviations.Click += new System.EventHandler(this.mnuAutoCorect_Click);
            // 
            // mnuAutoCapitalizeFirst
            // 
            this.mnuAutoCapitalizeFirst.Checked = true;
            this.mnuAutoCapitalizeFirst.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuAutoCapitalizeFirst.Name = "mnuAutoCapitalizeFirst";
            resources.ApplyResources(this.mnuAutoCapitalizeFirst, "mnuAutoCapitalizeFirst");
            this.mnuAutoCapitalizeFirst.Tag = "1";
            this.mnuAutoCapitalizeFirst.Click += new System.EventHandler(this.mnuAutoCorect_Click);
            // 
            // mnuAutoTwoInitialLetters
            // 
            this.mnuAutoTwoInitialLetters.Checked = true;
            this.mnuAutoTwoInitialLetters.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuAutoTwoInitialLetters.Name = "mnuAutoTwoInitialLetters";
            resources.ApplyResources(this.mnuAutoTwoInitialLetters, "mnuAutoTwoInitialLetters");
            this.mnuAutoTwoInitialLetters.Tag = "2";
            this.mnuAutoTwoInitialLetters.Click += new System.EventHandler(this.mnuAutoCorect_Click);
            // 
            // mnuAutoCapsLock
            // 
            this.mnuAutoCapsLock.Name = "mnuAutoCapsLock";
            resources.ApplyResources(this.mnuAutoCapsLock, "mnuAutoCapsLock");
            this.mnuAutoCapsLock.Tag = "3";
            this.mnuAutoCapsLock.Click += new System.EventHandler(this.mnuAutoCorect_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // mnuCreateAbbreviation
            // 
            this.mnuCreateAbbreviation.Name = "mnuCreateAbbreviation";
            resources.ApplyResources(this.mnuCreateAbbreviation, "mnuCreateAbbreviation");
            this.mnuCreateAbbreviation.Click += new System.EventHandler(this.mnuCreateAbbreviation_Click);
            // 
            // mnuSecondaryScreen
            // 
            this.mnuSecondaryScreen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSharingEnabled,
            this.toolStripMenuItem1,
            this.mnuVideoStreaming,
            this.mnuVideoStreamingOptions,
            this.toolStripSeparator13,
            this.mnuSecondaryScreenEnabled,
            this.mnuSecondaryScreenOptions,
            this.toolStripMenuItem8,
            this.telrafenOnlineServerToolStripMenuItem,
            this.zoomServerToolStripMenuItem,
            this.youtubeStreamToolStripMenuItem});
            this.mnuSecondaryScreen.Name = "mnuSecondaryScreen";
            resources.ApplyResources(this.mnuSecondaryScreen, "mnuSecondaryScreen");
            this.mnuSecondaryScreen.Tag = "";
            // 
            // mnuSharingEnabled
            // 
            this.mnuSharingEnabled.Checked = true;
            this.mnuSharingEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuSharingEnabled.Name = "mnuSharingEnabled";
            resources.ApplyResources(this.mnuSharingEnabled, "mnuSharingEnabled");
            this.mnuSharingEnabled.Click += new System.EventHandler(this.mnuSharingEnabled_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // mnuVideoStreaming
            // 
            this.mnuVideoStreaming.CheckOnClick = true;
            this.mnuVideoStreaming.Name = "mnuVideoStreaming";
            resources.ApplyResources(this.mnuVideoStreaming, "mnuVideoStreaming");
            this.mnuVideoStreaming.Click += new System.EventHandler(this.mnuVideoStreaming_Click);
            // 
            // mnuVideoStreamingOptions
            // 
            this.mnuVideoStreamingOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVideoFont,
            this.mnuVideoFontOutline,
            this.mnuVideoVideo,
            this.mnuVideoTextColor,
            this.mnuVideoBackgroundColor,
            this.mnuVideoBorderColor,
            this.mnuVideoAlign});
            this.mnuVideoStreamingOptions.Name = "mnuVideoStreamingOptions";
            resources.ApplyResources(this.mnuVideoStreamingOptions, "mnuVideoStreamingOptions");
            // 
            // mnuVideoFont
            // 
            this.mnuVideoFont.Name = "mnuVideoFont";
            resources.ApplyResources(this.mnuVideoFont, "mnuVideoFont");
            this.mnuVideoFont.Click += new System.EventHandler(this.mnuVideoFont_Click);
            // 
            // mnuVideoFontOutline
            // 
            this.mnuVideoFontOutline.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVideoNone,
            this.mnuVideoWider,
            this.mnuVideoNarrower});
            this.mnuVideoFontOutline.Name = "mnuVideoFontOutline";
            resources.ApplyResources(this.mnuVideoFontOutline, "mnuVideoFontOutline");
            // 
            // mnuVideoNone
            // 
            this.mnuVideoNone.Name = "mnuVideoNone";
            resources.ApplyResources(this.mnuVideoNone, "mnuVideoNone");
            this.mnuVideoNone.Click += new System.EventHandler(this.mnuVideoNone_Click);
            // 
            // mnuVideoWider
            // 
            this.mnuVideoWider.Name = "mnuVideoWider";
            resources.ApplyResources(this.mnuVideoWider, "mnuVideoWider");
            this.mnuVideoWider.Click += new System.EventHandler(this.mnuVideoWider_Click);
            // 
            // mnuVideoNarrower
            // 
            this.mnuVideoNarrower.Name = "mnuVideoNarrower";
            resources.ApplyResources(this.mnuVideoNarrower, "mnuVideoNarrower");
            this.mnuVideoNarrower.Click += new System.EventHandler(this.mnuVideoNarrower_Click);
            // 
            // mnuVideoVideo
            // 
            this.mnuVideoVideo.Name = "mnuVideoVideo";
            resources.ApplyResources(this.mnuVideoVideo, "mnuVideoVideo");
            this.mnuVideoVideo.Click += new System.EventHandler(this.mnuVideoVideo_Click);
            // 
            // mnuVideoTextColor
            // 
            this.mnuVideoTextColor.Name = "mnuVideoTextColor";
            resources.ApplyResources(this.mnuVideoTextColor, "mnuVideoTextColor");
            this.mnuVideoTextColor.Click += new System.EventHandler(this.mnuVideoTextColor_Click);
            // 
            // mnuVideoBackgroundColor
            // 
            this.mnuVideoBackgroundColor.Name = "mnuVideoBackgroundColor";
            resources.ApplyResources(this.mnuVideoBackgroundColor, "mnuVideoBackgroundColor");
            this.mnuVideoBackgroundColor.Click += new System.EventHandler(this.mnuVideoBackgroundColor_Click);
            // 
            // mnuVideoBorderColor
            // 
            this.mnuVideoBorderColor.Name = "mnuVideoBorderColor";
            resources.ApplyResources(this.mnuVideoBorderColor, "mnuVideoBorderColor");
            this.mnuVideoBorderColor.Click += new System.EventHandler(this.mnuVideoBorderColor_Click);
            // 
            // mnuVideoAlign
            // 
            this.mnuVideoAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVideoLeft,
            this.mnuVideoCenter,
            this.mnuVideoRight});
            this.mnuVideoAlign.Name = "mnuVideoAlign";
            resources.ApplyResources(this.mnuVideoAlign, "mnuVideoAlign");
            // 
            // mnuVideoLeft
            // 
            this.mnuVideoLeft.Name = "mnuVideoLeft";
            resources.ApplyResources(this.mnuVideoLeft, "mnuVideoLeft");
            this.mnuVideoLeft.Tag = "0";
            this.mnuVideoLeft.Click += new System.EventHandler(this.mnuVideoLeft_Click);
            // 
            // mnuVideoCenter
            // 
            this.mnuVideoCenter.Name = "mnuVideoCenter";
            resources.ApplyResources(this.mnuVideoCenter, "mnuVideoCenter");
            this.mnuVideoCenter.Tag = "1";
            this.mnuVideoCenter.Click += new System.EventHandler(this.mnuVideoLeft_Click);
            // 
            // mnuVideoRight
            // 
            this.mnuVideoRight.Name = "mnuVideoRight";
            resources.ApplyResources(this.mnuVideoRight, "mnuVideoRight");
            this.mnuVideoRight.Tag = "2";
            this.mnuVideoRight.Click += new System.EventHandler(this.mnuVideoLeft_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // mnuSecondaryScreenEnabled
            // 
            this.mnuSecondaryScreenEnabled.Name = "mnuSecondaryScreenEnabled";
            resources.ApplyResources(this.mnuSecondaryScreenEnabled, "mnuSecondaryScreenEnabled");
            this.mnuSecondaryScreenEnabled.Click += new System.EventHandler(this.mnuSecondaryScreenEnabled_Click);
            // 
            // mnuSecondaryScreenOptions
            // 
            this.mnuSecondaryScreenOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOutputFullscreen,
            this.mnuOutputBold,
            this.mnuOutputIncreaseFontSize,
            this.mnuOutputDecreaseFontSize,
            this.mnuOutputFont,
            this.mnuOutputTextColor,
            this.mnuOutputBackgroundColor,
            this.mnuOutputAlign,
            this.mnuOutputLineSpacing,
            this.mnuOutputMargins});
            this.mnuSecondaryScreenOptions.Name = "mnuSecondaryScreenOptions";
            resources.ApplyResources(this.mnuSecondaryScreenOptions, "mnuSecondaryScreenOptions");
            this.mnuSecondaryScreenOptions.Tag = "header";
            // 
            // mnuOutputFullscreen
            // 
            this.mnuOutputFullscreen.Name = "mnuOutputFullscreen";
            resources.ApplyResources(this.mnuOutputFullscreen, "mnuOutputFullscreen");
            this.mnuOutputFullscreen.Click += new System.EventHandler(this.mnuFullscreen_Click);
            // 
            // mnuOutputBold
            // 
            this.mnuOutputBold.CheckOnClick = true;
            this.mnuOutputBold.Name = "mnuOutputBold";
            resources.ApplyResources(this.mnuOutputBold, "mnuOutputBold");
            this.mnuOutputBold.Tag = "1";
            this.mnuOutputBold.CheckedChanged += new System.EventHandler(this.mnuOutputFontStyle_Click);
            // 
            // mnuOutputIncreaseFontSize
            // 
            this.mnuOutputIncreaseFontSize.Name = "mnuOutputIncreaseFontSize";
            resources.ApplyResources(this.mnuOutputIncreaseFontSize, "mnuOutputIncreaseFontSize");
            this.mnuOutputIncreaseFontSize.Tag = "1";
            this.mnuOutputIncreaseFontSize.Click += new System.EventHandler(this.mnuOutputModifyFontSize_Click);
            // 
            // mnuOutputDecreaseFontSize
            // 
            this.mnuOutputDecreaseFontSize.Name = "mnuOutputDecreaseFontSize";
            resources.ApplyResources(this.mnuOutputDecreaseFontSize, "mnuOutputDecreaseFontSize");
            this.mnuOutputDecreaseFontSize.Tag = "-1";
            this.mnuOutputDecreaseFontSize.Click += new System.EventHandler(this.mnuOutputModifyFontSize_Click);
            // 
            // mnuOutputFont
            // 
            this.mnuOutputFont.Name = "mnuOutputFont";
            resources.ApplyResources(this.mnuOutputFont, "mnuOutputFont");
            this.mnuOutputFont.Click += new System.EventHandler(this.mnuPresScrFont_Click);
            // 
            // mnuOutputTextColor
            // 
            this.mnuOutputTextColor.Name = "mnuOutputTextColor";
            resources.ApplyResources(this.mnuOutputTextColor, "mnuOutputTextColor");
            this.mnuOutputTextColor.Click += new System.EventHandler(this.mnuPresScrTextColor_Click);
            // 
            // mnuOutputBackgroundColor
            // 
            this.mnuOutputBackgroundColor.Name = "mnuOutputBackgroundColor";
            resources.ApplyResources(this.mnuOutputBackgroundColor, "mnuOutputBackgroundColor");
            this.mnuOutputBackgroundColor.Click += new System.EventHandler(this.mnuPresScrBackgroundColor_Click);
            // 
            // mnuOutputAlign
            // 
            this.mnuOutputAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOutputAlignLeft,
            this.mnuOutputAlignCenter,
            this.mnuOutputAlignRight});
            this.mnuOutputAlign.Name = "mnuOutputAlign";
            resources.ApplyResources(this.mnuOutputAlign, "mnuOutputAlign");
            this.mnuOutputAlign.DropDownOpening += new System.EventHandler(this.mnuOutputAlign_DropDownOpening);
            // 
            // mnuOutputAlignLeft
            // 
            this.mnuOutputAlignLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.mnuOutputAlignLeft.Checked = true;
            this.mnuOutputAlignLeft.CheckOnClick = true;
            this.mnuOutputAlignLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuOutputAlignLeft.Name = "mnuOutputAlignLeft";
            resources.ApplyResources(this.mnuOutputAlignLeft, "mnuOutputAlignLeft");
            this.mnuOutputAlignLeft.Tag = "0";
            this.mnuOutputAlignLeft.Click += new System.EventHandler(this.mnuOutputAlignment_Click);
            // 
            // mnuOutputAlignCenter
            // 
            this.mnuOutputAlignCenter.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.mnuOutputAlignCenter.CheckOnClick = true;
            this.mnuOutputAlignCenter.Name = "mnuOutputAlignCenter";
            resources.ApplyResources(this.mnuOutputAlignCenter, "mnuOutputAlignCenter");
            this.mnuOutputAlignCenter.Tag = "2";
            this.mnuOutputAlignCenter.Click += new System.EventHandler(this.mnuOutputAlignment_Click);
            // 
            // mnuOutputAlignRight
            // 
            this.mnuOutputAlignRight.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.mnuOutputAlignRight.CheckOnClick = true;
            this.mnuOutputAlignRight.Name = "mnuOutputAlignRight";
            resources.ApplyResources(this.mnuOutputAlignRight, "mnuOutputAlignRight");
            this.mnuOutputAlignRight.Tag = "1";
            this.mnuOutputAlignRight.Click += new System.EventHandler(this.mnuOutputAlignment_Click);
            // 
            // mnuOutputLineSpacing
            // 
            this.mnuOutputLineSpacing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOutputLineSpacingItem1,
            this.mnuOutputLineSpacingItem2,
            this.mnuOutputLineSpacingItem3,
            this.mnuOutputLineSpacingItem4});
            this.mnuOutputLineSpacing.Name = "mnuOutputLineSpacing";
            resources.ApplyResources(this.mnuOutputLineSpacing, "mnuOutputLineSpacing");
            this.mnuOutputLineSpacing.DropDownOpening += new System.EventHandler(this.mnuOutputLineSpacing_DropDownOpening);
            // 
            // mnuOutputLineSpacingItem1
            // 
            this.mnuOutputLineSpacingItem1.Checked = true;
            this.mnuOutputLineSpacingItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuOutputLineSpacingItem1.Name = "mnuOutputLineSpacingItem1";
            resources.ApplyResources(this.mnuOutputLineSpacingItem1, "mnuOutputLineSpacingItem1");
            this.mnuOutputLineSpacingItem1.Tag = "1";
            this.mnuOutputLineSpacingItem1.Click += new System.EventHandler(this.mnuPresScrLineSpacing_Click);
            // 
            // mnuOutputLineSpacingItem2
            // 
            this.mnuOutputLineSpacingItem2.Name = "mnuOutputLineSpacingItem2";
            resources.ApplyResources(this.mnuOutputLineSpacingItem2, "mnuOutputLineSpacingItem2");
            this.mnuOutputLineSpacingItem2.Tag = "1.15";
            this.mnuOutputLineSpacingItem2.Click += new System.EventHandler(this.mnuPresScrLineSpacing_Click);
            // 
            // mnuOutputLineSpacingItem3
            // 
            this.mnuOutputLineSpacingItem3.Name = "mnuOutputLineSpacingItem3";
            resources.ApplyResources(this.mnuOutputLineSpacingItem3, "mnuOutputLineSpacingItem3");
            this.mnuOutputLineSpacingItem3.Tag = "1.5";
            this.mnuOutputLineSpacingItem3.Click += new System.EventHandler(this.mnuPresScrLineSpacing_Click);
            // 
            // mnuOutputLineSpacingItem4
            // 
            this.mnuOutputLineSpacingItem4.Name = "mnuOutputLineSpacingItem4";
            resources.ApplyResources(this.mnuOutputLineSpacingItem4, "mnuOutputLineSpacingItem4");
            this.mnuOutputLineSpacingItem4.Tag = "2";
            this.mnuOutputLineSpacingItem4.Click += new System.EventHandler(this.mnuPresScrLineSpacing_Click);
            // 
            // mnuOutputMargins
            // 
            this.mnuOutputMargins.Name = "mnuOutputMargins";
            resources.ApplyResources(this.mnuOutputMargins, "mnuOutputMargins");
            this.mnuOutputMargins.Click += new System.EventHandler(this.mnuOutputMargins_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // telrafenOnlineServerToolStripMenuItem
            // 
            this.telrafenOnlineServerToolStripMenuItem.Name = "telrafenOnlineServerToolStripMenuItem";
            resources.ApplyResources(this.telrafenOnlineServerToolStripMenuItem, "telrafenOnlineServerToolStripMenuItem");
            this.telrafenOnlineServerToolStripMenuItem.Click += new System.EventHandler(this.telrafenOnlineServerToolStripMenuItem_Click);
            // 
            // zoomServerToolStripMenuItem
            // 
            this.zoomServerToolStripMenuItem.Name = "zoomServerToolStripMenuItem";
            resources.ApplyResources(this.zoomServerToolStripMenuItem, "zoomServerToolStripMenuItem");
            this.zoomServerToolStripMenuItem.Click += new System.EventHandler(this.zoomServerToolStripMenuItem_Click);
            // 
            // youtubeStreamToolStripMenuItem
            // 
            this.youtubeStreamToolStripMenuItem.Name = "youtubeStreamToolStripMenuItem";
            resources.ApplyResources(this.youtubeStreamToolStripMenuItem, "youtubeStreamToolStripMenuItem");
            this.youtubeStreamToolStripMenuItem.Click += new System.EventHandler(this.youtubeStreamToolStripMenuItem_Click);
            // 
            // toolToolStripMenuItem
            // 
            this.toolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLanguage,
            this.toolStripSeparator15,
            this.mnuTestingAutoType});
            this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
            resources.ApplyResources(this.toolToolStripMenuItem, "toolToolStripMenuItem");
            this.toolToolStripMenuItem.Tag = "header";
            // 
            // mnuLanguage
            // 
            this.mnuLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCzech,
            this.mnuEnglish,
            this.mnuGerman,
            this.mnuItalian});
            this.mnuLanguage.Name = "mnuLanguage";
            resources.ApplyResources(this.mnuLanguage, "mnuLanguage");
            // 
            // mnuCzech
            // 
            this.mnuCzech.Name = "mnuCzech";
            resources.ApplyResources(this.mnuCzech, "mnuCzech");
            this.mnuCzech.Tag = "cs-CZ";
            this.mnuCzech.Click += new System.EventHandler(this.mnuLanguage_Click);
            // 
            // mnuEnglish
            // 
            this.mnuEnglish.Name = "mnuEnglish";
            resources.ApplyResources(this.mnuEnglish, "mnuEnglish");
            this.mnuEnglish.Tag = DEFAULT_LANGUAGE;
            this.mnuEnglish.Click += new System.EventHandler(this.mnuLanguage_Click);
            // 
            // mnuGerman
            // 
            this.mnuGerman.Name = "mnuGerman";
            resources.ApplyResources(this.mnuGerman, "mnuGerman");
            this.mnuGerman.Tag = "de-DE";
            this.mnuGerman.Click += new System.EventHandler(this.mnuLanguage_Click);
            // 
            // mnuItalian
            // 
            this.mnuItalian.Name = "mnuItalian";
            resources.ApplyResources(this.mnuItalian, "mnuItalian");
            this.mnuItalian.Tag = "it-IT";
            this.mnuItalian.Click += new System.EventHandler(this.mnuLanguage_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // mnuTestingAutoType
            // 
            this.mnuTestingAutoType.CheckOnClick = true;
            this.mnuTestingAutoType.Name = "mnuTestingAutoType";
            resources.ApplyResources(this.mnuTestingAutoType, "mnuTestingAutoType");
            this.mnuTestingAutoType.Click += new System.EventHandler(this.testingAutoTypeToolStripMenuItem_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRegistration,
            this.mnuCheckUpdates,
            this.mnuShowShortcutsHelp,
            this.toolStripMenuItem6,
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            this.mnuHelp.Tag = "header";
            // 
            // mnuRegistration
            // 
            this.mnuRegistration.Name = "mnuRegistration";
            resources.ApplyResources(this.mnuRegistration, "mnuRegistration");
            this.mnuRegistration.Click += new System.EventHandler(this.mnuRegistration_Click);
            // 
            // mnuCheckUpdates
            // 
            this.mnuCheckUpdates.Name = "mnuCheckUpdates";
            resources.ApplyResources(this.mnuCheckUpdates, "mnuCheckUpdates");
            this.mnuCheckUpdates.Click += new System.EventHandler(this.mnuCheckUpdates_Click);
            // 
            // mnuShowShortcutsHelp
            // 
            this.mnuShowShortcutsHelp.Name = "mnuShowShortcutsHelp";
            resources.ApplyResources(this.mnuShowShortcutsHelp, "mnuShowShortcutsHelp");
            this.mnuShowShortcutsHelp.Click += new System.EventHandler(this.mnuShowShortcutsHelp_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            resources.ApplyResources(this.mnuAbout, "mnuAbout");
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // tsInlineFormating
            // 
            resources.ApplyResources(this.tsInlineFormating, "tsInlineFormating");
            this.tsInlineFormating.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsInlineFormating.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslInlineCaption,
            this.tsbInlineBold,
            this.tsbInlineItalic,
            this.tsbInlineUnderline,
            this.tsbInlineSmallCaps,
            this.tsbInlineSubscript,
            this.tsbInlineSuperscript,
            this.tscParagraphFormat});
            this.tsInlineFormating.Name = "tsInlineFormating";
            this.tsInlineFormating.Stretch = true;
            this.tsInlineFormating.Tag = "1";
            this.tsInlineFormating.EndDrag += new System.EventHandler(this.tsMainToolbar_EndDrag);
            // 
            // tslInlineCaption
            // 
            this.tslInlineCaption.BackColor = System.Drawing.Color.Transparent;
            this.tslInlineCaption.Name = "tslInlineCaption";
            this.tslInlineCaption.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            resources.ApplyResources(this.tslInlineCaption, "tslInlineCaption");
            // 
            // tsbInlineBold
            // 
            this.tsbInlineBold.CheckOnClick = true;
            this.tsbInlineBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbInlineBold, "tsbInlineBold");
            this.tsbInlineBold.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tsbInlineBold.Name = "tsbInlineBold";
            this.tsbInlineBold.Tag = "1";
            this.tsbInlineBold.Click += new System.EventHandler(this.InlineFormatButton_Click);
            // 
            // tsbInlineItalic
            // 
            this.tsbInlineItalic.CheckOnClick = true;
            this.tsbInlineItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbInlineItalic, "tsbInlineItalic");
            this.tsbInlineItalic.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tsbInlineItalic.Name = "tsbInlineItalic";
            this.tsbInlineItalic.Tag = "2";
            this.tsbInlineItalic.Click += new System.EventHandler(this.InlineFormatButton_Click);
            // 
            // tsbInlineUnderline
            // 
            this.tsbInlineUnderline.CheckOnClick = true;
            this.tsbInlineUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInlineUnderline.Image = Properties.Resources.underline02_32;
            resources.ApplyResources(this.tsbInlineUnderline, "tsbInlineUnderline");
            this.tsbInlineUnderline.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tsbInlineUnderline.Name = "tsbInlineUnderline";
            this.tsbInlineUnderline.Tag = "3";
            this.tsbInlineUnderline.Click += new System.EventHandler(this.InlineFormatButton_Click);
            // 
            // tsbInlineSmallCaps
            // 
            this.tsbInlineSmallCaps.CheckOnClick = true;
            this.tsbInlineSmallCaps.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbInlineSmallCaps, "tsbInlineSmallCaps");
            this.tsbInlineSmallCaps.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tsbInlineSmallCaps.Name = "tsbInlineSmallCaps";
            this.tsbInlineSmallCaps.Tag = "4";
            this.tsbInlineSmallCaps.Click += new System.EventHandler(this.InlineFormatButton_Click);
            // 
            // tsbInlineSubscript
            // 
            this.tsbInlineSubscript.CheckOnClick = true;
            this.tsbInlineSubscript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbInlineSubscript, "tsbInlineSubscript");
            this.tsbInlineSubscript.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tsbInlineSubscript.Name = "tsbInlineSubscript";
            this.tsbInlineSubscript.Tag = "5";
            this.tsbInlineSubscript.Click += new System.EventHandler(this.InlineFormatButton_Click);
            // 
            // tsbInlineSuperscript
            // 
            this.tsbInlineSuperscript.CheckOnClick = true;
            this.tsbInlineSuperscript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbInlineSuperscript, "tsbInlineSuperscript");
            this.tsbInlineSuperscript.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tsbInlineSuperscript.Name = "tsbInlineSuperscript";
            this.tsbInlineSuperscript.Tag = "6";
            this.tsbInlineSuperscript.Click += new System.EventHandler(this.InlineFormatButton_Click);
            // 
            // tscParagraphFormat
            // 
            resources.ApplyResources(this.tscParagraphFormat, "tscParagraphFormat");
            this.tscParagraphFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscParagraphFormat.Items.AddRange(new object[] {
            resources.GetString("tscParagraphFormat.Items"),
            resources.GetString("tscParagraphFormat.Items1"),
            resources.GetString("tscParagraphFormat.Items2"),
            resources.GetString("tscParagraphFormat.Items3")});
            this.tscParagraphFormat.Margin = new System.Windows.Forms.Padding(20, 0, 1, 0);
            this.tscParagraphFormat.Name = "tscParagraphFormat";
            this.tscParagraphFormat.Tag = "0";
            this.tscParagraphFormat.SelectedIndexChanged += new System.EventHandler(this.tscParagraphFormat_SelectedIndexChanged);
            // 
            // tsMainToolbar
            // 
            resources.ApplyResources(this.tsMainToolbar, "tsMainToolbar");
            this.tsMainToolbar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsMainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbrNew,
            this.tbrOpen,
            this.tbrSave,
            this.ToolStripSeparator1,
            this.tbrFind,
            this.tsFindTextBox,
            this.toolStripSeparator16,
            this.tbrAbbreviations,
            this.tbrMessages,
            this.tbrScript,
            this.toolStripSeparator7,
            this.tscbFont,
            this.tbrDecreaseFontSize,
            this.tbrIncreaseFontSize,
            this.tbrFont,
            this.tbrBold,
            this.tbrItalic,
            this.tbrFontColor,
            this.tbrBackgroundColor,
            this.tbrAlignmentLeft,
            this.tbrAlignmentCenter,
            this.tbrAlignmentRight,
            this.ToolStripSeparator2,
            this.tbrLineSpacing,
            this.ToolStripSeparator3,
            this.tbrAutoAbbreviations,
            this.tbrSecondaryScreen,
            this.tsbVideo,
            this.tbrAutoCapitalizeFirst,
            this.tbrAutoTwoInitialCapitals,
            this.tbrAutoCapsLock,
            this.toolStripSeparator9,
            this.tsbSharing,
            this.tsbTelrafenOnline,
            this.toolStripSeparator8,
            this.tsbShortcuts});
            this.tsMainToolbar.Name = "tsMainToolbar";
            this.tsMainToolbar.Stretch = true;
            this.tsMainToolbar.Tag = "0";
            this.tsMainToolbar.EndDrag += new System.EventHandler(this.tsMainToolbar_EndDrag);
            // 
            // tbrNew
            // 
            this.tbrNew.BackColor = System.Drawing.SystemColors.Control;
            this.tbrNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrNew, "tbrNew");
            this.tbrNew.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrNew.Name = "tbrNew";
            this.tbrNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // tbrOpen
            // 
            this.tbrOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrOpen, "tbrOpen");
            this.tbrOpen.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrOpen.Name = "tbrOpen";
            this.tbrOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // tbrSave
            // 
            this.tbrSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrSave, "tbrSave");
            this.tbrSave.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrSave.Name = "tbrSave";
            this.tbrSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            resources.ApplyResources(this.ToolStripSeparator1, "ToolStripSeparator1");
            // 
            // tbrFind
            // 
            this.tbrFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrFind, "tbrFind");
            this.tbrFind.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrFind.Name = "tbrFind";
            this.tbrFind.Click += new System.EventHandler(this.mnuFind_Click);
            // 
            // tsFindTextBox
            // 
            resources.ApplyResources(this.tsFindTextBox, "tsFindTextBox");
            this.tsFindTextBox.Name = "tsFindTextBox";
            this.tsFindTextBox.Enter += new System.EventHandler(this.tsFindTextBox_Enter);
            this.tsFindTextBox.Leave += new System.EventHandler(this.tsFindTextBox_Leave);
            this.tsFindTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsFindTextBox_KeyDown);
            this.tsFindTextBox.Click += new System.EventHandler(this.tsFindTextBox_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // tbrAbbreviations
            // 
            this.tbrAbbreviations.Checked = true;
            this.tbrAbbreviations.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tbrAbbreviations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrAbbreviations, "tbrAbbreviations");
            this.tbrAbbreviations.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrAbbreviations.Name = "tbrAbbreviations";
            this.tbrAbbreviations.Click += new System.EventHandler(this.mnuAbbreviations_Click);
            // 
            // tbrMessages
            // 
            this.tbrMessages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrMessages, "tbrMessages");
            this.tbrMessages.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrMessages.Name = "tbrMessages";
            this.tbrMessages.Click += new System.EventHandler(this.mnuMessages_Click);
            // 
            // tbrScript
            // 
            this.tbrScript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrScript, "tbrScript");
            this.tbrScript.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrScript.Name = "tbrScript";
            this.tbrScript.Click += new System.EventHandler(this.scriptedTypingToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tscbFont
            // 
            resources.ApplyResources(this.tscbFont, "tscbFont");
            this.tscbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbFont.Name = "tscbFont";
            this.tscbFont.SelectedIndexChanged += new System.EventHandler(this.tscbFont_SelectedIndexChanged);
            // 
            // tbrDecreaseFontSize
            // 
            this.tbrDecreaseFontSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrDecreaseFontSize, "tbrDecreaseFontSize");
            this.tbrDecreaseFontSize.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrDecreaseFontSize.Name = "tbrDecreaseFontSize";
            this.tbrDecreaseFontSize.Tag = "-1";
            this.tbrDecreaseFontSize.Click += new System.EventHandler(this.mnuModifyFontSize_Click);
            // 
            // tbrIncreaseFontSize
            // 
            this.tbrIncreaseFontSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrIncreaseFontSize, "tbrIncreaseFontSize");
            this.tbrIncreaseFontSize.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrIncreaseFontSize.Name = "tbrIncreaseFontSize";
            this.tbrIncreaseFontSize.Tag = "1";
            this.tbrIncreaseFontSize.Click += new System.EventHandler(this.mnuModifyFontSize_Click);
            // 
            // tbrFont
            // 
            this.tbrFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrFont, "tbrFont");
            this.tbrFont.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrFont.Name = "tbrFont";
            this.tbrFont.Click += new System.EventHandler(this.mnuSelectFont_Click);
            // 
            // tbrBold
            // 
            this.tbrBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrBold, "tbrBold");
            this.tbrBold.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrBold.Name = "tbrBold";
            this.tbrBold.Tag = "1";
            this.tbrBold.Click += new System.EventHandler(this.mnuFontStyle_Click);
            // 
            // tbrItalic
            // 
            this.tbrItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrItalic.Image = Properties.Resources.italic32;
            resources.ApplyResources(this.tbrItalic, "tbrItalic");
            this.tbrItalic.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrItalic.Name = "tbrItalic";
            this.tbrItalic.Tag = "2";
            this.tbrItalic.Click += new System.EventHandler(this.menuInlineItalic_Click);
            // 
            // tbrFontColor
            // 
            this.tbrFontColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrFontColor.Image = Properties.Resources.font_color02_32;
            resources.ApplyResources(this.tbrFontColor, "tbrFontColor");
            this.tbrFontColor.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrFontColor.Name = "tbrFontColor";
            this.tbrFontColor.Click += new System.EventHandler(this.mnuFontColor_Click);
            // 
            // tbrBackgroundColor
            // 
            this.tbrBackgroundColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrBackgroundColor, "tbrBackgroundColor");
            this.tbrBackgroundColor.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrBackgroundColor.Name = "tbrBackgroundColor";
            this.tbrBackgroundColor.Click += new System.EventHandler(this.mnuBackgroundColor_Click);
            // 
            // tbrAlignmentLeft
            // 
            this.tbrAlignmentLeft.Checked = true;
            this.tbrAlignmentLeft.CheckOnClick = true;
            this.tbrAlignmentLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tbrAlignmentLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrAlignmentLeft.Image = Properties.Resources.AlignLeft;
            resources.ApplyResources(this.tbrAlignmentLeft, "tbrAlignmentLeft");
            this.tbrAlignmentLeft.Name = "tbrAlignmentLeft";
            this.tbrAlignmentLeft.Tag = "0";
            this.tbrAlignmentLeft.Click += new System.EventHandler(this.mnuAlignment_Click);
            // 
            // tbrAlignmentCenter
            // 
            this.tbrAlignmentCenter.CheckOnClick = true;
            this.tbrAlignmentCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrAlignmentCenter.Image = Properties.Resources.AlignJustify;
            resources.ApplyResources(this.tbrAlignmentCenter, "tbrAlignmentCenter");
            this.tbrAlignmentCenter.Name = "tbrAlignmentCenter";
            this.tbrAlignmentCenter.Tag = "2";
            this.tbrAlignmentCenter.Click += new System.EventHandler(this.mnuAlignment_Click);
            // 
            // tbrAlignmentRight
            // 
            this.tbrAlignmentRight.CheckOnClick = true;
            this.tbrAlignmentRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrAlignmentRight.Image = Properties.Resources.alignRight;
            resources.ApplyResources(this.tbrAlignmentRight, "tbrAlignmentRight");
            this.tbrAlignmentRight.Name = "tbrAlignmentRight";
            this.tbrAlignmentRight.Tag = "1";
            this.tbrAlignmentRight.Click += new System.EventHandler(this.mnuAlignment_Click);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            resources.ApplyResources(this.ToolStripSeparator2, "ToolStripSeparator2");
            // 
            // tbrLineSpacing
            // 
            this.tbrLineSpacing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrLineSpacing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbrLineSpacingItem1,
            this.tbrLineSpacingItem2,
            this.tbrLineSpacingItem3,
            this.tbrLineSpacingItem4});
            this.tbrLineSpacing.Image = Properties.Resources.line_spacing02_32;
            resources.ApplyResources(this.tbrLineSpacing, "tbrLineSpacing");
            this.tbrLineSpacing.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrLineSpacing.Name = "tbrLineSpacing";
            this.tbrLineSpacing.DropDownOpening += new System.EventHandler(this.tbrLineSpacing_DropDownOpening);
            // 
            // tbrLineSpacingItem1
            // 
            this.tbrLineSpacingItem1.Name = "tbrLineSpacingItem1";
            resources.ApplyResources(this.tbrLineSpacingItem1, "tbrLineSpacingItem1");
            this.tbrLineSpacingItem1.Tag = "1";
            this.tbrLineSpacingItem1.Click += new System.EventHandler(this.mnuLineSpacing_Click);
            // 
            // tbrLineSpacingItem2
            // 
            this.tbrLineSpacingItem2.Name = "tbrLineSpacingItem2";
            resources.ApplyResources(this.tbrLineSpacingItem2, "tbrLineSpacingItem2");
            this.tbrLineSpacingItem2.Tag = "1.15";
            this.tbrLineSpacingItem2.Click += new System.EventHandler(this.mnuLineSpacing_Click);
            // 
            // tbrLineSpacingItem3
            // 
            this.tbrLineSpacingItem3.Name = "tbrLineSpacingItem3";
            resources.ApplyResources(this.tbrLineSpacingItem3, "tbrLineSpacingItem3");
            this.tbrLineSpacingItem3.Tag = "1.5";
            this.tbrLineSpacingItem3.Click += new System.EventHandler(this.mnuLineSpacing_Click);
            // 
            // tbrLineSpacingItem4
            // 
            this.tbrLineSpacingItem4.Name = "tbrLineSpacingItem4";
            resources.ApplyResources(this.tbrLineSpacingItem4, "tbrLineSpacingItem4");
            this.tbrLineSpacingItem4.Tag = "2";
            this.tbrLineSpacingItem4.Click += new System.EventHandler(this.mnuLineSpacing_Click);
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            resources.ApplyResources(this.ToolStripSeparator3, "ToolStripSeparator3");
            // 
            // tbrAutoAbbreviations
            // 
            this.tbrAutoAbbreviations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrAutoAbbreviations, "tbrAutoAbbreviations");
            this.tbrAutoAbbreviations.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrAutoAbbreviations.Name = "tbrAutoAbbreviations";
            this.tbrAutoAbbreviations.Tag = "0";
            this.tbrAutoAbbreviations.Click += new System.EventHandler(this.mnuAutoCorect_Click);
            // 
            // tbrSecondaryScreen
            // 
            this.tbrSecondaryScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbrSecondaryScreen.Image = Properties.Resources.screen02_32;
            resources.ApplyResources(this.tbrSecondaryScreen, "tbrSecondaryScreen");
            this.tbrSecondaryScreen.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrSecondaryScreen.Name = "tbrSecondaryScreen";
            this.tbrSecondaryScreen.Click += new System.EventHandler(this.mnuSecondaryScreenEnabled_Click);
            // 
            // tsbVideo
            // 
            this.tsbVideo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbVideo.Image = Properties.Resources.captioning02_32;
            this.tsbVideo.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tsbVideo.Name = "tsbVideo";
            resources.ApplyResources(this.tsbVideo, "tsbVideo");
            this.tsbVideo.Click += new System.EventHandler(this.tsbVideo_Click);
            // 
            // tbrAutoCapitalizeFirst
            // 
            this.tbrAutoCapitalizeFirst.Checked = true;
            this.tbrAutoCapitalizeFirst.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tbrAutoCapitalizeFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrAutoCapitalizeFirst, "tbrAutoCapitalizeFirst");
            this.tbrAutoCapitalizeFirst.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrAutoCapitalizeFirst.Name = "tbrAutoCapitalizeFirst";
            this.tbrAutoCapitalizeFirst.Tag = "1";
            this.tbrAutoCapitalizeFirst.Click += new System.EventHandler(this.mnuAutoCorect_Click);
            // 
            // tbrAutoTwoInitialCapitals
            // 
            this.tbrAutoTwoInitialCapitals.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrAutoTwoInitialCapitals, "tbrAutoTwoInitialCapitals");
            this.tbrAutoTwoInitialCapitals.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrAutoTwoInitialCapitals.Name = "tbrAutoTwoInitialCapitals";
            this.tbrAutoTwoInitialCapitals.Tag = "2";
            this.tbrAutoTwoInitialCapitals.Click += new System.EventHandler(this.mnuAutoCorect_Click);
            // 
            // tbrAutoCapsLock
            // 
            this.tbrAutoCapsLock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbrAutoCapsLock, "tbrAutoCapsLock");
            this.tbrAutoCapsLock.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tbrAutoCapsLock.Name = "tbrAutoCapsLock";
            this.tbrAutoCapsLock.Tag = "3";
            this.tbrAutoCapsLock.Click += new System.EventHandler(this.mnuAutoCorect_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tsbSharing
            // 
            this.tsbSharing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbSharing, "tsbSharing");
            this.tsbSharing.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.tsbSharing.Name = "tsbSharing";
            this.tsbSharing.Click += new System.EventHandler(this.mnuSharingEnabled_Click);
            // 
            // tsbTelrafenOnline
            // 
            this.tsbTelrafenOnline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbTelrafenOnline, "tsbTelrafenOnline");
            this.tsbTelrafenOnline.Name = "tsbTelrafenOnline";
            this.tsbTelrafenOnline.Click += new System.EventHandler(this.tsbTelrafenOnline_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tsbShortcuts
            // 
            this.tsbShortcuts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbShortcuts, "tsbShortcuts");
            this.tsbShortcuts.Margin = new System.Windows.Forms.Padding(1, 1, 5, 2);
            this.tsbShortcuts.Name = "tsbShortcuts";
            this.tsbShortcuts.Click += new System.EventHandler(this.mnuShowShortcutsHelp_Click);
            // 
            // FontDialog1
            // 
            this.FontDialog1.Color = Color.White;
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            // 
            // PrintDialog1
            // 
            this.PrintDialog1.UseEXDialog = true;
            // 
            // PrintPreviewDialog1
            // 
            resources.ApplyResources(this.PrintPreviewDialog1, "PrintPreviewDialog1");
            this.PrintPreviewDialog1.Name = "PrintPreviewDialog1";
            this.PrintPreviewDialog1.ShowIcon = false;
            // 
            // PrintDocument1
            // 
            this.PrintDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage);
            // 
            // autoTimer
            // 
            this.autoTimer.Tick += new System.EventHandler(this.tmrAutoTimer_Tick);
            // 
            // subtitleTimer
            // 
            this.subtitleTimer.Tick += new System.EventHandler(this.tmrSubtitle_Tick);
            // 
            // blinkTimer
            // 
            this.blinkTimer.Interval = 300;
            this.blinkTimer.Tick += new System.EventHandler(this.blinkTimer_Tick);
            // 
            // DocumentForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.toolStripContainer1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.MenuStrip1;
            this.Name = "DocumentForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DocumentForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DocumentForm_FormClosed);
            this.Load += new System.EventHandler(this.DocumentForm_Load);
            this.Shown += new System.EventHandler(this.DocumentForm_Shown);
            this.ResizeBegin += new System.EventHandler(this.DocumentForm_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.DocumentForm_ResizeEnd);
            this.ClientSizeChanged += new System.EventHandler(this.DocumentForm_ClientSizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DocumentForm_KeyDown);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.scriptedPlayerSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scriptedPlayerSplitContainer)).EndInit();
            this.scriptedPlayerSplitContainer.ResumeLayout(false);
            this.shortcutsSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.shortcutsSplitContainer)).EndInit();
            this.shortcutsSplitContainer.ResumeLayout(false);
            this.messagesSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.messagesSplitContainer)).EndInit();
            this.messagesSplitContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.srtToolstrip.ResumeLayout(false);
            this.srtToolstrip.PerformLayout();
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.tsInlineFormating.ResumeLayout(false);
            this.tsInlineFormating.PerformLayout();
            this.tsMainToolbar.ResumeLayout(false);
            this.tsMainToolbar.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
