// Stand-in for Obvoto.BaseClasses.UI.IScrollPanel (maker's framework library, not served): the
// content panel a ScrollablePanel scrolls. Control is the panel as a control, or null when the
// panel places itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
    public interface IScrollPanel
    {
        event EventHandler SizeChanged;
        event EventHandler LocationChanged;

        void AddControl(Control control);
        void RemoveControl(Control control);
        void RemoveAllControls();

        bool WrapContents { get; set; }
        Point Location { get; set; }
        Size Size { get; set; }
        Control Control { get; }
    }
}
