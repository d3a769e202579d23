/*
 * Loads a translation table from a "<language>.lng" file in a language directory and answers
 * string lookups against it. SetLanguage reads the file through IniFileHandler, and only when the
 * file yields at least one item does FillLanguageDict copy those items into a dictionary. Every
 * GetLanguageString overload ends in one of two resolvers. When no dictionary is loaded, each
 * resolver first retries SetLanguage with the current language, so a handler built with only a
 * directory loads on its first lookup. If loading still fails, the caller's default is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static ZallaFen.DataHandlerBase;
using System.Reflection;
using System.IO;


namespace ZallaFen
{
    public class LanguageHandler
    {
        /// <summary>
        /// The language used by the parameterless constructor and by the retry in the resolvers.
        /// </summary>
        private string _language = "en";
        private IniFileHandler? languageFileHandler;

        /// <summary>
        /// Null means nothing is loaded. SetLanguage clears it before each attempt, so a failed
        /// load leaves IsLoaded false.
        /// </summary>
        private Dictionary<string, string>? _currentlanguageDict;

        private string _languageFilePath = "";
        private string _languageDirPath = "";

        /// <summary>
        /// Loads nothing here; the first lookup tries "en".
        /// </summary>
        public LanguageHandler(string languageDirPath)
        {
            _languageDirPath = languageDirPath;
        }
        public LanguageHandler(string languageDirPath, string language)
        {
            _languageDirPath = languageDirPath;
            SetLanguage(language);
        }
        public LanguageHandler()
        {
            // Uses a "Languages" folder beside the executing assembly, then loads "en" through the
            // setter.
            _languageDirPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Languages");
            Language = _language;
        }
        public string Language
        {
            get { return _language; }
            set
            {
                // SetLanguage stores the name itself whenever the name and directory are
                // non-empty, so after a failed load Language still reports the requested name.
                if (SetLanguage(value))
                {
                    _language = value;
                }
            }
        }
        public string LanguageFilePath
        {
            get { return _languageFilePath; }
        }
        public string LanguageDirPath
        {
            get { return _languageDirPath; }
        }
        public Dictionary<string, string> CurrentLanguageDict
        {
            // Returns null while nothing is loaded, despite the non-nullable type.
            get { return _currentlanguageDict!; }
        }
        public List<string> AvailableLanguages
        {
            get
            {
                List<string> retList = new List<string>();
                if (!string.IsNullOrEmpty(_languageDirPath))
                {
                    // Rescans the directory on every read, and GetFiles throws if the directory
                    // does not exist; "de.lng" yields "de".
                    string[] files = System.IO.Directory.GetFiles(_languageDirPath, "*.lng");
                    foreach (string? item in files)
                    {
                        var filenameWoext = System.IO.Path.GetFileNameWithoutExtension(item);
                        retList.Add(filenameWoext);
                    }
                }
                return retList;
            }
        }

        public bool IsLanguageAvailable(string language)
        {
            return AvailableLanguages.Contains(language);
        }
        public bool IsLoaded
        {
            get { return (_currentlanguageDict != null); }
        }
        public bool SetLanguage(string language)
        {
            bool ret = false;

            if (!string.IsNullOrEmpty(language) && !string.IsNullOrEmpty(_languageDirPath))
            {
                _currentlanguageDict = null;
                _language = language;
                // e.g. "de" gives "<dir>/de.lng".
                _languageFilePath = Path.Combine(_languageDirPath, _language + ".lng");
                if (File.Exists(_languageFilePath))
                {
                    languageFileHandler = new IniFileHandler();
                    languageFileHandler.Read(_languageFilePath, IniFileHandler.enuExHandling.ExIgnore);
                    // A file that yields no items counts as a failed load.
                    if (languageFileHandler.IniItemList.Count > 0)
                    {
                        FillLanguageDict();
                        ret = true;
                    }
                    else ret = false;
                }
                else ret = false;
            }
            else ret = false;
            return ret;
        }
        private void FillLanguageDict()
        {
            _currentlanguageDict = new Dictionary<string, string>();

            IEnumerable<IniFileHandler.IniItem> items = languageFileHandler!.IniItemList.Cast<IniFileHandler.IniItem>();
            foreach (var item in items)
            {
                // A repeated field name keeps its last value.
                _currentlanguageDict[item.Fieldname] = CString(item.Value);
            }
        }
        public string GetLanguageString(string formName, string controlName, bool returnKeyIfNotFound = false)
        {
            string ret = "";
            // For example, "Main" and "btnOk" give "Main_btnOk" as the fallback.
            if (returnKeyIfNotFound) ret = formName + "_" + controlName;
            return GetLanguageString(formName, controlName, ret);
        }
        public string GetLanguageString(string formName, string controlName, string defaultValue)
        {
            string ret = defaultValue;
            string foundvalue = "";
            if (_currentlanguageDict == null)
            {
                SetLanguage(_language);
            }
            if (_currentlanguageDict == null) return ret;
            // With an empty form name, only the lookup by control name below runs.
            if (!string.IsNullOrEmpty(formName))
            {
                string key = formName;
                if (!string.IsNullOrEmpty(controlName))
                {
                    key = key + "_" + controlName;
                }
                if (_currentlanguageDict!.ContainsKey(key))
                {
                    foundvalue = _currentlanguageDict[key];
                    // An empty stored value counts as not found, so the lookup falls through to
                    // the control name and then to the default.
                    if (!string.IsNullOrEmpty(foundvalue)) ret = foundvalue;
                }
            }
            // if foundvalue was not filled before, try to handle & find default value: ControlName only
            if (string.IsNullOrEmpty(foundvalue))
            {
                // A null controlName makes ContainsKey throw ArgumentNullException.
                if (_currentlanguageDict!.ContainsKey(controlName))
                {
                    foundvalue = _currentlanguageDict[controlName];
                    if (!string.IsNullOrEmpty(foundvalue)) ret = foundvalue;
                }
            }


            return ret;
        }
        public string GetLanguageString(string key, bool returnKeyIfNotFound = false)
        {
            string ret = "";
            if (returnKeyIfNotFound) ret = key;
            return GetLanguageString(key, ret);
        }
        public string GetLanguageString(string key)
        {
            // This binds to the (string, bool) overload, so a missing key gives "".
            return GetLanguageString(key, false);
        }
        public string GetLanguageString(string key, string defaultValue)
        {
            string ret = defaultValue;
            if (_currentlanguageDict == null)
            {
                SetLanguage(_language);
            }
            if(_currentlanguageDict!=null)
                if (_currentlanguageDict.ContainsKey(key)) ret = _currentlanguageDict[key];
            return ret;
        }

    }
}
