// Stand-in for Obvoto.BaseClasses.Localization.LocalizationManager (the maker's framework library):
// keeps the registered language tables and the current language.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Obvoto.BaseClasses.Localization
{
	public class LocalizationManager
	{
		internal readonly Dictionary<string, Func<string, string>> Languages = new Dictionary<string, Func<string, string>>();
		internal string Language;
		public bool IsRightToLeftText { get; internal set; }

		public LocalizationManager(bool rightToLeft)
		{
			IsRightToLeftText = rightToLeft;
		}

		/// <summary>
		/// The registered language of the user's UI culture, else English.
		/// </summary>
		internal string DetectLanguage()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;
			foreach (string code in new string[] { culture.Name.ToLower(), culture.TwoLetterISOLanguageName })
			{
				foreach (string name in Languages.Keys)
				{
					if (Loc.CodeOf(name) == code)
					{
						return name;
					}
				}
			}
			return "English";
		}
	}
}
