// Stand-in for Obvoto.BaseClasses.UI.AdvancedPanel (maker's framework library, not served): a
// double-buffered panel.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
    public class AdvancedPanel : Panel
    {
        public AdvancedPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }
}
