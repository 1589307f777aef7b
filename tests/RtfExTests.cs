using System;
using System.IO;
using System.Linq;
using RTF;
using Xunit;

// RtfEx reading RTF files through the Itenso.Rtf stand-in (stubs/Itenso.Rtf): the type from the
// generator group, and the paragraph styles and character runs RtfStyleConv collects.
public class RtfExTests : IDisposable
{
    readonly string path = Path.GetTempFileName();

    public void Dispose() => File.Delete(path);

    RTFTYPE Load(string rtf)
    {
        File.WriteAllText(path, rtf);
        return RtfEx.LoadRtfInfo(path);
    }

    [Fact]
    public void LoadRtfInfo_FindsParagraphStylesAndRuns()
    {
        var type = Load(RtfEx.Rtf_Header
            + RtfEx.Rtf_H1 + "Title" + RtfEx.Rtf_EndPar
            + RtfEx.Rtf_Normal + @"Plain {\b bold}{\v hidden} {\i it}{\super 2}{\scaps Caps}" + RtfEx.Rtf_EndPar
            + RtfEx.Rtf_H2 + "Sub" + RtfEx.Rtf_EndPar + "}");

        Assert.Equal(RTFTYPE.belrafen, type);
        var conv = RtfEx.stylesConv;
        Assert.Equal(new[] { "1/48", "0/24", "2/40" }, conv.paragraphStyles.Select(p => p.styleNum + "/" + p.fontSize));
        // Hidden text is left out; each paragraph break counts as one character.
        Assert.Equal(new[] { "0:5", "6:6", "12:4", "16:1", "17:2", "19:1", "20:4", "25:3" },
            conv.charStyles.Select(c => c.startIndex + ":" + c.length));
        Assert.DoesNotContain("hidden", conv.fullText.ToString());
        var f = conv.charStyles.Select(c => c.format).ToArray();
        Assert.True(f[2].IsBold && f[4].IsItalic && f[5].SuperScript > 0 && f[6].IsSmallCaps);
        Assert.False(f[1].IsBold || f[1].IsItalic || f[1].SuperScript != 0 || f[1].IsSmallCaps);
        Assert.Equal(1, f[0].StyleNum);
    }
}
