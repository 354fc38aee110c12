// Stand-in for Obvoto.BaseClasses.Constants (the maker's framework library, not served): the names
// of the remote-configuration sections the settings dialog reads.
namespace Obvoto.BaseClasses
{
	public static partial class Constants
	{
		public static class VarName
		{
			public const string ThirdPartySoftware = "ThirdPartySoftware";
		}
	}
}
