// Stand-in for Obvoto.BaseClasses.UI.AdvancedHScrollBar (the maker's framework library, not served):
// a horizontal scroll bar.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedHScrollBar : HScrollBar
	{
	}
}
