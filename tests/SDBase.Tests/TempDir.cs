using ZallaFen;

// Global settings and the drop-down list are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDBase.Tests;

/// <summary>A fresh folder under the temp path, deleted on Dispose.</summary>
internal sealed class TempDir : IDisposable
{
    public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sdbase_" + Guid.NewGuid().ToString("N"));
    public TempDir() { Directory.CreateDirectory(Path); }
    public string File(string name) => System.IO.Path.Combine(Path, name);
    public void Dispose() { try { Directory.Delete(Path, true); } catch { } }

    /// <summary>Writes a language file through IniFileHandler, the way LanguageHandler reads it.</summary>
    public void WriteLanguage(string language, params (string key, string value)[] items)
    {
        var ini = new IniFileHandler();
        ini.Read(File(language + ".lng"), IniFileHandler.enuExHandling.ExIgnore);
        foreach (var (key, value) in items) ini.SetValue(key, value);
        ini.Write(IniFileHandler.enuExHandling.ExThrow);
    }
}
