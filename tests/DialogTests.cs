/*
 * Checks that two settings dialogs start from the values they are given and hand back what the
 * user typed only when OK accepts it. Each test edits controls and clicks from inside the shown
 * dialog, then reads the form's public fields after it closes.
 */
using System.Windows.Forms;
using BelraFen;
using Xunit;

[Collection("ProgramSettings")]
public class DialogTests
{
    [Fact]
    public void VideoSettings_StartsFromTheSettings_OKReturnsTheNewValues()
    {
        // numWidth must show 640 from VideoFormatWidth. After OK, the unchanged width 640 and
        // margin 8 come back beside the new height 200 and line count 5.
        Program.settings = new AppSettings { VideoFormatWidth = 640, VideoFormatHeight = 120, VideoMargin = 8, VideoNumLines = 3 };
        using (var form = new VideoSettings())
        {
            int shownWidth = 0;
            var result = LocalStandIns.ShowDialog(form, () =>
            {
                shownWidth = (int)LocalStandIns.Find<NumericUpDown>(form, "numWidth").Value;
                LocalStandIns.Find<NumericUpDown>(form, "numHeight").Value = 200;
                LocalStandIns.Find<NumericUpDown>(form, "numLines").Value = 5;
                LocalStandIns.Find<Button>(form, "btnOK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(640, shownWidth);
            Assert.Equal(new[] { 640, 200, 8, 5 }, new[] { form.videoWidth, form.videoHeight, form.videoMargin, form.videoLines });
        }
    }

    [Fact]
    public void MarginsForm_OKTakesTheBoxes_BadTextChangesNothing()
    {
        using (var form = new MarginsForm { left = 1, top = 2, right = 3, bottom = 4 })
        {
            TextBox box(string name) => LocalStandIns.Find<TextBox>(form, name);
            LocalStandIns.ShowDialog(form, () => { box("txtMarginLeft").Text = "10"; LocalStandIns.Find<Button>(form, "btnOK").PerformClick(); });
            Assert.Equal(new[] { 10, 2, 3, 4 }, new[] { form.left, form.top, form.right, form.bottom });

            // An empty top box makes OK take nothing. Left stays 10 even though its box now holds
            // a readable 20.
            LocalStandIns.ShowDialog(form, () => { box("txtMarginLeft").Text = "20"; box("txtMarginTop").Text = ""; LocalStandIns.Find<Button>(form, "btnOK").PerformClick(); });
            Assert.Equal(new[] { 10, 2, 3, 4 }, new[] { form.left, form.top, form.right, form.bottom });
        }
    }
}
