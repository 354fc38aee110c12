// Stand-in for Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel (the maker's framework library).
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedFlowLayoutPanel : FlowLayoutPanel
	{
	}
}
