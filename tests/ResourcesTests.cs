using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BelraFen;
using BelraFen.Document;
using Xunit;

[Collection("ProgramSettings")]
public class ResourcesTests
{
    static void AllPropertiesLoad(Type designer)
    {
        var props = designer.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(p => p.Name != "ResourceManager" && p.Name != "Culture").ToList();
        Assert.NotEmpty(props);
        foreach (PropertyInfo p in props)
        {
            object value = p.GetValue(null);
            Assert.True(p.PropertyType.IsInstanceOfType(value), p.Name);
        }
    }

    [Fact]
    public void PropertiesResources_GivesEveryDeclaredEntry()
    {
        AllPropertiesLoad(typeof(BelraFen.Properties.Resources));
        // the printout's page begins here; ShortcutsHelpForm closes it
        Assert.Contains("<body>", BelraFen.Properties.Resources.print);
    }

    [Fact]
    public void GlobalStrings_GivesEveryDeclaredString()
    {
        AllPropertiesLoad(typeof(GlobalStrings));
    }

    [Theory]
    [InlineData("CurrentFile_Title", "a.pol", "Unregistered")]
    [InlineData("StatusBar_ShareInfo_ON", 3)]
    [InlineData("MessageBalloon_Title", "Alice")]
    public void GlobalStrings_ShowWhatTheCallersFormatIn(string name, params object[] args)
    {
        string format = GlobalStrings.ResourceManager.GetString(name);
        string text = string.Format(format, args);
        foreach (object arg in args)
            Assert.Contains(arg.ToString(), text);
    }

    [Fact]
    public void FormatProfilLineSpacings_AreTheKeysOfTheLineSpacingList()
    {
        var resources = new ComponentResourceManager(typeof(FormatProfilCreateForm));
        var items = new[] { "", "1", "2", "3" }.Select(i => resources.GetString("cmbLinespacing.Items" + i));
        Assert.Equal(new[] { GlobalStrings.Format_LinespacingSingle, GlobalStrings.Format_Linespacing115,
            GlobalStrings.Format_Linespacing15, GlobalStrings.Format_LinespacingDouble }, items);
    }

    static IEnumerable<Control> All(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            yield return c;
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
                foreach (var siblings in All(form).Concat(new[] { form }).Select(p => p.Controls.Cast<Control>()
                    .Where(c => c.Visible && (c is ButtonBase || c is TextBoxBase || c is ListBox)).ToList()))
                    foreach (Control a in siblings)
                        Assert.DoesNotContain(siblings, b => b != a && b.Bounds.IntersectsWith(a.Bounds));
            }
    }

    [Fact]
    public void ScriptedPlayerMenu_ListsItsShortcutsUnderAHeading()
    {
        Program.settings = new AppSettings();
        using (var player = new ScriptedPlayerForm(null))
        {
            Assert.False(string.IsNullOrEmpty(player.menuStrip1.Text));
            var items = ((ToolStripMenuItem)player.menuStrip1.Items[0]).DropDownItems.Cast<ToolStripMenuItem>().ToList();
            Assert.All(items, i => Assert.False(string.IsNullOrEmpty(i.Text)));
            Assert.Contains(items, i => i.ShortcutKeys != Keys.None);
        }
    }

    // DocumentForm hosts WPF and cannot load under Mono: its resources are applied, as
    // ApplyResources does, to stand-in controls and the constructor's layout arithmetic is run on them.
    static readonly ResourceSet documentForm = new ResourceManager("BelraFen.DocumentForm", typeof(GlobalStrings).Assembly)
        .GetResourceSet(CultureInfo.InvariantCulture, true, true);

    static T Applied<T>(T target, string stem)
    {
        foreach (DictionaryEntry e in documentForm)
            if (((string)e.Key).StartsWith(stem + ".") && ((string)e.Key).LastIndexOf('.') == stem.Length)
                TypeDescriptor.GetProperties(target)[((string)e.Key).Substring(stem.Length + 1)].SetValue(target, e.Value);
        return target;
    }

    [Fact]
    public void DocumentFormResources_FitTheConstructorsLayout()
    {
        var scripted = Applied(new SplitContainer(), "scriptedPlayerSplitContainer");
        var shortcuts = Applied(new SplitContainer(), "shortcutsSplitContainer");
        var messages = Applied(new SplitContainer(), "messagesSplitContainer");

        Assert.Equal(Orientation.Horizontal, scripted.Orientation);
        shortcuts.SplitterDistance = shortcuts.Size.Width - 224;
        messages.SplitterDistance = messages.Size.Height - 160;
        scripted.SplitterDistance = scripted.Size.Height - 160;
        Assert.Equal(160 - scripted.SplitterWidth, scripted.Panel2.Height);

        Assert.All(new[] { "", "1", "2", "3" }, i => Assert.NotNull(documentForm.GetString("tscParagraphFormat.Items" + i)));
        var bold = Applied(new ToolStripMenuItem(), "mnuInlineBold");
        Assert.Equal(Keys.Control | Keys.B, bold.ShortcutKeys);
        Assert.False(string.IsNullOrEmpty(bold.Text));
    }

    [Fact]
    public void AutoTypeText_IsShippedBesideTheProgram()
    {
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "text.txt");
        Assert.NotEmpty(File.ReadAllText(path));
    }
}
