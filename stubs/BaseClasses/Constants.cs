// Stand-in for Obvoto.BaseClasses.Constants (the maker's framework library): text constants the
// command lines are built from.
namespace Obvoto.BaseClasses
{
	public static partial class Constants
	{
		public const string vbTrue = "True";
		public const string vbSpace = " ";
	}
}
