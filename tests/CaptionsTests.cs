/*
 * Drives the Zoom and YouTube caption senders and their connection dialogs against the local
 * caption server, then reads the received posts back filtered by a per-test hex id. Each Send
 * helper sets curText, starts the send through LocalStandIns.Run and waits until requestInProgress
 * clears. Calls within one test therefore finish one after another, and their posts arrive in
 * order. The constructor resets settings, and the class joins the ProgramSettings collection so no
 * other settings test runs beside it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BelraFen;
using StandInServers;
using Xunit;

[Collection("ProgramSettings")]
public class CaptionsTests
{
    /// <summary>
    /// A GUID in "N" form, 32 hex digits with no dashes. xUnit builds a new instance for each test,
    /// so the posts and stop marks this test puts in CaptionStandIn's shared lists never mix with
    /// another test's.
    /// </summary>
    readonly string id = Guid.NewGuid().ToString("N");

    public CaptionsTests()
    {
        // Each test starts from default settings, because the form tests write ZoomToken,
        // ZoomChars and similar values into the static Program.settings.
        Program.settings = new AppSettings();
    }

    static List<CaptionPost> PostsFor(string id)
    {
        // Read under a lock on the list itself. ToList runs inside the lock, so the returned copy
        // does not change when later posts arrive.
        lock (CaptionStandIn.Posts) return CaptionStandIn.Posts.Where(p => p.Id == id).ToList();
    }

    /// <summary>
    /// A new FreePort number on each read. The tests that point here expect every request to fail
    /// with no HTTP response, so e.response stays null.
    /// </summary>
    static string Closed => "http://127.0.0.1:" + LocalStandIns.FreePort() + "/zoom/closedcaption?id=x";

    static void Send(ZoomCaptions zoom, string text)
    {
        zoom.curText = text;
        LocalStandIns.Run(() => zoom.RunAsync(SRVFNC.sendText));
        // Without this wait, the next Send or the assertions could run while the request is still
        // in flight.
        LocalStandIns.WaitFor(() => !zoom.requestInProgress);
    }

    static void Send(YoutubeCaptions youtube, string text)
    {
        youtube.curText = text;
        LocalStandIns.Run(() => youtube.RunAsync(SRVFNC.sendText));
        LocalStandIns.WaitFor(() => !youtube.requestInProgress);
    }

    [Fact]
    public void Zoom_PostsEachChunkWithTheNextSeqAndTheLanguage()
    {
        var zoom = new ZoomCaptions();
        zoom.SetUrl(LocalStandIns.BaseUrl + "zoom/closedcaption?id=" + id + "&ns=meeting");

        Send(zoom, "Hello world");
        Send(zoom, " again");

        var posts = PostsFor(id);
        // Seq counts from 0 for this URL: the first chunk posts as 0 and the second as 1, and the
        // text goes out exactly as set, leading space included. lastChangeID ends one past the
        // last seq, at 2.
        Assert.Equal(new[] { "0:Hello world", "1: again" }, posts.Select(p => p.Seq + ":" + p.Text));
        Assert.All(posts, p => Assert.Equal(CultureInfo.CurrentUICulture.Name, p.Lang));
        Assert.Equal(2, zoom.lastChangeID);
    }

    [Fact]
    public void Zoom_MeetingNotStarted_ReportsBadRequestAndRewindsTheChunk()
    {
        // A post for an id listed in Stopped is expected to come back as Bad Request, the response
        // for a meeting that has not started.
        lock (CaptionStandIn.Stopped) CaptionStandIn.Stopped.Add(id);
        var zoom = new ZoomCaptions();
        zoom.SetUrl(LocalStandIns.BaseUrl + "zoom/closedcaption?id=" + id);
        var errors = new List<HttpStatusCode?>();
        zoom.ZoomError += (s, e) => errors.Add(e.response?.StatusCode);
        // After the refused post, curTextPos must fall back from 10 to backupCurTextPos 4, so the
        // same chunk is sent again. lastChangeID stays 0.
        zoom.backupCurTextPos = 4;
        zoom.curTextPos = 10;

        Send(zoom, "Hello");

        Assert.Equal(HttpStatusCode.BadRequest, Assert.Single(errors));
        Assert.Equal(4, zoom.curTextPos);
        Assert.Equal(0, zoom.lastChangeID);
        Assert.Empty(PostsFor(id));
    }

    [Fact]
    public void Zoom_NoResponse_IsRetriedFiveTimes_TheSixthReportsAnErrorWithoutResponse()
    {
        var zoom = new ZoomCaptions();
        zoom.SetUrl(Closed);
        int errors = 0;
        bool withResponse = false;
        zoom.ZoomError += (s, e) => { errors++; withResponse = e.response != null; };

        // The first five failures without a response raise no ZoomError. The sixth raises exactly
        // one, with a null response, and nothing is counted as accepted.
        for (int i = 0; i < 5; i++) Send(zoom, "Hello");
        Assert.Equal(0, errors);
        Send(zoom, "Hello");

        Assert.Equal(1, errors);
        Assert.False(withResponse);
        Assert.Equal(0, zoom.lastChangeID);
    }

    [Fact]
    public void Youtube_PostsWithSeqAndNoLanguage_NoResponseIsNeverReported()
    {
        var youtube = new YoutubeCaptions();
        int errors = 0;
        youtube.YoutubeError += (s, e) => errors++;
        youtube.SetUrl(LocalStandIns.BaseUrl + "youtube/closedcaption?cid=" + id);

        // A YouTube chunk is a timestamp line followed by the caption line, each ending in a
        // newline. It is posted whole, with seq 0 and then 1 and no language.
        Send(youtube, "2024-05-01T10:00:00.000\nHello world\n");
        Send(youtube, "2024-05-01T10:00:01.000\nagain\n");

        var posts = PostsFor(id);
        Assert.Equal(new[] { 0, 1 }, posts.Select(p => p.Seq));
        Assert.Equal("2024-05-01T10:00:01.000\nagain\n", posts[1].Text);
        Assert.All(posts, p => Assert.Null(p.Lang));

        // After two accepted posts the URL is switched to one where nothing answers. Seven failed
        // sends raise no YoutubeError, and lastChangeID stays at 2.
        youtube.SetUrl(Closed);
        for (int i = 0; i < 7; i++) Send(youtube, "2024-05-01T10:00:02.000\nlost\n");
        Assert.Equal(0, errors);
        Assert.Equal(2, youtube.lastChangeID);
    }

    [Fact]
    public void Youtube_Unauthorized_IsReportedAtOnce()
    {
        var youtube = new YoutubeCaptions();
        var errors = new List<HttpStatusCode>();
        youtube.YoutubeError += (s, e) => errors.Add(e.response.StatusCode);
        // A query with key= instead of cid= is expected to be answered 401, which YoutubeError
        // reports on the first try, unlike the unanswered requests above.
        youtube.SetUrl(LocalStandIns.BaseUrl + "youtube/closedcaption?key=" + id);

        Send(youtube, "2024-05-01T10:00:00.000\nHello\n");

        Assert.Equal(HttpStatusCode.Unauthorized, Assert.Single(errors));
        Assert.Equal(0, youtube.lastChangeID);
    }

    [Fact]
    public void ZoomForm_ConnectStoresTheSettings_CancelChangesNothing()
    {
        var zoom = new ZoomCaptions();
        string url = LocalStandIns.BaseUrl + "zoom/closedcaption?id=" + id;
        using (var form = new ZoomForm(zoom))
        {
            // The action fills the boxes and clicks Connect while the dialog is shown, and the
            // dialog is expected to close with OK.
            var result = LocalStandIns.ShowDialog(form, () =>
            {
                LocalStandIns.Find<TextBox>(form, "txtToken").Text = url;
                LocalStandIns.Find<NumericUpDown>(form, "numChars").Value = 35;
                LocalStandIns.Find<CheckBox>(form, "chkSeconds").Checked = false;
                LocalStandIns.Find<Button>(form, "btnConnect").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
        }
        // Connect stores txtToken as ZoomToken, numChars as ZoomChars and chkSeconds as
        // ZoomSendInactivity, and marks zoom as connected.
        Assert.True(zoom.connected);
        Assert.Equal(url, Program.settings.ZoomToken);
        Assert.Equal(35, Program.settings.ZoomChars);
        Assert.False(Program.settings.ZoomSendInactivity);

        // This dialog changes the token and clears chkChars, then cancels. Every setting from the
        // first dialog must remain, ZoomSendChars included.
        using (var form = new ZoomForm(zoom))
        {
            var result = LocalStandIns.ShowDialog(form, () =>
            {
                LocalStandIns.Find<TextBox>(form, "txtToken").Text = "http://other/";
                LocalStandIns.Find<CheckBox>(form, "chkChars").Checked = false;
                LocalStandIns.Find<Button>(form, "btnCancel").PerformClick();
            });
            Assert.Equal(DialogResult.Cancel, result);
        }
        Assert.True(zoom.connected);
        Assert.Equal(url, Program.settings.ZoomToken);
        Assert.True(Program.settings.ZoomSendChars);
    }

    [Fact]
    public void YoutubeForm_DisconnectClearsConnected()
    {
        // connected is set directly so Disconnect has something to clear; the dialog still closes
        // with OK.
        var youtube = new YoutubeCaptions { connected = true };
        using (var form = new YoutubeForm(youtube))
            Assert.Equal(DialogResult.OK, LocalStandIns.ShowDialog(form, () => LocalStandIns.Find<Button>(form, "btnDisconnect").PerformClick()));
        Assert.False(youtube.connected);
    }
}
