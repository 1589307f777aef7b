/*
 * Exercises the abbreviations panel and the text search helpers without modal dialogs. Category
 * builds a category from alternating abbreviation and expansion strings. Abbreviations loads
 * categories into a ShortcutsForm and shows their shortcuts, which is the state every abbreviation
 * test starts from. The search tests call FindReplaceForm's static helpers directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BelraFen;
using Shortcuts;
using Xunit;
using Shortcut = Shortcuts.Shortcut;

public class PanelsTests
{
    static ShortcutsCategory Category(string name, params string[] pairs)
    {
        var category = new ShortcutsCategory(name);
        // pairs is read two at a time, so it needs an even length; an odd last entry would make
        // pairs[i + 1] throw.
        for (int i = 0; i < pairs.Length; i += 2)
            category.shortcuts.Add(new Shortcut(pairs[i], pairs[i + 1]));
        return category;
    }

    static ShortcutsForm Abbreviations(params ShortcutsCategory[] categories)
    {
        var form = new ShortcutsForm(null);
        form.loadShortcutCategories(categories.ToList());
        form.ShowShortcuts();
        return form;
    }

    [Fact]
    public void AutocorrectDict_HoldsTheAbbreviationsOfAllCategories()
    {
        // A holds an empty abbreviation and one with an empty expansion, and both are left out. B
        // repeats brb, where A's expansion wins, and " pm " is trimmed to "pm".
        using (var form = Abbreviations(
            Category("A", "brb", "be right back", "", "no abbreviation", "x", ""),
            Category("B", "brb", "second brb", " pm ", "prime minister")))
        {
            var expected = new Dictionary<string, string> { { "brb", "be right back" }, { "pm", "prime minister" } };
            Assert.Equal(expected, form.GetAutocorrectDict());
        }
    }

    [Fact]
    public void Abbreviations_SurviveShortCutsXml()
    {
        List<ShortcutsCategory> saved;
        // After the trip through SerializeObject and DeserializeXML, A holds only brb: the entry
        // with the empty abbreviation does not come back.
        using (var form = Abbreviations(Category("A", "brb", "be right back", "", "dropped"), Category("B", "pm", "prime minister")))
            saved = form.getAllCategories();

        string xml = Program.SerializeObject(saved);
        using (var form = Abbreviations(Program.DeserializeXML<ShortcutsCategory>(xml).ToArray()))
        {
            Assert.Equal(new[] { "A", "B" }, form.shortcutCategories.Select(n => n.Text));
            Assert.Equal(new[] { "brb" }, form.shortcutCategories[0].shortcuts.Select(s => s.abbreviation));
            Assert.Equal("prime minister", form.GetAutocorrectDict()["pm"]);
        }
    }

    [Fact]
    public void AddFromRTB_AddsANewWordToTheShownCategoryAndOpensAnExistingOne()
    {
        using (var form = Abbreviations(Category("A", "brb", "be right back"), Category("B", "pm", "prime minister")))
        {
            form.Show();
            // A new word goes into the shown category, A. An abbreviation that already exists
            // elsewhere, pm in B, switches the shown list to B instead of adding a duplicate.
            form.AddFromRTB("tbd");
            Assert.Equal(new[] { "brb", "tbd" }, form.shortcuts.Select(s => s.abbreviation));

            form.AddFromRTB("pm");
            Assert.Same(form.shortcutCategories[1].shortcuts, form.shortcuts);
            Assert.Single(form.shortcuts);
        }
    }

    [Theory]
    [InlineData("cat Cat cat", "cat", 1, false, false, 4)]
    [InlineData("cat Cat cat", "cat", 1, true, false, 8)]
    [InlineData("cat Cat cat", "cat", 9, true, false, 0)]
    [InlineData("concat cat", "cat", 0, false, true, 7)]
    [InlineData("concat cats", "cat", 0, false, true, -1)]
    public void Find_MatchesFromTheSelectionAndWrapsRound(string text, string term, int from, bool matchCase, bool wholeWord, int expected)
    {
        Assert.Equal(expected, FindReplaceForm.FindInText(text, term, from, matchCase, wholeWord));
    }

    [Fact]
    public void ReplaceAll_TakesMatchesThatDoNotOverlap()
    {
        // In "aaaa aa" the matches start at 0, 2 and 5. Positions 1 and 3 are skipped because they
        // overlap the match before them.
        Assert.Equal(new[] { 0, 2, 5 }, FindReplaceForm.FindAll("aaaa aa", "aa", false, false));
    }
}
