// Stand-in for Obvoto.BaseClasses.Localization.LocalizationManager (the maker's framework library,
// not served): keeps the registered language tables and the current language.
using System.Collections.Generic;
using System.Resources;

namespace Obvoto.BaseClasses.Localization
{
    public class LocalizationManager
    {
        internal readonly List<LocalizationLanguageInfo> Languages = new List<LocalizationLanguageInfo>();
        internal readonly Dictionary<string, ResourceManager> Tables = new Dictionary<string, ResourceManager>();
        internal LocalizationLanguageInfo Current;

        public LocalizationManager(bool rightToLeftSupport)
        {
        }

        internal void Add(LocalizationLanguageInfo language, ResourceManager table)
        {
            if (!Tables.ContainsKey(language.Name))
                Languages.Add(language);
            Tables[language.Name] = table;
            if (Current == null || (Current.Name != Loc.LANGUAGE_STR_ENGLISH && language.Name == Loc.LANGUAGE_STR_ENGLISH))
                Current = language;
        }

        internal string Lookup(string languageName, string key)
        {
            if (languageName == null || !Tables.TryGetValue(languageName, out ResourceManager table))
                return null;
            try
            {
                return table.GetString(key);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
