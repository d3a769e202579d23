/*
 * Checks numbered messages, exception formatting, the error log and the protocol writer. Message
 * texts come from the LanguageHandler held by the process-wide GlobalSettingsAdv instance, so the
 * first test installs a handler over a temporary language file and restores the old one in
 * finally. In these texts $1 and $2 take the call's parameters and *** becomes a line break; a
 * message without an entry gets the fallback text. The log and protocol tests write their files in
 * a temporary directory.
 */
using ZallaFen;
using M = ZallaFen.ExHandler.enuMsgNoPs;

namespace SDBase.Tests;

public class ErrorsTests
{
    [Fact]
    public void NumberedMessagesComeFromTheLanguageFile()
    {
        var before = GlobalSettingsAdv.Instance.LanguageHandler;
        using var dir = new TempDir();
        dir.WriteLanguage("en", ("Message_E009", "Bad $1 in $2***Retry"), ("Message_Q100", "Delete $1?"));
        try
        {
            GlobalSettingsAdv.Instance.LanguageHandler = new LanguageHandler(dir.Path, "en");
            var exh = new ExHandler("T");
            // Trace: $1 takes A7, $2 takes B and *** becomes a newline, giving "Bad A7 in B", then
            // "Retry" on the next line.
            Assert.Equal("Bad A7 in B\nRetry", exh.ExMessagePs(M.ErrInvalidValue, "A7", "B"));
            // A non-string parameter is inserted as text, so 5 fills $1.
            Assert.Equal("Delete 5?", exh.ExMessagePs(M.QstDeleteRecord, 5, ""));
            // InfoSuccess has no entry in this file, so the fallback text is returned.
            Assert.Equal("No error description available !", exh.ExMessagePs(M.InfoSuccess, "", ""));
            var ex = Assert.Throws<Exception>(() => exh.ThrowException(M.ErrInvalidValue, "x"));
            // ThrowException builds the same text, and the missing second parameter leaves $2
            // empty.
            Assert.Equal("Bad x in \nRetry", ex.Message);
        }
        finally { GlobalSettingsAdv.Instance.LanguageHandler = before; }
    }

    [Fact]
    public void WithoutLanguageFileTheFallbackTextIsUsed()
    {
        // The default handler looks for Languages/en.lng beside the library; there is none here.
        Assert.Equal("No error description available !", new ExHandler().ExMessagePs(M.ErrRequired, "", ""));
    }

    [Fact]
    public void ExceptionsAreFormattedThrownOrDropped()
    {
        var inner = new InvalidOperationException("inner");
        Exception thrown;
        try { throw new Exception("outer", inner); } catch (Exception e) { thrown = e; }
        // With false, only the outer message and a line break are returned; the inner exception is
        // left out.
        Assert.Equal("outer" + Environment.NewLine, ExHandlerFunctions.ExMessage(thrown, false));
        // FullLevel adds the exception type and the base exception under German labels.
        string full = ExHandlerFunctions.ExMessage(thrown, ExHandler.enuMessageLevel.FullLevel);
        Assert.Contains("Typ: Exception", full);
        Assert.Contains("Basisausnahme: inner", full);

        var exh = new ExHandler();
        // ExThrow raises a new Exception carrying the formatted text, while ExIgnore returns
        // without throwing, for an exception and for plain text alike.
        Assert.Equal("outer" + Environment.NewLine, Assert.Throws<Exception>(() => exh.HandleException(thrown, ExHandler.enuExHandling.ExThrow)).Message);
        exh.HandleException(thrown, ExHandler.enuExHandling.ExIgnore);
        exh.HandleException("msg", ExHandler.enuExHandling.ExIgnore);
        Assert.Equal("msg", Assert.Throws<Exception>(() => exh.HandleException("msg", ExHandler.enuExHandling.ExThrow)).Message);
        // A null exception does not throw, even with ExThrow.
        ExHandlerFunctions.HandleException(null, "t", ExHandler.enuExHandling.ExThrow);
        Assert.Equal("Own 1", exh.ExMessagePs((M)888, "Own $2", 1)); // 888: parameter 1 is the text
    }

    [Fact]
    public void WriteExceptionAppendsToTheLogFile()
    {
        using var dir = new TempDir();
        // FileName sets the log path used by the instance's WriteException.
        var exh = new ExHandler { FileName = dir.File("err.log") };
        exh.WriteException(new Exception("first"));
        // The static overload writes to the given file and returns that path.
        Assert.Equal(dir.File("err.log"), ExHandlerFunctions.WriteException(new Exception("second"), exh.FileName));
        string log = File.ReadAllText(dir.File("err.log"));
        Assert.StartsWith("first", log);
        Assert.Contains("second", log);
        // Splitting on the dashed separator gives one piece more than there are separators, so two
        // writes must leave exactly two.
        Assert.Equal(2, log.Split(new[] { "-------------------------------------" }, StringSplitOptions.None).Length - 1);
        Assert.Equal("", ExHandlerFunctions.WriteException(new Exception("x"))); // no name: nothing written
    }

    [Fact]
    public void ProtocolWritesHeaderAndLines()
    {
        using var dir = new TempDir();
        // With false the file is started anew, and the second handler's true appends; each handler
        // writes its title and a blank line before its own lines.
        var p = new ProtocolHandler("Run", dir.File("p.log"), false, ProtocolHandler.enuExHandling.ExThrow);
        Assert.True(p.WriteLine("one"));
        p.Dispose();
        var again = new ProtocolHandler("Run2", dir.File("p.log"), true, ProtocolHandler.enuExHandling.ExThrow);
        again.WriteLine("two");
        again.Dispose();
        var nl = Environment.NewLine;
        Assert.Equal("Run" + nl + nl + "one" + nl + "Run2" + nl + nl + "two" + nl, File.ReadAllText(dir.File("p.log")));
    }

    [Fact]
    public void ProtocolWithoutFileFailsByHandlingMode()
    {
        using var dir = new TempDir();
        // The directory does not exist, so the file cannot be opened, and with ExIgnore the
        // constructor still returns.
        var p = new ProtocolHandler("x", dir.File("no/such/dir.log"), false, ProtocolHandler.enuExHandling.ExIgnore);
        Assert.False(p.FileIsOpen);
        Assert.False(p.WriteLine("a"));
        // A mode passed to WriteLine overrides the constructor's mode for that one call.
        Assert.Throws<Exception>(() => p.WriteLine("a", ProtocolHandler.enuExHandling.ExThrow));
        Assert.Throws<Exception>(() => new ProtocolHandler("x", dir.File("no/such/dir.log"), false, ProtocolHandler.enuExHandling.ExThrow));
    }
}
