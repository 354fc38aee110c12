// Stand-in for Obvoto.BaseClasses.UI.ISelectableUserControl (maker's framework library, not
// served): an item of a ScrollablePanel.
using System.Drawing;

namespace Obvoto.BaseClasses.UI
{
    public interface ISelectableUserControl
    {
        bool Selected { get; set; }

        bool Visible { get; set; }

        Rectangle Bounds { get; set; }

        int Left { get; }
        int Top { get; }
        int Right { get; }
        int Bottom { get; }

        event ControlSelectionChanged SelectionChanged;
        event ControlClicked Clicked;
        event ControlClicked DoubleClicked;
    }
}
