// Stand-in for Obvoto.BaseClasses.UI.AdvancedLabel (the maker's framework library): a label with its
// own colour while disabled.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedLabel : Label
	{
		public Color ForeColorDisabled { get; set; } = Color.DimGray;
		public TextRenderingHint TextRenderingHint { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Enabled)
			{
				base.OnPaint(e);
				return;
			}
			e.Graphics.TextRenderingHint = TextRenderingHint;
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColorDisabled, TextFormatFlags.WordBreak);
		}
	}
}
