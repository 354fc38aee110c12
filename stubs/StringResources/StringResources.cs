// Stand-in for the obfuscator's hidden string table behind StringResources.LookupString (its data is not in the repo
// and is not decoded): every id gives a placeholder built from the id, never the original text.

internal static class StringResources
{
    internal static string LookupString(int id)
    {
        return "#" + id;
    }

    // Another name of the same lookup (used by the edit sidebar).
    internal static string Get(int id)
    {
        return LookupString(id);
    }
}
