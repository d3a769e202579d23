using SDTranslation;
using SDTranslation.Strings;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Windows.Forms;
using ZallaFen.DBConnection;

namespace RaltaVik
{
    /// <summary>
    /// Settings of the builder: theme, language, server defaults and the trial end are kept in
    /// settings.json in the user's application-data folder (beside the window states); licence
    /// state, title icon and the schema of the open project live only for the session.
    /// </summary>
    public class AppSettings
    {
        #region Fields
        private static AppSettings? _current;

        /// <summary>
        /// Days of the trial, counted from the day the settings file is first created.
        /// </summary>
        private const int TrialDays = 30;

        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions
        {
            WriteIndented = true
        };
        #endregion

        #region Static
        /// <summary>
        /// The settings of this session, loaded from the settings file on first use.
        /// </summary>
        public static AppSettings Current => _current ??= Load();

        /// <summary>
        /// Full path of the settings file, e.g. %APPDATA%\DorreRel\settings.json.
        /// </summary>
        public static string FilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DorreRel", "settings.json");

        /// <summary>
        /// Reads the settings file. Without a readable file new settings are created and saved at
        /// once, which fixes the trial end.
        /// </summary>
        public static AppSettings Load()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    var settings = JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(FilePath), _jsonOptions);
                    if (settings != null) return settings;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            var created = new AppSettings { DemoValidUntil = DateTime.Today.AddDays(TrialDays) };
            Save(created);
            return created;
        }

        public static void Save(AppSettings settings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(settings, _jsonOptions));
        }

        /// <summary>
        /// Makes the culture of the given language (see Languages) the thread's culture and UI
        /// culture, so texts, dates and numbers follow it.
        /// </summary>
        public static void ApplyCulture(string language)
        {
            var culture = CultureInfo.GetCultureInfo(Languages.GetLanguageName(Languages.GetLanguageFromName(language)));
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
        #endregion

        #region Stored settings
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public VisualTheme VisualTheme { get; set; } = VisualTheme.Metro;

        /// <summary>
        /// Culture name of the language, as Languages.GetLanguageName gives it ("en-US", "de-DE").
        /// </summary>
        public string Language { get; set; } = Languages.GetLanguageName(Languages.SupportedLanguages.English);

        /// <summary>
        /// Default port of new projects.
        /// </summary>
        public int Port { get; set; } = 3001;

        /// <summary>
        /// Default server path of new projects.
        /// </summary>
        public string ServerPath { get; set; } = "http://localhost";

        /// <summary>
        /// End of the trial, set when the settings file is first created.
        /// </summary>
        public DateTime DemoValidUntil { get; set; }
        #endregion

        #region Session state
        /// <summary>
        /// Culture of Language; an unknown language gives English.
        /// </summary>
        [JsonIgnore]
        public CultureInfo Culture => CultureInfo.GetCultureInfo(Languages.GetLanguageName(Languages.GetLanguageFromName(Language)));

        [JsonIgnore]
        public Icon? TitleBarIcon { get; set; }

        /// <summary>
        /// Licensee shown in the title; "DEMO" while no licence is accepted.
        /// </summary>
        [JsonIgnore]
        public string CustomerName { get; private set; } = "DEMO";

        /// <summary>
        /// No licence is accepted (see CheckLicense), so the program stays in demo mode whatever
        /// a caller sets.
        /// </summary>
        [JsonIgnore]
        public bool IsDemoVersion { get => true; set { } }

        /// <summary>
        /// Schema reader of the open project's database, set by the project window after it has
        /// read the schema.
        /// </summary>
        [JsonIgnore]
        public SchemaAnalyzer? SchemaAnalyzer { get; set; }

        /// <summary>
        /// Tables and columns of the open project's database for the SQL editor and the parameter
        /// extraction; empty while no schema has been read.
        /// </summary>
        [JsonIgnore]
        public List<DbTable> SchemaList => SchemaAnalyzer?.SchemaList ?? new List<DbTable>();
        #endregion

        #region Methods
        /// <summary>
        /// Forgets the schema of the previous project before another one opens.
        /// </summary>
        public void ResetSchemaAnalyzer()
        {
            SchemaAnalyzer = null;
        }

        /// <summary>
        /// Checks the licence file System.liz that the settings dialog copies into the program
        /// folder. Its format and key are not part of these sources, so no file is accepted and
        /// the program stays in demo mode.
        /// </summary>
        public void CheckLicense()
        {
            CustomerName = "DEMO";
        }

        /// <summary>
        /// Shows the program's help (F1 in every window).
        /// </summary>
        public void ShowHelp()
        {
            MessageBox.Show(AppStrings.HelpText, AppStrings.Help, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
