// Another name of the obfuscator's hidden string lookup (LocalizationInvariant.csi, used by the
// control bar): it answers what StringResources.LookupString answers, a placeholder built from the id.

internal static class LocalizationInvariant
{
    internal static string csi(int id)
    {
        return StringResources.LookupString(id);
    }
}
