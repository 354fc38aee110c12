// Stand-in for Obvoto.BaseClasses.Encryption (the maker's framework library). The keys the
// applications pass are placeholders, so there is nothing to decrypt: the text comes back as it is.
namespace Obvoto.BaseClasses
{
	public static partial class Encryption
	{
		public static string DecryptString(string text, string key)
		{
			return text;
		}
	}
}
