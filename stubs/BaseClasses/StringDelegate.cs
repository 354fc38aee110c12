// Stand-in for Obvoto.BaseClasses.StringDelegate (the maker's framework library, not served).
namespace Obvoto.BaseClasses
{
	public delegate void StringDelegate(string value);
}
