/*
 * Checks that the registration dialog shows the stored name and refuses a key that fails
 * isLicenceValid without closing. It also checks that the stored name and key stay as they were.
 */
using System.Windows.Forms;
using BelraFen;
using Xunit;

[Collection("ProgramSettings")]
public class LicenceTests
{
    [Fact]
    public void Registration_AWrongKeyIsRefused_TheFormStaysOpenAndNothingIsSaved()
    {
        // This name and key pair must fail isLicenceValid, as the assertion below confirms.
        const string name = "Jane Doe", key = "ABCDEFGHJKLMNPQR";
        LicenceChecker.lastCheckedRegName = "Stored Name";
        LicenceChecker.lastCheckedProductKey = "STOREDKEY";
        string shownName = null, note = null;
        DialogResult afterOK = DialogResult.Abort;

        using (var form = new RegistrationForm(null))
        {
            var result = LocalStandIns.ShowDialog(form, () =>
            {
                shownName = LocalStandIns.Find<TextBox>(form, "txtName").Text;
                LocalStandIns.Find<TextBox>(form, "txtName").Text = name;
                LocalStandIns.Find<TextBox>(form, "txtKey").Text = key;
                LocalStandIns.Find<Button>(form, "btnOK").PerformClick();
                // Read right after OK: DialogResult None means the form stayed open, and lblStatus
                // must hold a note for the user. Cancel then closes the dialog.
                afterOK = form.DialogResult;
                note = LocalStandIns.Find<Label>(form, "lblStatus").Text;
                LocalStandIns.Find<Button>(form, "btnCancel").PerformClick();
            });
            Assert.Equal(DialogResult.Cancel, result);
        }

        Assert.Equal("Stored Name", shownName);
        Assert.Equal(DialogResult.None, afterOK);
        Assert.NotEmpty(note);
        Assert.False(LicenceChecker.isLicenceValid(name, key));
        Assert.Equal("Stored Name", LicenceChecker.lastCheckedRegName);
        Assert.Equal("STOREDKEY", LicenceChecker.lastCheckedProductKey);
    }
}
