// Stand-in for Obvoto.BaseClasses.UI.ISelectableUserControl (the maker's framework library, not served):
// an item that a ScrollablePanel lists, with its selection state and click events.
using System.Drawing;

namespace Obvoto.BaseClasses.UI
{
	public interface ISelectableUserControl
	{
		event ControlSelectionChanged SelectionChanged;
		event ControlClicked Clicked;
		event ControlClicked DoubleClicked;

		int Right { get; }
		int Left { get; }
		int Top { get; }
		int Bottom { get; }
		Rectangle Bounds { get; set; }
		bool Visible { get; set; }
		bool Selected { get; set; }
	}
}
