using System.Collections.Generic;

namespace VideoCaptureFilterProperties.Localization
{
    // The repo holds no texts of these languages: their tables are empty and every key falls back to English.
    internal static class Strings_Arabic
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Chinese
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Danish
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Dutch
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_French
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_German
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Italian
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Japanese
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Portuguese_Portugal
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Portuguese_Brazil
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Russian
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Spanish
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }

    internal static class Strings_Swedish
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>();
    }
}
