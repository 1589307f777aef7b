/*
 * Runs the online editing client against the local caption server: it logs in, joins a room
 * channel, sends text changes and reads the server's text back through OnlineStandIn.Text.
 * Connected is the shared setup. It gives the client a current document, hooks the TextFromServer
 * handler before login so an offer made during Connect reaches it, and asserts that login and
 * connect both succeed.
 */
using System;
using System.Threading.Tasks;
using BelraFen;
using StandInServers;
using WpfEditor;
using Xunit;

// The online client against the stand-in caption server (stubs/servers/OnlineStandIn.cs), which
// keeps its documents for the whole run: each test writes to its own room channel.
[Collection("ProgramSettings")]
public class OnlineTests
{
    public OnlineTests()
    {
        // Set for each test, because other tests in the collection replace Program.settings with
        // defaults.
        Program.settings.TelrafenOnlineServer = LocalStandIns.BaseUrl + "online/";
    }

    static async Task<TelrafenOnline> Connected(string room, string channel, string text, int id, string pin = null, EventHandler<TextFromEventArgs> offered = null)
    {
        var online = new TelrafenOnline { currentDoc = new CURRENT_DOC { text = text, id = id } };
        if (offered != null) online.TextFromServer += offered;
        Assert.Null(await online.Login("writer@example.com", "secret"));
        Room r = online.initResponse.rooms.Find(x => x._id == room);
        Assert.Null(await online.Connect(r, r.channel.Find(c => c.id == channel), pin));
        Assert.True(online.connected);
        return online;
    }

    static DocChangeInfo Insert(int version, int at, string text)
    {
        var change = new DocChangeInfo(version, "Doc");
        // end is inclusive: inserting " world" (6 characters) at 5 gives start 5 and end 10.
        change.updates.Add(new DocTextUpdate { type = "insert", start = at, end = at + text.Length - 1, text = text });
        return change;
    }

    [Fact]
    public async Task ChangesReachTheServerAndItsTextIsOfferedBackAfterDisconnect()
    {
        var online = await Connected("r1", "c1", "Hello", 1);
        Assert.Equal("Hello", OnlineStandIn.Text("r1", "c1"));

        online.textSend = Insert(2, 5, " world");
        await online.RunAsync(SRVFNC.sendText);
        Assert.Equal("Hello world", OnlineStandIn.Text("r1", "c1"));
        Assert.False(online.requestInProgress);

        bool? serverSide = null;
        online.Disconnected += (s, e) => serverSide = e.Type;
        await online.RunAsync(SRVFNC.disconnect);
        Assert.False(online.connected);
        Assert.False(serverSide);

        TextFromEventArgs offer = null;
        // A second client connecting with an empty document must be offered the server's text and
        // its last change number. That number is 2, from the insert sent above.
        await Connected("r1", "c1", "", 0, offered: (s, e) => offer = e);
        Assert.Equal("Hello world", offer.Document);
        Assert.Equal(2, offer.LastChange);
    }

    // Declined (DocumentForm.OnTextFromServer "No"): the server takes the local text. Accepted ("Yes"):
    // the server keeps its text, and the editor's load of it (the change after skipChange) is not sent.
    [Theory]
    [InlineData(false, "c2", "Mine!")]
    [InlineData(true, "c3", "Old text!")]
    public async Task AnOfferedTextIsKeptOrReplaced(bool accept, string channel, string expected)
    {
        // Leaves "Old text" with change id 3 on the channel, then disconnects so the next
        // connection is offered that text.
        await (await Connected("r1", channel, "Old text", 3)).RunAsync(SRVFNC.disconnect);

        var online = await Connected("r1", channel, "Mine", 1, offered: (s, e) =>
        {
            var o = (TelrafenOnline)s;
            if (accept) o.skipChange = 1;
            else o.resetDocOnServer = true;
            // With LastChange 3, IDShift becomes 2 in both cases.
            o.IDShift = e.LastChange - 1;
        });
        Assert.Equal(accept ? "Old text" : "Mine", OnlineStandIn.Text("r1", channel));

        if (accept)
        {
            // When the offer is accepted, the editor's load of the server text arrives as change
            // 2. skipChange 1 keeps that change from being sent, so only "!" at 8 reaches the
            // server.
            online.textSend = Insert(2, 0, "Old text");
            await online.RunAsync(SRVFNC.sendText);
        }
        online.textSend = Insert(accept ? 3 : 2, accept ? 8 : 4, "!");
        await online.RunAsync(SRVFNC.sendText);
        Assert.Equal(expected, OnlineStandIn.Text("r1", channel));
    }

    [Fact]
    public async Task RefusedLoginAndConnectGiveTheirTexts()
    {
        var online = new TelrafenOnline();
        Assert.Equal(GlobalStrings.TelrafenOnline_WrongPassword, await online.Login("writer@example.com", "wrong"));
        Assert.Null(online.initResponse);

        Assert.Null(await online.Login("writer@example.com", "secret"));
        Room room = online.initResponse.rooms.Find(x => x._id == "r2");
        // Channel 1 of room r2 is joined with the wrong PIN "0000". The call must return the
        // WrongPIN text and leave the client disconnected.
        Assert.Equal(GlobalStrings.TelrafenOnline_WrongPIN, await online.Connect(room, room.channel[1], "0000"));
        Assert.False(online.connected);
    }

    [Fact]
    public async Task TheBackChannelReportsAChannelTakenOver()
    {
        var first = await Connected("r2", "c4", "Text", 1, "1234");
        bool? serverSide = null;
        first.Disconnected += (s, e) => serverSide = e.Type;
        // Polling the back channel while this client still holds c4 keeps it connected.
        await first.RunAsync(SRVFNC.back);
        Assert.True(first.connected);

        // A second client takes c4. The next back poll must disconnect the first client, report
        // Type true for a server-side disconnect, and clear backRequestInProgress.
        await Connected("r2", "c4", "Text", 1, "1234");
        await first.RunAsync(SRVFNC.back);
        Assert.False(first.connected);
        Assert.True(serverSide);
        Assert.False(first.backRequestInProgress);
    }
}
