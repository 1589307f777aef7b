/*
 * Saves and loads the program's ini settings in a temporary folder, checking defaults, round
 * trips, fallbacks for bad values and independence from the culture. Each test starts with a fresh
 * AppSettings and empty IniData, pointed at a folder unique to the instance.
 * Program.LoadSaveAppSettings(true) loads and (false) saves, while Ini reads one entry straight
 * from the written file. Dispose restores the thread culture and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using BelraFen;
using IniParser;
using IniParser.Model;
using JSUtilities;
using Xunit;

// Mono's runtime can crash when test classes start in parallel: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Program's settings are static: these tests must not run beside each other.
[CollectionDefinition("ProgramSettings", DisableParallelization = true)]
public class ProgramSettingsCollection { }

[Collection("ProgramSettings")]
public class SettingsTests : IDisposable
{
    /// <summary>
    /// Unique to each test instance, so one test never loads another's ini.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "settingstest_" + Guid.NewGuid().ToString("N"));
    readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

    public SettingsTests()
    {
        // Never the real user's ini: the folder does not exist yet, so the load creates it.
        Utils.pathSettings = Path.Combine(dir, "BelraFen.ini");
        Program.settings = new AppSettings();
        Program.inidata = new IniData();
    }

    public void Dispose()
    {
        // SetCulture changes this thread's culture, and later tests on the same thread would
        // inherit it if it were not restored here.
        Thread.CurrentThread.CurrentCulture = culture;
        // Errors while deleting are ignored, so cleanup cannot fail a test that passed.
        try { Directory.Delete(dir, true); } catch { }
    }

    static string Ini(string section, string key) => new FileIniDataParser().ReadFile(Utils.pathSettings)[section][key];

    /// <summary>
    /// The 1.5f line spacing is a fraction, so its text form differs between cultures that use a
    /// comma or a point as decimal separator; the cross-culture test depends on that.
    /// </summary>
    static FormatProfil Profile() => new FormatProfil("Show", Color.FromArgb(10, 20, 30), Color.Yellow, new Font(FontFamily.GenericSansSerif, 20f, FontStyle.Bold), 1.5f);

    static void SetCulture(string name) => Thread.CurrentThread.CurrentCulture = new CultureInfo(name);

    [Fact]
    public void NewIniGetsDefaults_ChangedValuesSurviveSaveAndLoad()
    {
        // Loading a missing ini returns true and writes the defaults into the new file, such as
        // VideoStreamingPort 8765.
        Assert.True(Program.LoadSaveAppSettings(true));
        Assert.Equal("8765", Ini("Video", "VideoStreamingPort"));
        Assert.Equal(new AppSettings().UpdateURL, Ini("Main", "UpdateURL"));
        Assert.Equal("https://server.writer-vendor.example/", Program.settings.TelrafenOnlineServer);

        AppSettings s = Program.settings;
        s.VideoStreamingPort = 9100;
        s.FontSize = 14.5f;
        s.BackgroundColor = Color.FromArgb(1, 2, 3);
        s.WindowPosition = new Point(10, 20);
        s.UpdateURL = "http://127.0.0.1:8080/";
        // These values hold ž, a space, & and =. The reload below must return each one unchanged.
        s.ZoomToken = "https://zoom.example/closedcaption?id=1&seq=ž";
        s.YoutubeURL = "http://upload.example/cc?cid=x y";
        s.TelrafenOnlineEmail = "me@example.org";
        s.TelrafenOnlinePass = "pä=ss";
        s.TelrafenOnlineRoom = "Hall";
        s.Margins = new List<int> { 1, 2, 3, 4 };
        s.FormatProfiles = new List<FormatProfil> { Profile() };
        s.ShortcutTree = new List<ShortcutsCategory>();
        Assert.True(Program.LoadSaveAppSettings(false));
        // Secrets and URLs are stored Base64, and ShortCuts.xml lands beside the ini.
        Assert.Equal(Utils.Base64Encode("pä=ss"), Ini("TelrafenOnline", "Password"));
        Assert.True(File.Exists(Path.Combine(dir, Program.SHORTCUTSFILE)));

        // A new AppSettings before the load makes every value checked below come from the file,
        // not from the object that was saved.
        Program.settings = new AppSettings();
        Assert.True(Program.LoadSaveAppSettings(true));
        AppSettings r = Program.settings;
        Assert.Equal(9100, r.VideoStreamingPort);
        Assert.Equal(14.5f, r.FontSize);
        // Colors are compared by ToArgb, because Color.Equals also compares how a color was made,
        // not only its channel values.
        Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), r.BackgroundColor.ToArgb());
        Assert.Equal(new Point(10, 20), r.WindowPosition);
        Assert.Equal(s.UpdateURL, r.UpdateURL);
        Assert.Equal(s.ZoomToken, r.ZoomToken);
        Assert.Equal(s.YoutubeURL, r.YoutubeURL);
        Assert.Equal(s.TelrafenOnlineEmail, r.TelrafenOnlineEmail);
        Assert.Equal(s.TelrafenOnlinePass, r.TelrafenOnlinePass);
        Assert.Equal(new List<int> { 1, 2, 3, 4 }, r.Margins);
        Assert.Equal("Show", Assert.Single(r.FormatProfiles).name);
        Assert.NotNull(r.ShortcutTree);

        // A text setting cleared by the user is saved as cleared.
        Assert.Equal("Hall", r.TelrafenOnlineRoom);
        r.TelrafenOnlineRoom = "";
        Assert.True(Program.LoadSaveAppSettings(false));
        Assert.Equal("", Ini("TelrafenOnline", "Room"));
    }

    [Fact]
    public void BadValues_FallBackToTheirDefaultsAndTheRestLoads()
    {
        Directory.CreateDirectory(dir);
        // FontBold=True and the font name parse. The date, size, color, position, Base64 margins
        // and line count do not parse.
        File.WriteAllText(Utils.pathSettings,
            "[Main]\nMainToolbar=yes\nLastCheckedDate=not a date\nFontBold=True\nFontSize=big\nFontColor=#GG0000\n" +
            "WindowPosition=left\nMargins=not base64\n" +
            "[Video]\nVideoNumLines=four\nVideoFormatFontName=Tahoma\n");

        // Each bad entry takes its default; the entries after it still load.
        Assert.True(Program.LoadSaveAppSettings(true));
        AppSettings r = Program.settings;
        Assert.True(r.MainToolbar);
        Assert.Equal(DateTime.MinValue, r.LastCheckedDate);
        Assert.True(r.FontBold);
        Assert.Equal(12f, r.FontSize);
        Assert.Equal(Color.Black.ToArgb(), r.FontColor.ToArgb());
        Assert.Equal(new Point(0, 0), r.WindowPosition);
        Assert.Empty(r.Margins);
        Assert.Equal(4, r.VideoNumLines);
        Assert.Equal("Tahoma", r.VideoFormatFontName);
        // The load also writes the fallback back, so the file now holds 4 for VideoNumLines
        // instead of "four".
        Assert.Equal("4", Ini("Video", "VideoNumLines"));
    }

    [Fact]
    public void LastCheckedDate_SavedInOneCultureLoadsInAnother()
    {
        Program.LoadSaveAppSettings(true);
        Program.settings.LastCheckedDate = new DateTime(2023, 12, 31, 18, 30, 0);
        // Saved with the thread culture set to de-DE and loaded under en-US. The same date and
        // time must come back, so the stored form cannot depend on the current culture.
        SetCulture("de-DE");
        Program.LoadSaveAppSettings(false);

        SetCulture("en-US");
        Program.settings = new AppSettings();
        Program.LoadSaveAppSettings(true);
        Assert.Equal(new DateTime(2023, 12, 31, 18, 30, 0), Program.settings.LastCheckedDate);
    }

    [Fact]
    public void FormatProfil_RoundTripsThroughSettingsXml_AcrossCultures()
    {
        FormatProfil p = Profile();
        // cs-CZ uses a comma as its decimal separator. Values written under it must still read
        // back under en-US, 1.5 and 20 included.
        SetCulture("cs-CZ");
        string xml = Program.SerializeObject(new List<FormatProfil> { p });

        SetCulture("en-US");
        FormatProfil q = Assert.Single(Program.DeserializeXML<FormatProfil>(xml));
        Assert.Equal("Show", q.name);
        Assert.Equal(p.backgroundColor.ToArgb(), q.backgroundColor.ToArgb());
        Assert.Equal(Color.Yellow.ToArgb(), q.textColor.ToArgb());
        Assert.Equal(p.font.Name, q.font.Name);
        // Checked in points, the unit the Font constructor in Profile uses by default, so 20f must
        // come back as 20.
        Assert.Equal(20f, q.font.SizeInPoints);
        Assert.True(q.font.Bold);
        Assert.Equal(1.5f, q.linespacing);
    }
}
