/*
 * Checks the INI file handler, the code-page text writer and reader, and ParamString, which holds
 * name=value fields joined by a delimiter. INI entries are such parameter strings, with ParamId
 * naming the entry and Val holding its value, as the hand-written file shows. Each file test works
 * in a temporary directory. The error cases show that ExIgnore returns quietly where ExThrow
 * raises an Exception.
 */
using System.Text;
using ZallaFen;

namespace SDBase.Tests;

public class FilesTests
{
    [Fact]
    public void IniFile_WriteThenRead_GivesTheValuesBack()
    {
        using var dir = new TempDir();
        string path = dir.File("app.ini");
        var ini = new IniFileHandler();
        ini.Read(path, IniFileHandler.enuExHandling.ExIgnore); // new file: sets the path, empty list
        ini.SetValue("Port", 8080);
        ini.SetValue("Name", "Müller");
        // Setting values marks the handler as modified, and Write clears the flag.
        Assert.True(ini.IsModified);
        ini.Write(IniFileHandler.enuExHandling.ExThrow);
        Assert.False(ini.IsModified);

        var back = new IniFileHandler();
        back.Read(path, IniFileHandler.enuExHandling.ExThrow);
        Assert.Equal("8080", back.GetValue("PORT", null)); // names match case-insensitively, values come back as text
        Assert.Equal("Müller", back.GetValue("Name", null));
        Assert.Equal(2, back.IniItemList.Count);
    }

    [Fact]
    public void IniFile_ErrorsFollowTheHandlingMode()
    {
        using var dir = new TempDir();
        File.WriteAllText(dir.File("a.ini"), "FileType=INI| FileVersion=4.00\r\n; comment\r\n\r\nParamId=A|Val=1\r\n");
        var ini = new IniFileHandler();
        ini.Read(dir.File("a.ini"), IniFileHandler.enuExHandling.ExThrow);
        Assert.Single(ini.IniItemList); // header, comment and blank line skipped
        Assert.Equal("dflt", ini.GetValue("Missing", "dflt"));
        var ex = Assert.Throws<Exception>(() => ini.GetValue("Missing", "dflt", IniFileHandler.enuExHandling.ExThrow));
        // The outer type is plain Exception, so a caller that needs the cause must read
        // InnerException.
        Assert.IsType<ItemNotFoundException>(ex.InnerException);

        var missing = new IniFileHandler();
        Assert.Throws<Exception>(() => missing.Read(dir.File("none.ini"), IniFileHandler.enuExHandling.ExThrow));
        // With ExIgnore a missing file leaves an empty list instead of throwing.
        missing.Read(dir.File("none.ini"), IniFileHandler.enuExHandling.ExIgnore);
        Assert.Empty(missing.IniItemList);
    }

    [Fact]
    public void AnsiFile_WritesAndReadsInTheChosenCodePage()
    {
        using var dir = new TempDir();
        string path = dir.File("t.txt");
        // Codepage is set before the first write, so the text is encoded as windows-1252.
        var w = new AnsiFileHandler.Writer(path) { Codepage = AnsiFileHandler.enuCodepages.windows_1252 };
        w.WriteLine("äöü");
        w.WriteText("a" + Environment.NewLine + "b");
        w.Dispose();
        // Each umlaut takes one byte, and WriteText also ends with CR LF, so the text written
        // without a final line break still gets one.
        Assert.Equal(new byte[] { 0xE4, 0xF6, 0xFC, 13, 10, (byte)'a', 13, 10, (byte)'b', 13, 10 }, File.ReadAllBytes(path));

        var r = new AnsiFileHandler.Reader(path) { Codepage = AnsiFileHandler.enuCodepages.windows_1252 };
        Assert.Equal("äöü", r.ReadLine());
        Assert.Equal("a", r.ReadLine());
        r.Dispose();
        var all = new AnsiFileHandler.Reader(path) { Codepage = AnsiFileHandler.enuCodepages.windows_1252 };
        // ReadAllText returns the whole content with its line breaks.
        Assert.Equal("äöü\r\na\r\nb\r\n", all.ReadAllText());
        all.Dispose();
    }

    [Fact]
    public void AnsiFile_NullOnlyAtTheEndOfTheFile()
    {
        using var dir = new TempDir();
        File.WriteAllBytes(dir.File("e.txt"), new byte[0]);
        var r = new AnsiFileHandler.Reader(dir.File("e.txt"));
        // An empty file gives null from both reads, not an empty string.
        Assert.Null(r.ReadAllText());
        Assert.Null(r.ReadLine());
        r.Dispose();
        File.WriteAllText(dir.File("l.txt"), "eins\r\n\r\ndrei\r\n");
        var lines = new AnsiFileHandler.Reader(dir.File("l.txt"));
        // A blank line reads as an empty string; only the end of the file gives null.
        Assert.Equal(new[] { "eins", "", "drei", null }, new[] { lines.ReadLine(), lines.ReadLine(), lines.ReadLine(), lines.ReadLine() });
        lines.Dispose();
        // The constructor opens the file, so a missing file throws there.
        Assert.Throws<FileNotFoundException>(() => new AnsiFileHandler.Reader(dir.File("none.txt")));
    }

    [Fact]
    public void ParamString_GetsAndSetsFields()
    {
        var ps = new ParamString("ParamId=Port|Val=80");
        Assert.Equal("Port", ps.GetValue("ParamId"));
        Assert.Equal("80", ps.GetValue("Val"));
        // Setting an existing field replaces its value in place, while a new field is appended at
        // the end.
        ps.SetValue("Val", 8080);
        ps.SetValue("Host", "x");
        Assert.Equal("ParamId=Port|Val=8080|Host=x", ps.String);
        Assert.Equal(new[] { "ParamId", "Val", "Host" }, ps.Fieldnames.Cast<string>());
        // Without names, the values are joined by the delimiter, and a delimiter also follows the
        // last value.
        Assert.Equal("Port|8080|x|", ps.StringWithoutFieldNames);
    }

    [Fact]
    public void ParamString_MissingFieldsAndOtherDelimiters()
    {
        // The initializer sets ParamDelimiter after the constructor, yet the fields are still
        // split by it when they are read.
        var ps = new ParamString("a=1;b=2") { ParamDelimiter = ";" };
        Assert.Equal("2", ps.GetValue("b"));
        // The second argument is returned when the field is absent; without it, an absent field
        // gives an empty string.
        Assert.Equal("d", ps.GetValue("c", "d"));
        Assert.Equal("", new ParamString("ab=1").GetValue("b")); // only whole names match
        var empty = new ParamString("");
        empty.SetValue("x", 1);
        // On an empty string the first field is written without a leading delimiter.
        Assert.Equal("x=1", empty.String);
    }
}
