// Stand-in for Obvoto.BaseClasses.UI.AdvancedTreeView (the maker's framework library, not served): a
// double-buffered tree view that selects whole rows.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTreeView : TreeView
	{
		public AdvancedTreeView()
		{
			DoubleBuffered = true;
			FullRowSelect = true;
		}
	}
}
