/*
 * Checks that settings survive a save and reload, and that the first load writes the settings file
 * and fixes a trial end thirty days after today. It also checks that a licence file beside the
 * test binaries does not lift demo mode. The constructor points the per-user configuration folder
 * at a temporary folder, and Dispose restores the old variables and deletes that folder, so every
 * test instance works with its own settings file.
 */
using System.IO;
using SDTranslation;
using Syncfusion.Windows.Forms;

namespace RaltaVik.Tests
{
    /// <summary>
    /// Settings file, trial end and licence refusal. The application-data folder is redirected to
    /// a temporary folder (APPDATA on Windows, XDG_CONFIG_HOME under Mono).
    /// </summary>
    public class AppSettingsTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives each test its own folder; the old values are read before
        /// the constructor overwrites them so Dispose can restore them, null included.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "RaltaVikSettings_" + Guid.NewGuid().ToString("N"));
        private readonly string? _appData = Environment.GetEnvironmentVariable("APPDATA");
        private readonly string? _xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public AppSettingsTests()
        {
            Environment.SetEnvironmentVariable("APPDATA", _dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("APPDATA", _appData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _xdg);
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        [Fact]
        public void Save_then_Load_brings_back_theme_language_port_and_path()
        {
            var settings = AppSettings.Load();
            settings.VisualTheme = VisualTheme.Office2016Black;
            settings.Language = Languages.GetLanguageName(Languages.SupportedLanguages.German);
            settings.Port = 4711;
            settings.ServerPath = "http://server.local";
            AppSettings.Save(settings);

            // FilePath must lie under the redirected folder, which shows the save did not touch
            // the real user profile.
            Assert.StartsWith(_dir, AppSettings.FilePath);
            var loaded = AppSettings.Load();
            Assert.Equal(VisualTheme.Office2016Black, loaded.VisualTheme);
            Assert.Equal("de", loaded.Culture.TwoLetterISOLanguageName);
            Assert.Equal(4711, loaded.Port);
            Assert.Equal("http://server.local", loaded.ServerPath);
            // The test never sets the trial end, so it has to come back exactly as the first Load
            // fixed it.
            Assert.Equal(settings.DemoValidUntil, loaded.DemoValidUntil);
        }

        [Fact]
        public void First_Load_fixes_the_trial_end_and_later_loads_keep_it()
        {
            var first = AppSettings.Load();

            Assert.True(File.Exists(AppSettings.FilePath));
            Assert.Equal(DateTime.Today.AddDays(30), first.DemoValidUntil);
            // A second Load reads the stored file, so it must return the same trial end instead of
            // fixing a new one.
            Assert.Equal(first.DemoValidUntil, AppSettings.Load().DemoValidUntil);
        }

        [Fact]
        public void Any_licence_file_leaves_the_program_in_demo_mode()
        {
            string licence = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System.liz");
            File.WriteAllText(licence, "Customer=ACME\nKey=0123456789");
            try
            {
                var settings = new AppSettings();
                settings.CheckLicense();
                // Even after CheckLicense and an explicit switch to false, the test expects demo
                // mode and the DEMO customer name to remain.
                settings.IsDemoVersion = false;

                Assert.True(settings.IsDemoVersion);
                Assert.Equal("DEMO", settings.CustomerName);
            }
            finally
            {
                File.Delete(licence);
            }
        }
    }
}
