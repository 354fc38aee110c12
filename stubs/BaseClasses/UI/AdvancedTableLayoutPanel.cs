// Stand-in for Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel (maker's framework library, not
// served): a double-buffered table layout panel.
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
    public class AdvancedTableLayoutPanel : TableLayoutPanel
    {
        public AdvancedTableLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
