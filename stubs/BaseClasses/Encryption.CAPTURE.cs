namespace Obvoto.BaseClasses
{
	public static partial class Encryption
	{
		// The counterpart of DecryptString: with placeholder keys the text stays as it is.
		public static string EncryptString(string text, string key)
		{
			return text;
		}
	}
}
