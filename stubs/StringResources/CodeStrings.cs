// Another form of the obfuscator's hidden strings (CodeStrings._name, not in the repo and not
// decoded): each field holds a placeholder built from its name, never the original text.

internal static class CodeStrings
{
    internal static readonly string _clippingactions_split = "#_clippingactions_split";
    internal static readonly string _clippingactions_delete = "#_clippingactions_delete";
    internal static readonly string _clippingactions_resize = "#_clippingactions_resize";
    internal static readonly string _clippingactions_move = "#_clippingactions_move";
    internal static readonly string _clippingactions_reset = "#_clippingactions_reset";
    internal static readonly string _skin_fontname = "#_skin_fontname";
    internal static readonly string _librarystrings_library_file = "#_librarystrings_library_file";
}
