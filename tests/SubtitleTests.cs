/*
 * Checks SRT handling: a saved script opened and saved again through ScriptedPlayerForm comes out
 * byte for byte the same, and SubtitleParser reads fractional times under any culture, blocks
 * without ids and RTF scripts. Each test gets its own temp folder, deleted in Dispose, and a fresh
 * Program.settings; the ProgramSettings collection keeps these tests from running in parallel with
 * other classes that set that static.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using BelraFen;
using BelraFen.SRT;
using Xunit;

[Collection("ProgramSettings")]
public class SubtitleTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "srt-" + Guid.NewGuid().ToString("N"));

    public SubtitleTests()
    {
        Directory.CreateDirectory(dir);
        Program.settings = new AppSettings();
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    string Write(string name, string content)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, content);
        return path;
    }

    [Fact]
    public void Player_OpensTheScriptItSavedAndSavesItTheSame()
    {
        // Ids from 0, CRLF lines, a two-line text and a blank line after each block: the exact
        // layout the second save must reproduce.
        string saved = "0\r\n00:00:01,500 --> 00:00:04,000\r\nHello\r\nworld\r\n\r\n" +
                       "1\r\n00:01:02,000 --> 00:01:07,250\r\nSecond\r\n\r\n";
        string first = Write("first.srt", saved);
        string second = Path.Combine(dir, "second.srt");

        using (var player = new ScriptedPlayerForm(null))
        {
            player.LoadSrt(first);
            Assert.Equal(2, player.getScriptedPlayerControl().Rows.Count);
            player.SaveSrt(second, true);
        }

        Assert.Equal(saved, File.ReadAllText(second));
    }

    [Theory]
    [InlineData("cs-CZ")]
    public void Parser_ReadsMillisecondTimesInAnyCulture(string culture)
    {
        CultureInfo old = Thread.CurrentThread.CurrentCulture;
        // Czech formatting uses a comma for decimals, so times must parse the same under it; the
        // previous culture is restored in finally so later tests are unaffected.
        Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
        try
        {
            // A short fraction counts as tenths, so 01,5 is 1500 ms, and a dot separates
            // milliseconds as well as a comma does.
            var item = new SubtitleParser().Parse(Write("ms.srt", "7\r\n00:00:01,5 --> 01:02:03.250\r\nA\r\n")).Single();

            Assert.Equal(7, item.Id);
            Assert.Equal(TimeSpan.FromMilliseconds(1500), item.StartOffset);
            Assert.Equal(new TimeSpan(0, 1, 2, 3, 250), item.EndOffset);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = old;
        }
    }

    [Fact]
    public void Parser_NumbersBlocksWithoutIdsAndKeepsBlankLinesInsideText()
    {
        var items = new SubtitleParser().Parse(Write("noid.srt",
            "00:00:01 --> 00:00:02\nA\n\nB\n\n\n00:00:03 --> 00:00:04\nC")).ToList();

        Assert.Equal(new[] { 0, 1 }, items.Select(i => i.Id));
        Assert.Equal(new[] { "A\r\n\r\nB", "C" }, items.Select(i => i.Text));
    }

    [Fact]
    public void Parser_ReadsAnRtfScriptAsItsText()
    {
        // Each \par acts as a line break, so the RTF reads like an SRT block with id 3.
        var item = new SubtitleParser().Parse(Write("script.rtf",
            @"{\rtf1\ansi 3\par 00:00:05 --> 00:00:06\par Hi there\par}")).Single();

        Assert.Equal(3, item.Id);
        Assert.Equal(TimeSpan.FromSeconds(5), item.StartOffset);
        Assert.Equal("Hi there", item.Text);
    }
}
