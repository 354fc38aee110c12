// Stand-in for Obvoto.BaseClasses.ControlDelegate (the maker's framework library, not served).
using System.Windows.Forms;

namespace Obvoto.BaseClasses
{
	public delegate void ControlDelegate(Control control);
}
