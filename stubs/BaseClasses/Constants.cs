// Stand-in for Obvoto.BaseClasses.Constants (the maker's framework library, not served): the names
// of the remote configuration's sections.
namespace Obvoto.BaseClasses
{
	public static class Constants
	{
		public static class VarName
		{
			public const string ThirdPartySoftware = "ThirdPartySoftware";
		}
	}
}
