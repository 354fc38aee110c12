/*
 * Holds the lookup table for English texts, read from resources embedded in this class's assembly.
 */
using System.Resources;

namespace VideoCaptureFilterProperties.Localization
{
    internal static class Strings_English
    {
        internal static readonly ResourceManager TRANSLATIONS = new ResourceManager("VideoCaptureFilterProperties.Localization.Strings_English", typeof(Strings_English).Assembly);
    }
}
