// Stand-in for Obvoto.BaseClasses.SystemDesc_Experience (the maker's framework library): the Windows experience index; none here (0).
namespace Obvoto.BaseClasses
{
	public class SystemDesc_Experience
	{
		public double scoreSystem;
	}
}
