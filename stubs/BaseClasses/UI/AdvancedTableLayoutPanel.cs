// Stand-in for Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel (the maker's framework library, not served):
// a table layout panel that paints a three-piece background image along its orientation.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedTableLayoutPanel : TableLayoutPanel
	{
		public AdvancedTableLayoutPanel()
		{
			DoubleBuffered = true;
		}

		public Image ImageLeftOrTop { get; set; }

		public Image ImageMiddle { get; set; }

		public Image ImageRightOrBottom { get; set; }

		public Orientation Orientation { get; set; } = Orientation.Horizontal;

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			ImagePainter.DrawThreePiece(e.Graphics, ClientRectangle, ImageLeftOrTop, ImageMiddle, ImageRightOrBottom, Orientation);
		}
	}
}
