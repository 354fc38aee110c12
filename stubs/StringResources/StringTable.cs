// Another name of the obfuscator's hidden string table (used by 001's settings defaults): it points
// at the one lookup, StringResources.LookupString, which gives a placeholder built from the id.

internal static class StringTable
{
    internal static string Get(int id)
    {
        return StringResources.LookupString(id);
    }
}
