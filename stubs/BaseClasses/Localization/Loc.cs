// Stand-in for Obvoto.BaseClasses.Localization.Loc (the maker's framework library, not served):
// keeps the registered language tables, the current language, and looks keys up in the current
// language, then in English, then returns the key itself. Numeric ids are hidden strings: they
// give a placeholder built from the id.
using System.Linq;
using System.Resources;

namespace Obvoto.BaseClasses.Localization
{
    public static class Loc
    {
        public const string LANGUAGE_STR_ENGLISH = "English";
        public const string LANGUAGE_STR_GERMAN = "German";
        public const string LANGUAGE_STR_FRENCH = "French";
        public const string LANGUAGE_STR_CHINESE_SIMPLIFIED = "Chinese (Simplified)";
        public const string LANGUAGE_STR_CHINESE_TRADITIONAL = "Chinese (Traditional)";
        public const string LANGUAGE_STR_JAPANESE = "Japanese";
        public const string LANGUAGE_STR_SPANISH = "Spanish";
        public const string LANGUAGE_STR_TURKISH = "Turkish";
        public const string LANGUAGE_STR_KOREAN = "Korean";
        public const string LANGUAGE_STR_DANISH = "Danish";
        public const string LANGUAGE_STR_DUTCH = "Dutch";
        public const string LANGUAGE_STR_SWEDISH = "Swedish";
        public const string LANGUAGE_STR_ARABIC = "Arabic";
        public const string LANGUAGE_STR_POLISH = "Polish";
        public const string LANGUAGE_STR_PORTUGUESE = "Portuguese (Portugal)";
        public const string LANGUAGE_STR_PORTUGUESE_BRAZIL = "Portuguese (Brazil)";
        public const string LANGUAGE_STR_ITALIAN = "Italian";
        public const string LANGUAGE_STR_RUSSIAN = "Russian";

        private static LocalizationManager manager = new LocalizationManager(false);

        public static void SetManager(LocalizationManager localizationManager)
        {
            manager = localizationManager;
        }

        public static void AddLanguage(LocalizationLanguageInfo language, ResourceManager table)
        {
            manager.Add(language, table);
        }

        public static void AddLanguage(string languageName, ResourceManager table)
        {
            manager.Add(manager.Languages.FirstOrDefault(l => l.Name == languageName) ?? new LocalizationLanguageInfo(languageName, "", false), table);
        }

        /// <summary>Selects a registered language by name; false if none has that name.</summary>
        public static bool SetLanguage(string languageName)
        {
            LocalizationLanguageInfo language = manager.Languages.FirstOrDefault(l => l.Name == languageName);
            if (language == null)
                return false;
            manager.Current = language;
            return true;
        }

        public static string GetLanguage()
        {
            return manager.Current != null ? manager.Current.Name : LANGUAGE_STR_ENGLISH;
        }

        public static string GetLanguageCode()
        {
            return manager.Current != null ? manager.Current.Code : "en";
        }

        public static bool IsRightToLeftText
        {
            get { return manager.Current != null && manager.Current.RightToLeft; }
        }

        public static string GetString(string key)
        {
            return manager.Lookup(GetLanguage(), key) ?? manager.Lookup(LANGUAGE_STR_ENGLISH, key) ?? key;
        }

        public static string GetString(int id)
        {
            return "#" + id;
        }
    }
}
