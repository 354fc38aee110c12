// Stand-in for Obvoto.BaseClasses.UI.CircularImageTrackBar (the maker's framework library): a knob
// turned between StartDegrees and EndDegrees by dragging up/down or with the mouse wheel; its centre
// shows the value, the translated value, an image or nothing, as DisplayModeCenterDisplay says.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class CircularImageTrackBar : Control
	{
		public enum CenterDisplayMode
		{
			Integer,
			TextValue,
			Image,
			PeakLeft,
		}

		public delegate double AbsoluteValueTranslationDelegate(double value);

		long value, minimum, maximum = 100;
		CenterDisplayMode displayMode;
		int dragStartY;
		long dragStartValue;
		bool dragging;

		public event EventHandler ValueChanged;
		public event EventHandler DisplayModeChanged;
		public event AbsoluteValueTranslationDelegate AbsoluteValueTranslation;

		public CircularImageTrackBar()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public long Value
		{
			get { return value; }
			set
			{
				long newValue = Math.Max(minimum, Math.Min(maximum, value));
				if (newValue == this.value)
				{
					return;
				}
				this.value = newValue;
				Invalidate();
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public long Minimum { get { return minimum; } set { minimum = value; Invalidate(); } }
		public long Maximum { get { return maximum; } set { maximum = value; Invalidate(); } }
		public long DefaultValue { get; set; }
		public long LargeChange { get; set; }
		public long SmallChange { get; set; }
		public ushort StartDegrees { get; set; }
		public ushort EndDegrees { get; set; }
		public ushort GlowStepDegress { get; set; }
		public ushort KnobOffset { get; set; }
		public ushort PrecisionDigits { get; set; }
		public uint UpDownCircleRadius { get; set; }
		public int UpDownCircleOffsetY { get; set; }
		public int CenterDisplayOffsetX { get; set; }
		public int CenterDisplayOffsetY { get; set; }
		public Font CenterDisplayFont { get; set; }
		public Color CenterDisplayTextColor { get; set; }
		public Color CenterDisplayTextColor_Disabled { get; set; }
		public bool ShowCenterDisplay { get; set; }
		public bool ShowMinusForMinimum { get; set; }
		public Image ImageBackgroundActive { get; set; }
		public Image ImageBackgroundGlow { get; set; }
		public Image ImageKnobActive { get; set; }

		public CenterDisplayMode DisplayModeCenterDisplay
		{
			get { return displayMode; }
			set
			{
				if (displayMode == value)
				{
					return;
				}
				displayMode = value;
				Invalidate();
				DisplayModeChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Switches the centre between the translated value and the image.
		/// </summary>
		public void ToggleCenterDisplayMode()
		{
			DisplayModeCenterDisplay = displayMode == CenterDisplayMode.TextValue ? CenterDisplayMode.Image : CenterDisplayMode.TextValue;
		}

		string CenterText()
		{
			if (ShowMinusForMinimum && value == minimum)
			{
				return "-";
			}
			switch (displayMode)
			{
				case CenterDisplayMode.Integer:
					return value.ToString();
				case CenterDisplayMode.TextValue:
					double shown = AbsoluteValueTranslation != null ? AbsoluteValueTranslation(value) : value;
					return Math.Round(shown, PrecisionDigits).ToString();
				default:
					return "";
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			if (ImageBackgroundActive != null) e.Graphics.DrawImage(ImageBackgroundActive, ClientRectangle);
			Rectangle ring = new Rectangle(4, 4, Width - 9, Height - 9);
			// the angles count counter-clockwise from the right, the knob turns clockwise from the
			// start to the end angle; GDI counts clockwise
			float sweep = 360 - (EndDegrees - StartDegrees + 360) % 360;
			float start = 360 - StartDegrees;
			float filled = maximum > minimum ? sweep * (value - minimum) / (maximum - minimum) : 0;
			using (Pen track = new Pen(Color.FromArgb(90, 90, 90), 4))
			using (Pen glow = new Pen(Enabled ? Color.DeepSkyBlue : Color.DimGray, 4))
			{
				e.Graphics.DrawArc(track, ring, start, sweep);
				if (filled > 0) e.Graphics.DrawArc(glow, ring, start, filled);
			}
			if (ShowCenterDisplay)
			{
				Rectangle center = new Rectangle(CenterDisplayOffsetX, CenterDisplayOffsetY, Width, Height);
				TextRenderer.DrawText(e.Graphics, CenterText(), CenterDisplayFont ?? Font, center, Enabled ? CenterDisplayTextColor : CenterDisplayTextColor_Disabled, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			dragging = true;
			dragStartY = e.Y;
			dragStartValue = value;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging)
			{
				Value = dragStartValue + (dragStartY - e.Y) / 4 * Math.Max(1, SmallChange);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Value += Math.Sign(e.Delta) * Math.Max(1, SmallChange);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			Value = DefaultValue;
		}
	}
}
