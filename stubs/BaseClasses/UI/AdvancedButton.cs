// Stand-in for Obvoto.BaseClasses.UI.AdvancedButton (the maker's framework library, not served):
// a button drawn from left, middle and right images for its active, pressed and disabled states, with its text centred.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class AdvancedButton : Control
	{
		private bool pressed;

		public AdvancedButton()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
		}

		public Color ForeColorDisabled { get; set; } = Color.Gray;
		public TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.SystemDefault;
		public Image ImageLeftActive { get; set; }
		public Image ImageLeftDisabled { get; set; }
		public Image ImageLeftMousedown { get; set; }
		public Image ImageMiddleActive { get; set; }
		public Image ImageMiddleDisabled { get; set; }
		public Image ImageMiddleMousedown { get; set; }
		public Image ImageRightActive { get; set; }
		public Image ImageRightDisabled { get; set; }
		public Image ImageRightMousedown { get; set; }

		/// <summary>
		/// A button that is not docked grows or shrinks to its text.
		/// </summary>
		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			if (Dock == DockStyle.None)
				Width = System.Math.Max(MinimumSize.Width, TextRenderer.MeasureText(Text, Font).Width + Padding.Horizontal);
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed = e.Button == MouseButtons.Left;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
			if (!Enabled)
				ImagePainter.DrawThreePiece(e.Graphics, r, ImageLeftDisabled, ImageMiddleDisabled, ImageRightDisabled, Orientation.Horizontal);
			else if (pressed)
				ImagePainter.DrawThreePiece(e.Graphics, r, ImageLeftMousedown, ImageMiddleMousedown, ImageRightMousedown, Orientation.Horizontal);
			else
				ImagePainter.DrawThreePiece(e.Graphics, r, ImageLeftActive, ImageMiddleActive, ImageRightActive, Orientation.Horizontal);
			e.Graphics.TextRenderingHint = TextRenderingHint;
			TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : ForeColorDisabled, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}
