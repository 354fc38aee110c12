// Stand-in for Obvoto.BaseClasses.Constants (the maker's framework library, not served): text
// constants the command lines are built from, and the names of the remote-configuration sections
// the settings dialog reads.
namespace Obvoto.BaseClasses
{
	public static partial class Constants
	{
		public const string vbTrue = "True";
		public const string vbSpace = " ";

		public static class VarName
		{
			public const string ThirdPartySoftware = "ThirdPartySoftware";
		}
	}
}
