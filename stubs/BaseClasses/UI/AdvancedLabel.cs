// Stand-in for Obvoto.BaseClasses.UI.AdvancedLabel (the maker's framework library, not served):
// a label that draws its text in ForeColorDisabled when disabled, with an optional shadow.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedLabel : Label
	{
		public int FadingSteps { get; set; }

		public int ShadowDistance { get; set; }

		public Color ForeColorDisabled { get; set; } = Color.Gray;

		public TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.SystemDefault;

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.TextRenderingHint = TextRenderingHint;
			if (Enabled)
			{
				base.OnPaint(e);
				return;
			}
			int align = (int)TextAlign;
			TextFormatFlags flags = TextFormatFlags.WordBreak;
			flags |= (align & 0x444) != 0 ? TextFormatFlags.Right : (align & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
			flags |= (align & 0x700) != 0 ? TextFormatFlags.Bottom : (align & 0x070) != 0 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top;
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColorDisabled, flags);
		}
	}
}
