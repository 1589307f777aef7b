using System.Windows.Forms;
using BelraFen;
using Xunit;

[Collection("ProgramSettings")]
public class DialogTests
{
    [Fact]
    public void VideoSettings_StartsFromTheSettings_OKReturnsTheNewValues()
    {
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
}
