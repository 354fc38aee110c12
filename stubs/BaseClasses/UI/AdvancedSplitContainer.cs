// Stand-in for Obvoto.BaseClasses.UI.AdvancedSplitContainer (the maker's framework library, not
// served): a double-buffered split container.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedSplitContainer : SplitContainer
	{
		public AdvancedSplitContainer()
		{
			DoubleBuffered = true;
		}
	}
}
