/*
 * Checks designer resources and layout. It confirms that the line-spacing list's stored items
 * equal the matching global strings. It also opens several forms and requires a title, non-empty
 * button and label texts, and no overlapping visible controls among siblings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BelraFen;
using BelraFen.Document;
using Xunit;

[Collection("ProgramSettings")]
public class ResourcesTests
{
    [Fact]
    public void FormatProfilLineSpacings_AreTheKeysOfTheLineSpacingList()
    {
        var resources = new ComponentResourceManager(typeof(FormatProfilCreateForm));
        // Designer item keys are cmbLinespacing.Items followed by an index, and the empty suffix
        // names the first item.
        var items = new[] { "", "1", "2", "3" }.Select(i => resources.GetString("cmbLinespacing.Items" + i));
        Assert.Equal(new[] { GlobalStrings.Format_LinespacingSingle, GlobalStrings.Format_Linespacing115,
            GlobalStrings.Format_Linespacing15, GlobalStrings.Format_LinespacingDouble }, items);
    }

    static IEnumerable<Control> All(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            yield return c;
            // Depth-first: each control comes before its descendants, and all of them come before
            // its next sibling.
            foreach (Control d in All(c))
                yield return d;
        }
    }

    [Fact]
    public void DesignerForms_OpenWithTheirTextsAndLayout()
    {
        Program.settings = new AppSettings();
        var forms = new Form[] { new ScriptedPlayerForm(null), new SubEdit(new BindingSource()), new MarginsForm(),
            new UnregisteredVersionForm(null), new FormatProfilesForm(null) };
        foreach (Form form in forms)
            using (form)
            {
                form.Show();
                Assert.False(string.IsNullOrEmpty(form.Text), form.Name);
                foreach (Control c in All(form).Where(c => c is ButtonBase || c is Label))
                    Assert.False(string.IsNullOrEmpty(c.Text), form.Name + "." + c.Name);
                // Each parent's visible buttons, text boxes and list boxes are compared pairwise,
                // with the form itself counted as a parent. Controls under different parents are
                // never compared.
                foreach (var siblings in All(form).Concat(new[] { form }).Select(p => p.Controls.Cast<Control>()
                    .Where(c => c.Visible && (c is ButtonBase || c is TextBoxBase || c is ListBox)).ToList()))
                    foreach (Control a in siblings)
                        Assert.DoesNotContain(siblings, b => b != a && b.Bounds.IntersectsWith(a.Bounds));
            }
    }
}
