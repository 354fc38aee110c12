// Stand-in for Obvoto.BaseClasses.Localization.Loc (the maker's framework library, not served):
// the registered language tables and the key lookup, falling back to English and then to the key.
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.Localization
{
	public static class Loc
	{
		private static LocalizationManager manager = new LocalizationManager(false);

		public static void SetManager(LocalizationManager localizationManager)
		{
			manager = localizationManager;
		}

		public static void AddLanguage(string language, IDictionary<string, string> translations)
		{
			manager.Languages.Add(new KeyValuePair<string, IDictionary<string, string>>(language, translations));
		}

		public static string GetString(string key)
		{
			return key == null ? null : (manager.Lookup(key) ?? key);
		}

		public static string GetLanguage()
		{
			return manager.Language;
		}

		public static string GetLanguageCode()
		{
			foreach (CultureInfo c in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
				if (c.EnglishName == manager.Language)
					return c.TwoLetterISOLanguageName;
			return "en";
		}

		public static bool IsRightToLeftText
		{
			get { return manager.IsRightToLeftText; }
		}

		/// <summary>
		/// Gives every control whose name is a key of the tables that key's text.
		/// </summary>
		public static void LocalizeControls(Control control)
		{
			string text = control.Name == null ? null : manager.Lookup(control.Name);
			if (text != null)
				control.Text = text;
			foreach (Control child in control.Controls)
				LocalizeControls(child);
		}
	}
}
