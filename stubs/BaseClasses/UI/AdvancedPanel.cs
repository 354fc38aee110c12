// Stand-in for Obvoto.BaseClasses.UI.AdvancedPanel (the maker's framework library).
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedPanel : Panel
	{
	}
}
