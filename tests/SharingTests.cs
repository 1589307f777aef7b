/*
 * Exercises the sharing pieces: a WebServer answering real HTTP GETs from its delegate, a
 * BonjourAnnouncer whose registration shows up in Bonjour.DNSSDService.registered, and
 * DocumentParser's log of changes. One Delegate class serves both the server and the announcer,
 * recording each requested path and the endpoint the server reports so the tests can compare them.
 * For the parser, TextInfo builds paragraph text with start offsets and Apply replays a change's
 * steps, so each check's recorded change can be verified by turning one text into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using BelraFen;
using WpfEditor;
using Xunit;

public class SharingTests
{
    class Delegate : IWebServerDelegate, IBonjourAnnouncerDelegate
    {
        public readonly List<string> paths = new List<string>();
        public IPEndPoint endpoint;

        public string webServerResponse(string inputPath)
        {
            lock (paths) paths.Add(inputPath);
            // The non-ASCII prefix makes the test's UTF-8 read match only if the body's bytes
            // decode to this exact text.
            return "čj " + inputPath;
        }

        public IPEndPoint webServerIPEndpoint(WebServer webServer, IPEndPoint webServerEndpoint)
        {
            // Returns the endpoint unchanged and keeps it, so the test can compare its port with
            // the one Start reports.
            return endpoint = webServerEndpoint;
        }

        public string bonjourServiceName(BonjourAnnouncer announcer) { return "Report"; }
        public string bonjourServiceType(BonjourAnnouncer announcer) { return "_wws._tcp"; }
        public ushort bonjourServicePort(BonjourAnnouncer announcer) { return 4321; }
    }

    [Fact]
    public void WebServer_AnswersHttpGetWithTheDelegatesTextForThePathAndQuery()
    {
        var d = new Delegate();
        var server = new WebServer { askFor = d };
        int port = 0;
        // Port 0 lets the server choose; Start writes the chosen port back through ref, and it
        // must match what the delegate was given.
        Assert.True(server.Start(ref port));
        try
        {
            Assert.NotEqual(0, port);
            Assert.Equal(port, d.endpoint.Port);
            // The query keeps its escaped space, and the delegate is expected to get the path and
            // query still percent-encoded, exactly as sent.
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/?msg=Hi%20there&author=Ann");
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                Assert.Equal("čj /?msg=Hi%20there&author=Ann", reader.ReadToEnd());
                Assert.Equal("no-cache", response.Headers["Pragma"]);
                Assert.Equal("no-cache, must-revalidate", response.Headers["Cache-Control"]);
            }
            Assert.Equal(new[] { "/?msg=Hi%20there&author=Ann" }, d.paths);
            LocalStandIns.WaitFor(() => server.NumberOfClients() == 1); // recorded just after the response is sent
        }
        finally
        {
            // Stopping in finally frees the port even when an assertion above fails.
            server.Stop();
        }
    }

    [Fact]
    public void WebServer_StartOnABusyPortReportsFalse()
    {
        // Port 0 on all addresses takes a free port that stays held until busy.Stop, so the
        // server's Start on it must return false rather than throw.
        var busy = new TcpListener(IPAddress.Any, 0);
        busy.Start();
        try
        {
            int port = ((IPEndPoint)busy.LocalEndpoint).Port;
            Assert.False(new WebServer { askFor = new Delegate() }.Start(ref port));
        }
        finally
        {
            busy.Stop();
        }
    }

    [Fact]
    public void BonjourAnnouncer_RegistersTheDelegatesNameTypeAndPortUntilStopped()
    {
        var announcer = new BonjourAnnouncer { askFor = new Delegate() };
        Assert.True(announcer.Start());
        Bonjour.DNSSDService registration;
        lock (Bonjour.DNSSDService.registered)
            registration = Bonjour.DNSSDService.registered.Single(r => r.serviceName == "Report");
        Assert.Equal("_wws._tcp", registration.regType);
        Assert.Equal(4321, registration.port);
        announcer.Stop();
        lock (Bonjour.DNSSDService.registered)
            Assert.DoesNotContain(registration, Bonjour.DNSSDService.registered);
    }

    static WpfTextInfo TextInfo(params string[] paragraphs)
    {
        var info = new WpfTextInfo { text = string.Concat(paragraphs), paragraphs = paragraphs.ToList(), parStarts = new List<int>() };
        int start = 0;
        foreach (string p in paragraphs)
        {
            // For A\n, B\n, C\n this gives text A\nB\nC\n and parStarts 0, 2, 4.
            info.parStarts.Add(start);
            start += p.Length;
        }
        return info;
    }

    /// <summary>Applies a change's steps in order, as a viewer does.</summary>
    static string Apply(string text, DocChangeInfo change)
    {
        foreach (DocTextUpdate u in change.updates)
        {
            // Ends are inclusive: a remove from 2 to 3 drops two characters, such as B\n from
            // A\nB\nC\n.
            if (u.type == "remove")
                text = text.Remove(u.start, u.end - u.start + 1);
            else if (u.type == "insert")
            {
                // An insert's end is its last character, so X\n inserted at 0 ends at 1; step
                // types other than remove and insert, such as format, leave the text alone.
                Assert.Equal(u.start + u.text.Length - 1, u.end);
                text = text.Insert(u.start, u.text);
            }
        }
        return text;
    }

    // Paragraphs carry their line break, so a paragraph's start is the sum of the lengths before it.
    [Theory]
    [InlineData("A\n|B\n|C\n", "B\n|C2\n")]          // a removal before an edited paragraph
    [InlineData("A\n|B\n|C\n|D\n", "B\n|D\n")]       // removals in two blocks
    [InlineData("A\n|B\n", "X\n|A\n|B\n|Y\n")]       // inserts in two blocks
    public void Parser_EachCheckAddsOneChangeThatTurnsTheOldTextIntoTheNew(string before, string after)
    {
        var parser = new DocumentParser();
        // The private change list is reached by reflection so version 1 can be seeded before any
        // check.
        var changes = (List<DocChangeInfo>)typeof(DocumentParser).GetField("changesNew", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(parser);
        changes.Add(new DocChangeInfo(1, "Report")); // the name entry of the first check
        WpfTextInfo old = TextInfo(before.Split('|')), now = TextInfo(after.Split('|'));

        parser.FindChangesInText(old, old.paragraphs, old.parStarts);
        parser.FindChangesInText(now, now.paragraphs, now.parStarts);

        // The seeded entry plus one change per check gives 3; the first check's change, version 2,
        // is built against empty text.
        Assert.Equal(3, parser.GetCurrentChangeID());
        bool isLast = false;
        DocChangeInfo first = parser.GetDataForTelrafenOnline(2, ref isLast), second = parser.GetDataForTelrafenOnline(3, ref isLast);
        // isLast is true once version 3, the newest, has been fetched.
        Assert.True(isLast);
        Assert.Equal(new[] { 2, 3 }, new[] { first.version, second.version });
        Assert.Equal(old.text, Apply("", first));
        Assert.Equal(now.text, Apply(old.text, second));
        // A version past the newest yields an empty JSON object.
        Assert.Equal("{}", parser.getJsonForRevNew(null, 4));
        Assert.Contains("\"version\":3", parser.getJsonForRevNew(null, 3));
    }

    [Fact]
    public void Parser_AFormatChangeWithTheSameTextIsRecordedOnce()
    {
        var parser = new DocumentParser();
        var changes = (List<DocChangeInfo>)typeof(DocumentParser).GetField("changesNew", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(parser);
        changes.Add(new DocChangeInfo(1, "Report"));
        WpfTextInfo text = TextInfo("Bold\n");
        parser.FindChangesInText(text, text.paragraphs, text.parStarts);

        text.updateFormat = true;
        text.docFormats.Add(new DocFormatInfo { start = 0, end = 4, formats = new List<string> { "bold" } });
        // Same text with only the formats flagged: the change should hold a single format step
        // over 0 to 4, and the parser clears updateFormat once it has handled it.
        parser.FindChangesInText(text, text.paragraphs, text.parStarts);

        bool isLast = false;
        DocTextUpdate update = Assert.Single(parser.GetDataForTelrafenOnline(3, ref isLast).updates);
        Assert.Equal("format", update.type);
        Assert.Equal(new[] { 0, 4 }, new[] { update.start, update.end });
        Assert.False(text.updateFormat);
    }
}
