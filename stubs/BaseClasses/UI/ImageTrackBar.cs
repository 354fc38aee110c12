// Stand-in for Obvoto.BaseClasses.UI.ImageTrackBar (the maker's framework library, not served):
// a horizontal slider drawn from track and knob images; a click or drag moves the value, a double click
// restores DefaultValue, and its Text is shown at the right. Along the track it shows a progress
// (how far the recording or the player has got), drawn from Minimum to ProgressValue, never past
// ProgressMaximum (what is available so far).
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class ImageTrackBar : Control
	{
		private const int TextWidth = 45;
		private ulong value;

		public ImageTrackBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
		}

		public event EventHandler ValueChanged;

		public ulong Minimum { get; set; }
		public ulong Maximum { get; set; } = 100;
		public ulong DefaultValue { get; set; }
		public int ChannelOffset { get; set; }
		public Color ForeColorDisabled { get; set; } = Color.Gray;
		public TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.SystemDefault;
		public Image ImageActiveLeftOrTop { get; set; }
		public Image ImageActiveMiddle { get; set; }
		public Image ImageActiveRightOrBottom { get; set; }
		public Image ImageKnob { get; set; }

		public ulong Value
		{
			get { return value; }
			set
			{
				ulong v = Math.Max(Minimum, Math.Min(Maximum, value));
				if (v == this.value)
					return;
				this.value = v;
				Invalidate();
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		private Rectangle Track
		{
			get { return new Rectangle(ChannelOffset, Height / 2 - 2, Math.Max(1, Width - TextWidth - 2 * ChannelOffset), 4); }
		}

		private void MoveTo(int x)
		{
			Rectangle t = Track;
			double f = Math.Max(0, Math.Min(1, (x - t.Left) / (double)t.Width));
			Value = Minimum + (ulong)Math.Round(f * (Maximum - Minimum));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
				MoveTo(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
				MoveTo(e.X);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			Value = DefaultValue;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle t = Track;
			ImagePainter.DrawThreePiece(e.Graphics, t, ImageActiveLeftOrTop, ImageActiveMiddle, ImageActiveRightOrBottom, Orientation.Horizontal);
			DrawProgress(e.Graphics, t);
			if (ImageKnob != null)
			{
				int x = t.Left + (Maximum == Minimum ? 0 : (int)((value - Minimum) * (ulong)t.Width / (Maximum - Minimum)));
				e.Graphics.DrawImage(ImageKnob, x - ImageKnob.Width / 2, Height / 2 - ImageKnob.Height / 2);
			}
			e.Graphics.TextRenderingHint = TextRenderingHint;
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(Width - TextWidth, 0, TextWidth, Height), Enabled ? ForeColor : ForeColorDisabled, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
		}

		private ulong progressValue;
		private ulong progressMaximum;

		public ulong ProgressValue
		{
			get { return progressValue; }
			set { progressValue = value; Invalidate(); }
		}

		public ulong ProgressMaximum
		{
			get { return progressMaximum; }
			set { progressMaximum = value; Invalidate(); }
		}

		private void DrawProgress(Graphics graphics, Rectangle track)
		{
			ulong limit = progressMaximum > 0 && progressMaximum < Maximum ? progressMaximum : Maximum;
			if (Maximum <= Minimum || progressValue <= Minimum)
				return;
			ulong shown = progressValue > limit ? limit : progressValue;
			int width = (int)((shown - Minimum) * (ulong)track.Width / (Maximum - Minimum));
			using (Brush brush = new SolidBrush(Color.FromArgb(128, ForeColor)))
				graphics.FillRectangle(brush, track.Left, track.Top, width, track.Height);
		}
	}
}
