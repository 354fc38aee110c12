// Stand-in for Obvoto.BaseClasses.UI.AdvancedTrackBar (the maker's framework library, not served):
// the framework's skinned slider; a plain WinForms track bar does its work.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTrackBar : TrackBar
	{
		// The dialogs' designers give it a transparent background, which a plain track bar refuses.
		public AdvancedTrackBar()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
	}
}
