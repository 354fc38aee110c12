// Stand-in for Obvoto.BaseClasses.SystemDesc_GraphicsCard (the maker's framework library): one graphics adapter.
namespace Obvoto.BaseClasses
{
	public class SystemDesc_GraphicsCard
	{
		public string GraphicsName = "";
		public string GraphicsMemory = "";
	}
}
