using System;

namespace SDTranslation
{
    /// <summary>
    /// The languages the program's texts exist in. The enum names are the items of the settings
    /// dialog's language list and the image names in LanguageImages; the stored language is the
    /// culture name from GetLanguageName.
    /// </summary>
    public static class Languages
    {
        public enum SupportedLanguages
        {
            English,
            German,
        }

        /// <summary>
        /// Culture name stored in the settings, e.g. "de-DE" for German.
        /// </summary>
        public static string GetLanguageName(SupportedLanguages language)
        {
            switch (language)
            {
                case SupportedLanguages.German:
                    return "de-DE";
                default:
                    return "en-US";
            }
        }

        /// <summary>
        /// Maps a stored language (culture name or two-letter code) back to the enum.
        /// Empty or unknown input gives English, so loading settings never fails on it.
        /// </summary>
        public static SupportedLanguages GetLanguageFromName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return SupportedLanguages.English;
            // "de-DE", "de-AT", "de" and so on: the language part of a culture name decides.
            foreach (SupportedLanguages item in Enum.GetValues(typeof(SupportedLanguages)))
            {
                if (string.Equals(name.Trim().Split('-')[0], GetLanguageName(item).Split('-')[0], StringComparison.OrdinalIgnoreCase))
                    return item;
            }
            return SupportedLanguages.English;
        }

        /// <summary>
        /// Parses a name shown in the language list, which is the enum name (any case). Unknown
        /// names throw ArgumentException.
        /// </summary>
        public static SupportedLanguages GetLanguageFromDisplayName(string displayName)
        {
            if (Enum.TryParse(displayName, true, out SupportedLanguages language) && Enum.IsDefined(typeof(SupportedLanguages), language))
                return language;
            throw new ArgumentException("Unsupported language: " + displayName, nameof(displayName));
        }
    }
}
