// Another name of the obfuscator's hidden string lookup (gi.csi): it answers what
// StringResources.LookupString answers, a placeholder built from the id.

internal static class gi
{
    internal static string csi(int id)
    {
        return StringResources.LookupString(id);
    }
}
