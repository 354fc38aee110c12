// Stand-in for Obvoto.BaseClasses.Localization.Loc (the maker's framework library): looks texts up in
// the registered language tables, falling back to English, then to the library's own common texts,
// then to the key.
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.Localization
{
	public static class Loc
	{
		static LocalizationManager s_manager = new LocalizationManager(false);

		static readonly Dictionary<string, string> s_common = new Dictionary<string, string>()
		{
			{ "Common_OK", "OK" },
			{ "Common_Error", "Error" },
			{ "Common_MoreInfo", "More Info" },
		};

		static readonly Dictionary<string, string> s_codes = new Dictionary<string, string>()
		{
			{ "Arabic", "ar" }, { "Chinese (Simplified)", "zh-cn" }, { "Chinese (Traditional)", "zh-tw" }, { "Danish", "da" },
			{ "Dutch", "nl" }, { "English", "en" }, { "French", "fr" }, { "German", "de" }, { "Italian", "it" },
			{ "Japanese", "ja" }, { "Portuguese (Portugal)", "pt" }, { "Portuguese (Brazil)", "pt-br" }, { "Russian", "ru" },
			{ "Spanish", "es" }, { "Swedish", "sv" },
		};

		internal static string CodeOf(string language)
		{
			string code;
			return s_codes.TryGetValue(language, out code) ? code : "en";
		}

		public static void SetManager(LocalizationManager manager)
		{
			s_manager = manager;
		}

		public static void AddLanguage(string name, ResourceManager table)
		{
			s_manager.Languages[name] = table;
		}

		/// <summary>
		/// Switches to a registered language; false (and no change) for any other name.
		/// </summary>
		public static bool SetLanguage(string name)
		{
			if (name == null || !s_manager.Languages.ContainsKey(name))
			{
				return false;
			}
			s_manager.Language = name;
			return true;
		}

		public static string GetLanguage()
		{
			if (s_manager.Language == null)
			{
				s_manager.Language = s_manager.DetectLanguage();
			}
			return s_manager.Language;
		}

		public static string GetLanguageCode()
		{
			return CodeOf(GetLanguage());
		}

		static string Lookup(string language, string key)
		{
			ResourceManager table;
			if (!s_manager.Languages.TryGetValue(language, out table))
			{
				return null;
			}
			try
			{
				string text = table.GetString(key);
				return String.IsNullOrEmpty(text) ? null : text;
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}

		public static string GetString(string key)
		{
			string text = Lookup(GetLanguage(), key) ?? Lookup("English", key);
			if (text == null && !s_common.TryGetValue(key, out text))
			{
				text = key;
			}
			return text;
		}

		/// <summary>
		/// Gives every control whose text is a "_..." placeholder the text of the key
		/// "[top control's name]_[control's name]", where the tables hold one.
		/// </summary>
		public static void LocalizeControls(Control control)
		{
			LocalizeControls(control.Name, control);
		}

		static void LocalizeControls(string prefix, Control control)
		{
			foreach (Control child in control.Controls)
			{
				if (child.Text != null && child.Text.StartsWith("_"))
				{
					string key = prefix + "_" + child.Name;
					string text = GetString(key);
					if (text != key)
					{
						child.Text = text;
					}
				}
				LocalizeControls(prefix, child);
			}
		}
	}
}
