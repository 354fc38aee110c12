// Stand-in for Obvoto.BaseClasses.UI.CollapsiblePanel (the maker's framework library, not served):
// a panel whose content can be folded away.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class CollapsiblePanel : Panel
	{
		public string Title { get; set; } = "";

		// Whether the content is shown.
		public bool Expanded { get; set; } = true;
	}
}
