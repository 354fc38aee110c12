// Stand-in for Obvoto.BaseClasses.Localization.LocalizationLanguageInfo (the maker's framework
// library, not served): the languages a table is registered under.
namespace Obvoto.BaseClasses.Localization
{
	public class LocalizationLanguageInfo
	{
		public static readonly LocalizationLanguageInfo AR = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_ARABIC);
		public static readonly LocalizationLanguageInfo CHS = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_CHINESE_SIMPLIFIED);
		public static readonly LocalizationLanguageInfo CHT = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_CHINESE_TRADITIONAL);
		public static readonly LocalizationLanguageInfo DA = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_DANISH);
		public static readonly LocalizationLanguageInfo NL = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_DUTCH);
		public static readonly LocalizationLanguageInfo EN = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_ENGLISH);
		public static readonly LocalizationLanguageInfo FR = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_FRENCH);
		public static readonly LocalizationLanguageInfo DE = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_GERMAN);
		public static readonly LocalizationLanguageInfo IT = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_ITALIAN);
		public static readonly LocalizationLanguageInfo JA = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_JAPANESE);
		public static readonly LocalizationLanguageInfo PTPT = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_PORTUGUESE);
		public static readonly LocalizationLanguageInfo PTBR = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_PORTUGUESE_BRAZIL);
		public static readonly LocalizationLanguageInfo RU = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_RUSSIAN);
		public static readonly LocalizationLanguageInfo ESES = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_SPANISH);
		public static readonly LocalizationLanguageInfo SV = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_SWEDISH);

		public LocalizationLanguageInfo(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
