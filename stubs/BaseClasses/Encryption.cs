// Stand-in for Obvoto.BaseClasses.Encryption (the maker's framework library, not served). The keys
// the applications pass are placeholders, so there is nothing to encrypt or decrypt: the text comes
// back as it is.
namespace Obvoto.BaseClasses
{
	public static partial class Encryption
	{
		public static string DecryptString(string text, string key)
		{
			return text;
		}

		// The counterpart of DecryptString: with placeholder keys the text stays as it is.
		public static string EncryptString(string text, string key)
		{
			return text;
		}
	}
}
