// Stand-in for Obvoto.BaseClasses.PointDelegate (the maker's framework library, not served).
using System.Drawing;

namespace Obvoto.BaseClasses
{
	public delegate void PointDelegate(Point point);
}
