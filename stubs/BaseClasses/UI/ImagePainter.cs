// Part of the stand-in for the maker's framework library Obvoto.BaseClasses.UI (not served):
// draws the three-piece (left or top, middle, right or bottom) images the image controls are made of.
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	internal static class ImagePainter
	{
		internal static void DrawThreePiece(Graphics g, Rectangle r, Image first, Image middle, Image last, Orientation orientation)
		{
			bool horizontal = orientation == Orientation.Horizontal;
			int a = first == null ? 0 : (horizontal ? first.Width : first.Height);
			int b = last == null ? 0 : (horizontal ? last.Width : last.Height);
			if (horizontal)
			{
				if (middle != null) g.DrawImage(middle, r.Left + a, r.Top, r.Width - a - b, r.Height);
				if (first != null) g.DrawImage(first, r.Left, r.Top, a, r.Height);
				if (last != null) g.DrawImage(last, r.Right - b, r.Top, b, r.Height);
			}
			else
			{
				if (middle != null) g.DrawImage(middle, r.Left, r.Top + a, r.Width, r.Height - a - b);
				if (first != null) g.DrawImage(first, r.Left, r.Top, r.Width, a);
				if (last != null) g.DrawImage(last, r.Left, r.Bottom - b, r.Width, b);
			}
		}
	}
}
