using System.Collections.Generic;
using GlobalSettings;

namespace ZallaFen
{
    /// <summary>
    /// Process-wide settings store. Only the Instance getter is locked; the properties and the
    /// styles dictionary have no locking of their own.
    /// </summary>
    public class GlobalSettingsAdv
    {
        // Singleton instance
        private static GlobalSettingsAdv? _instance;
        private static readonly object _lock = new object();

        // Backing fields
        private int _WinFormsAutoScalingMode;
        /// <summary>
        /// This default is used until a caller sets another name.
        /// </summary>
        private string _WinFormsDefaultFontName = "Segoe UI";
        private float _WinFormsDefaultFontSize = 11;
        private LanguageHandler _LanguageHandler;
        private Dictionary<string, PoisonStyleAbstract> _stylesByProcess;

        // Private constructor to prevent instantiation from outside
        private GlobalSettingsAdv()
        {
            _stylesByProcess = new Dictionary<string, PoisonStyleAbstract>();
        }

        // Singleton instance property
        public static GlobalSettingsAdv Instance
        {
            get
            {
                // Double-checked creation: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each creating one.
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new GlobalSettingsAdv();
                        }
                    }
                }
                return _instance;
            }
        }

        // Public properties with explicit backing fields
        public string WinFormsDefaultFontName
        {
            get => _WinFormsDefaultFontName;
            set => _WinFormsDefaultFontName = value;
        }

        public float WinFormsDefaultFontSize
        {
            get => _WinFormsDefaultFontSize;
            set => _WinFormsDefaultFontSize = value;
        }

        public int WinFormsAutoScalingMode
        {
            get => _WinFormsAutoScalingMode;
            set => _WinFormsAutoScalingMode = value;
        }

        /// <summary>
        /// Unless set before, the first read creates the default handler ("Languages" folder beside
        /// the library, language "en").
        /// </summary>
        public LanguageHandler LanguageHandler
        {
            get => _LanguageHandler ??= new LanguageHandler();
            set => _LanguageHandler = value;
        }

        // Styles keyed by process
        public Dictionary<string, PoisonStyleAbstract> PoisonStyles
        {
            // The setter swaps the whole dictionary; setting null makes AddPoisonStyle and
            // RemovePoisonStyle throw.
            get => _stylesByProcess;
            set => _stylesByProcess = value;
        }

        // Method to add a style based on a process
        public void AddPoisonStyle(string processName, PoisonStyleAbstract style)
        {
            // A repeated process name overwrites the earlier style instead of throwing, so the
            // last call wins. A null key throws.
            if (!_stylesByProcess.ContainsKey(processName))
            {
                _stylesByProcess.Add(processName, style);
            }
            else
            {
                _stylesByProcess[processName] = style; // Update the style for the process
            }
        }

        // Method to remove a style based on a process
        public void RemovePoisonStyle(string process)
        {
            // Removing a name that is not present does nothing.
            if (_stylesByProcess.ContainsKey(process))
            {
                _stylesByProcess.Remove(process);
            }
        }
    }
}
