// Stand-in for Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel (the maker's framework library): a table
// layout panel whose background is drawn from a start, a stretched middle and an end image.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedTableLayoutPanel : TableLayoutPanel
	{
		public Image ImageLeftOrTop { get; set; }
		public Image ImageMiddle { get; set; }
		public Image ImageRightOrBottom { get; set; }
		public Orientation Orientation { get; set; }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			if (ImageMiddle == null)
			{
				return;
			}
			bool vertical = Orientation == Orientation.Vertical;
			Size start = ImageLeftOrTop != null ? ImageLeftOrTop.Size : Size.Empty;
			Size end = ImageRightOrBottom != null ? ImageRightOrBottom.Size : Size.Empty;
			if (vertical)
			{
				if (ImageLeftOrTop != null) e.Graphics.DrawImage(ImageLeftOrTop, 0, 0, Width, start.Height);
				e.Graphics.DrawImage(ImageMiddle, 0, start.Height, Width, Height - start.Height - end.Height);
				if (ImageRightOrBottom != null) e.Graphics.DrawImage(ImageRightOrBottom, 0, Height - end.Height, Width, end.Height);
			}
			else
			{
				if (ImageLeftOrTop != null) e.Graphics.DrawImage(ImageLeftOrTop, 0, 0, start.Width, Height);
				e.Graphics.DrawImage(ImageMiddle, start.Width, 0, Width - start.Width - end.Width, Height);
				if (ImageRightOrBottom != null) e.Graphics.DrawImage(ImageRightOrBottom, Width - end.Width, 0, end.Width, Height);
			}
		}
	}
}
