// Stand-in for Obvoto.BaseClasses.UI.ISelectableUserControl (the maker's framework library): an item
// that a ScrollablePanel lists and selects.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public delegate void ControlSelectionChanged(ISelectableUserControl sender, bool selected);
	public delegate void ControlClicked(object sender, MouseEventArgs e);

	public interface ISelectableUserControl
	{
		event ControlSelectionChanged SelectionChanged;
		event ControlClicked Clicked;
		event ControlClicked DoubleClicked;

		bool Selected { get; set; }

		void ControlClicked(object sender, MouseEventArgs e);
		void ControlDoubleClicked(object sender, MouseEventArgs e);

		int Left { get; }
		int Top { get; }
		int Right { get; }
		int Bottom { get; }
		Rectangle Bounds { set; }
	}
}
