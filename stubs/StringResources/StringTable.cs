// Another name of the obfuscator's hidden string lookup (StringTable.Get): it answers what
// StringResources.LookupString answers, a placeholder built from the id.

internal static class StringTable
{
    internal static string Get(int id)
    {
        return StringResources.LookupString(id);
    }
}
