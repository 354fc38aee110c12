// Stand-in for Obvoto.BaseClasses.Localization.LocalizationLanguageInfo (the maker's framework
// library, not served): a language the localization tables are registered under.
namespace Obvoto.BaseClasses.Localization
{
    public class LocalizationLanguageInfo
    {
        public static readonly LocalizationLanguageInfo AR = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_ARABIC, "ar", true);
        public static readonly LocalizationLanguageInfo CHS = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_CHINESE_SIMPLIFIED, "zh-CN", false);
        public static readonly LocalizationLanguageInfo CHT = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_CHINESE_TRADITIONAL, "zh-TW", false);
        public static readonly LocalizationLanguageInfo DA = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_DANISH, "da", false);
        public static readonly LocalizationLanguageInfo NL = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_DUTCH, "nl", false);
        public static readonly LocalizationLanguageInfo EN = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_ENGLISH, "en", false);
        public static readonly LocalizationLanguageInfo FR = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_FRENCH, "fr", false);
        public static readonly LocalizationLanguageInfo DE = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_GERMAN, "de", false);
        public static readonly LocalizationLanguageInfo IT = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_ITALIAN, "it", false);
        public static readonly LocalizationLanguageInfo JA = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_JAPANESE, "ja", false);
        public static readonly LocalizationLanguageInfo PTPT = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_PORTUGUESE, "pt-PT", false);
        public static readonly LocalizationLanguageInfo PTBR = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_PORTUGUESE_BRAZIL, "pt-BR", false);
        public static readonly LocalizationLanguageInfo RU = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_RUSSIAN, "ru", false);
        public static readonly LocalizationLanguageInfo ESES = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_SPANISH, "es", false);
        public static readonly LocalizationLanguageInfo SV = new LocalizationLanguageInfo(Loc.LANGUAGE_STR_SWEDISH, "sv", false);

        public LocalizationLanguageInfo(string name, string code, bool rightToLeft)
        {
            Name = name;
            Code = code;
            RightToLeft = rightToLeft;
        }

        public string Name { get; private set; }
        public string Code { get; private set; }
        public bool RightToLeft { get; private set; }
    }
}
