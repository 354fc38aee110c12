/*
 * Declares one static class per language, each holding a single ResourceManager whose base name is
 * the class's full name and whose assembly is the one these classes are in. A caller picks the
 * class for a language and reads texts through its TRANSLATIONS field; the classes share no state
 * and can be used in any order. Each manager is built when its class is first touched, and no
 * resources are read until the first lookup.
 */
using System.Resources;

namespace VideoCaptureFilterProperties.Localization
{
    // The repo holds no texts of these languages: their tables have no resources, and every key falls back to English.
    internal static class Strings_Arabic
    {
        /// <summary>
        /// The base name has to match the embedded resource's manifest name exactly; the
        /// constructor does not check it, so a wrong name shows only at the first lookup, as a
        /// MissingManifestResourceException.
        /// </summary>
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Arabic", typeof(Strings_Arabic).Assembly);
    }

    internal static class Strings_Chinese
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Chinese", typeof(Strings_Chinese).Assembly);
    }

    internal static class Strings_Danish
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Danish", typeof(Strings_Danish).Assembly);
    }

    internal static class Strings_Dutch
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Dutch", typeof(Strings_Dutch).Assembly);
    }

    internal static class Strings_French
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_French", typeof(Strings_French).Assembly);
    }

    internal static class Strings_German
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_German", typeof(Strings_German).Assembly);
    }

    internal static class Strings_Italian
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Italian", typeof(Strings_Italian).Assembly);
    }

    internal static class Strings_Japanese
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Japanese", typeof(Strings_Japanese).Assembly);
    }

    /// <summary>
    /// Portugal and Brazil get separate classes and separate base names, so their texts live in two
    /// tables and a key must be added to each.
    /// </summary>
    internal static class Strings_Portuguese_Portugal
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Portuguese_Portugal", typeof(Strings_Portuguese_Portugal).Assembly);
    }

    internal static class Strings_Portuguese_Brazil
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Portuguese_Brazil", typeof(Strings_Portuguese_Brazil).Assembly);
    }

    internal static class Strings_Russian
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Russian", typeof(Strings_Russian).Assembly);
    }

    internal static class Strings_Spanish
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Spanish", typeof(Strings_Spanish).Assembly);
    }

    /// <summary>
    /// Adding a language repeats this pattern: a new class whose base name string spells out its
    /// own full name.
    /// </summary>
    internal static class Strings_Swedish
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_Swedish", typeof(Strings_Swedish).Assembly);
    }
}
