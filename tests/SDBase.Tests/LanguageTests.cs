/*
 * Checks that LanguageHandler reads <language>.lng files from a folder and looks strings up by
 * key. GetLanguageString with a form name and a control name tries form_control first, then the
 * control name alone, and finally returns the combined key when asked to, as the Main cases show.
 * With a single key it returns the given default when nothing matches.
 */
using ZallaFen;

namespace SDBase.Tests;

public class LanguageTests
{
    [Fact]
    public void LooksUpStringsFromALanguageFile()
    {
        using var dir = new TempDir();
        dir.WriteLanguage("de", ("Main_Ok", "Weiter"), ("Cancel", "Abbrechen"), ("Title", "Titel"));
        var lh = new LanguageHandler(dir.Path, "de");
        Assert.True(lh.IsLoaded);
        Assert.Equal(Path.Combine(dir.Path, "de.lng"), lh.LanguageFilePath);
        Assert.Equal(new[] { "de" }, lh.AvailableLanguages);
        Assert.Equal("Weiter", lh.GetLanguageString("Main", "Ok", false));
        Assert.Equal("Abbrechen", lh.GetLanguageString("Main", "Cancel", false)); // control name alone
        Assert.Equal("Main_Help", lh.GetLanguageString("Main", "Help", true));
        Assert.Equal("Titel", lh.GetLanguageString("Title"));
        Assert.Equal("x", lh.GetLanguageString("Nope", "x"));
    }

    [Fact]
    public void MissingOrEmptyLanguageLoadsNothing()
    {
        using var dir = new TempDir();
        dir.WriteLanguage("en", ("A", "a"));
        dir.WriteLanguage("fr");
        var lh = new LanguageHandler(dir.Path);
        Assert.False(lh.IsLoaded);
        Assert.True(lh.IsLanguageAvailable("fr"));
        Assert.False(lh.SetLanguage("fr")); // no items
        Assert.False(lh.SetLanguage("it")); // no file
        Assert.False(lh.SetLanguage(""));
        Assert.Equal("dflt", lh.GetLanguageString("A", "dflt"));
        // Setting Language loads that language's file, after which the lookup finds the entry.
        lh.Language = "en";
        Assert.Equal("en", lh.Language);
        Assert.Equal("a", lh.GetLanguageString("A"));
        Assert.Throws<DirectoryNotFoundException>(() => new LanguageHandler(dir.File("none")).AvailableLanguages);
    }
}
