// Stand-in for Obvoto.BaseClasses.UI.ISelectableUserControl (the maker's framework library, not served):
// an item that a ScrollablePanel lists, with its selection state and click events.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public delegate void ControlSelectionChanged(ISelectableUserControl control, bool selected);

	public delegate void ControlClicked(ISelectableUserControl control);

	public interface ISelectableUserControl
	{
		event ControlSelectionChanged SelectionChanged;
		event ControlClicked Clicked;
		event ControlClicked DoubleClicked;

		int Right { get; }
		int Left { get; }
		int Top { get; }
		int Bottom { get; }
		Rectangle Bounds { set; }
		bool Selected { get; set; }

		void ControlClicked(object sender, MouseEventArgs e);
		void ControlDoubleClicked(object sender, MouseEventArgs e);
	}
}
