using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BelraFen;
using JSUtilities;
using StandInServers;
using Xunit;

/// <summary>The stand-in servers on a free 127.0.0.1 port, started once for these tests.</summary>
static class LocalStandIns
{
    public static readonly string BaseUrl = "http://127.0.0.1:" + Start() + "/";

    static int Start()
    {
        int port = FreePort();
        Router.Start(port);
        return port;
    }

    /// <summary>A port nobody listens on, so requests to it get no response.</summary>
    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>
    /// Starts an async web call with no synchronization context, so its completion runs on the
    /// thread pool while the test thread waits.
    /// </summary>
    public static void Run(Action start)
    {
        var old = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(null);
        try { start(); }
        finally { SynchronizationContext.SetSynchronizationContext(old); }
    }

    public static void WaitFor(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 10000) Thread.Sleep(20);
        Assert.True(done());
    }

    /// <summary>
    /// Shows the form modally and acts on it once it is on screen, each time it is shown; what
    /// the act throws fails the test.
    /// </summary>
    public static DialogResult ShowDialog(Form form, Action act)
    {
        Exception error = null;
        EventHandler shown = null;
        shown = (s, e) =>
        {
            if (!form.Visible) return;
            form.VisibleChanged -= shown;
            form.BeginInvoke((Action)(() => { try { act(); } catch (Exception ex) { error = ex; form.Hide(); } }));
        };
        form.VisibleChanged += shown;
        DialogResult result = form.ShowDialog();
        Assert.Null(error);
        return result;
    }

    public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];
}

[Collection("ProgramSettings")]
public class UpdateTests : IDisposable
{
    readonly string appData = Utils.pathAppDataRoaming;
    readonly string dir = Path.Combine(Path.GetTempPath(), "updatetest_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

    public UpdateTests()
    {
        // The changelog and the setup go to a scratch folder, not the user's.
        Directory.CreateDirectory(dir);
        Utils.pathAppDataRoaming = dir;
        Program.settings = new AppSettings();
        Program.settings.UpdateURL = LocalStandIns.BaseUrl + "update/";
    }

    public void Dispose()
    {
        Utils.pathAppDataRoaming = appData;
        try { Directory.Delete(dir, true); } catch { }
    }

    [Theory]
    [InlineData("1.0.5", "1.0.5")]
    [InlineData("", "1.0.0.0")] // nothing checked yet: the running version is sent
    public void OlderVersion_IsOfferedWithTheChangelogInEnglishWhenNoneInTheLanguage(string lastChecked, string sent)
    {
        Program.settings.LastCheckedVersion = lastChecked;
        Program.settings.CurrentLang = "it-IT";
        var updater = new VersionUpdater();
        bool offered = false;
        updater.updateAvailableCallback += (s, e) => offered = true;

        LocalStandIns.Run(() => updater.checkForUpdates(false));

        LocalStandIns.WaitFor(() => offered);
        Assert.Equal(sent, UpdateStandIn.QueriedVersions.Last());
        Assert.True(VersionUpdater.changelogAvailable);
        using (var form = new UpdateConfirmationForm())
            Assert.Contains("Faster captions", LocalStandIns.Find<RichTextBox>(form, "rtbChangelog").Text);
    }

    [Fact]
    public void CurrentVersion_IsReportedUpToDate()
    {
        Program.settings.LastCheckedVersion = UpdateStandIn.LatestVersion;
        var updater = new VersionUpdater();
        bool offered = false, upToDate = false;
        updater.updateAvailableCallback += (s, e) => offered = true;
        updater.updateNotAvailableCallback += (s, e) => upToDate = true;

        LocalStandIns.Run(() => updater.checkForUpdates(false));

        LocalStandIns.WaitFor(() => upToDate);
        Assert.False(offered);
    }

    [Fact]
    public void DownloadForm_SavesTheSetupAndAnswersOK()
    {
        string url = Program.settings.UpdateURL + UpdateStandIn.LatestVersion + "/BelraFenSetup.exe";
        var result = DialogResult.None;
        // The download's events come on the thread pool: Mono posts WinForms' own context to the
        // first thread that showed a form, which may be another test's.
        WindowsFormsSynchronizationContext.AutoInstall = false;
        try
        {
            LocalStandIns.Run(() =>
            {
                using (var form = new DownloadForm(url, dir, "BelraFenSetup.exe"))
                    result = form.ShowDialog();
            });
        }
        finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
        Assert.Equal(DialogResult.OK, result);
        Assert.Equal(UpdateStandIn.Setup, File.ReadAllBytes(dir + "BelraFenSetup.exe"));
    }
}
