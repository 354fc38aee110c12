// Stand-in for Obvoto.BaseClasses.UI.GradientButton (the maker's framework library, not served): a
// button drawn with a vertical gradient from its back colour to a darker shade.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class GradientButton : Button
	{
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (Width <= 0 || Height <= 0)
				return;
			using (var brush = new LinearGradientBrush(ClientRectangle, BackColor, ControlPaint.Dark(BackColor), LinearGradientMode.Vertical))
				e.Graphics.FillRectangle(brush, ClientRectangle);
		}
	}
}
