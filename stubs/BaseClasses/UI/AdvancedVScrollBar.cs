// Stand-in for Obvoto.BaseClasses.UI.AdvancedVScrollBar (the maker's framework library, not served):
// a vertical scroll bar.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedVScrollBar : VScrollBar
	{
	}
}
