// Stand-in for Obvoto.BaseClasses.Localization.LocalizationManager (the maker's framework library, not served):
// keeps the registered language tables in order and the current language.
using System.Collections.Generic;
using System.Globalization;

namespace Obvoto.BaseClasses.Localization
{
	public class LocalizationManager
	{
		internal readonly List<KeyValuePair<string, IDictionary<string, string>>> Languages = new List<KeyValuePair<string, IDictionary<string, string>>>();

		public LocalizationManager(bool rightToLeft)
		{
			IsRightToLeftText = rightToLeft;
			Language = CultureInfo.CurrentUICulture.Parent.EnglishName;
		}

		internal bool IsRightToLeftText;

		internal string Language;

		/// <summary>
		/// The current language's table, then the English one, then the first table that has the key.
		/// </summary>
		internal string Lookup(string key)
		{
			string text;
			foreach (string language in new[] { Language, "English" })
				foreach (var l in Languages)
					if (l.Key == language && l.Value.TryGetValue(key, out text))
						return text;
			foreach (var l in Languages)
				if (l.Value.TryGetValue(key, out text))
					return text;
			return null;
		}
	}
}
