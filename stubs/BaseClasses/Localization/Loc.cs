// Stand-in for Obvoto.BaseClasses.Localization.Loc (the maker's framework library): looks texts up in
// the registered language tables (resource tables or dictionaries), falling back to English, then to the library's own common texts,
// then to the key.
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.Localization
{
	public static partial class Loc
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
		// Unicode bidi marks: right-to-left mark, left-to-right embedding, pop directional
		// formatting, left-to-right mark.
		public const string RLM = "\u200F";
		public const string LRE = "\u202A";
		public const string PDF = "\u202C";
		public const string LRM = "\u200E";
		public const string LANGUAGE_STR_RUSSIAN = "Russian";

		static LocalizationManager s_manager = new LocalizationManager(false);

		static readonly Dictionary<string, string> s_common = new Dictionary<string, string>()
		{
			{ "Common_OK", "OK" },
			{ "Common_Cancel", "Cancel" },
			{ "Common_Yes", "Yes" },
			{ "Common_No", "No" },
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
			s_manager.Languages[name] = key => table.GetString(key);
		}

		public static void AddLanguage(string name, IDictionary<string, string> translations)
		{
			s_manager.Languages[name] = key => { string text; return translations.TryGetValue(key, out text) ? text : null; };
		}

		public static void AddLanguage(LocalizationLanguageInfo language, ResourceManager table)
		{
			AddLanguage(language.Name, table);
		}

		public static bool IsRightToLeftText
		{
			get { return s_manager.IsRightToLeftText || GetLanguage() == LANGUAGE_STR_ARABIC; }
		}

		/// <summary>
		/// Numeric ids are hidden strings: a placeholder built from the id.
		/// </summary>
		public static string GetString(int id)
		{
			return "#" + id;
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
			Func<string, string> table;
			if (!s_manager.Languages.TryGetValue(language, out table))
			{
				return null;
			}
			try
			{
				string text = table(key);
				return String.IsNullOrEmpty(text) ? null : text;
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}

		/// <summary>
		/// Where the languages are registered under hidden names, English is not found by its name: the
		/// first table that holds the key is taken.
		/// </summary>
		static string LookupAnyLanguage(string key)
		{
			if (s_manager.Languages.ContainsKey("English"))
			{
				return null;
			}
			foreach (string language in s_manager.Languages.Keys)
			{
				string text = Lookup(language, key);
				if (text != null)
				{
					return text;
				}
			}
			return null;
		}

		public static string GetString(string key)
		{
			string text = Lookup(GetLanguage(), key) ?? Lookup("English", key) ?? LookupAnyLanguage(key);
			if (text == null && !s_common.TryGetValue(key, out text))
			{
				text = key;
			}
			return text;
		}

		/// <summary>
		/// The text of the key with the arguments put into its placeholders.
		/// </summary>
		public static string GetString(string key, params object[] args)
		{
			return string.Format(GetString(key), args);
		}

		/// <summary>
		/// Unicode LEFT-TO-RIGHT OVERRIDE: text after it runs left to right in right-to-left
		/// layouts.
		/// </summary>
		public static readonly string LRO = "\u202D";

		/// <summary>
		/// Gives every control whose text is a "_..." placeholder the text of the key
		/// "[top control's name]_[control's name]", and every other control whose name is a key
		/// the text of that key, where the tables hold one.
		/// </summary>
		public static void LocalizeControls(Control control)
		{
			LocalizeControls(control.Name, control);
		}

		static void LocalizeControls(string prefix, Control control)
		{
			foreach (Control child in control.Controls)
			{
				string key = child.Text != null && child.Text.StartsWith("_") ? prefix + "_" + child.Name : child.Name;
				if (!String.IsNullOrEmpty(key))
				{
					string text = GetString(key);
					if (text != key)
					{
						child.Text = text;
					}
				}
				LocalizeControls(prefix, child);
			}
		}

		/// <summary>
		/// Waits until the language tables are loaded. They are registered before any lookup here,
		/// so there is nothing to wait for.
		/// </summary>
		public static void Wait()
		{
		}
	}
}
