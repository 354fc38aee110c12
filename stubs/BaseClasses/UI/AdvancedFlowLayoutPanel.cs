// Stand-in for Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel (the maker's framework library, not served): a double-buffered flow layout panel.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedFlowLayoutPanel : FlowLayoutPanel
	{
		public AdvancedFlowLayoutPanel()
		{
			DoubleBuffered = true;
		}
	}
}
