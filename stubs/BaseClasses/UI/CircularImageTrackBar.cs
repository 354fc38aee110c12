// Stand-in for Obvoto.BaseClasses.UI.CircularImageTrackBar (the maker's framework library, not served):
// a knob drawn from its images between StartDegrees and EndDegrees; the mouse wheel or a vertical drag turns it
// by SmallChange, a double click restores DefaultValue, and its centre shows the translated value or nothing (icon).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class CircularImageTrackBar : Control
	{
		public enum CenterDisplayMode
		{
			Text,
			AudioIcon,
			AbsoluteValue,
			CenterDisplay_Image = AudioIcon,
			CenterMode_Icon = AudioIcon,
			CenterMode_Label = AbsoluteValue,
			Integer = AbsoluteValue,
			TextValue = Text,
			Image = AudioIcon,
			PeakLeft = AbsoluteValue + 1,
		}

		public delegate double AbsoluteValueTranslationDelegate(double value);

		private double value;
		private CenterDisplayMode displayMode;
		private int dragY;

		public CircularImageTrackBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
		}

		public event AbsoluteValueTranslationDelegate AbsoluteValueTranslation;
		public event EventHandler DisplayModeChanged;
		public event EventHandler ValueChanged;

		public double Minimum { get; set; }
		public double Maximum { get; set; } = 100;
		public double DefaultValue { get; set; }
		public double LargeChange { get; set; } = 10;
		public double SmallChange { get; set; } = 1;
		public Font CenterDisplayFont { get; set; }
		public int CenterDisplayOffsetX { get; set; }
		public int CenterDisplayOffsetY { get; set; }
		public Color CenterDisplayTextColor { get; set; } = Color.Gray;
		public Color CenterDisplayTextColor_Disabled { get; set; } = Color.DimGray;
		public bool ShowCenterDisplay { get; set; }
		public bool ShowMinusForMinimum { get; set; }
		public int StartDegrees { get; set; }
		public int EndDegrees { get; set; } = 360;
		public int GlowStepDegress { get; set; }
		public int KnobOffset { get; set; }
		public int PrecisionDigits { get; set; }
		public int UpDownCircleOffsetY { get; set; }
		public uint UpDownCircleRadius { get; set; }
		public Image ImageBackgroundActive { get; set; }
		public Image ImageBackgroundGlow { get; set; }
		public Image ImageKnobActive { get; set; }

		public double Value
		{
			get { return value; }
			set
			{
				double v = Math.Max(Minimum, Math.Min(Maximum, value));
				if (v == this.value)
					return;
				this.value = v;
				Invalidate();
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public CenterDisplayMode DisplayModeCenterDisplay
		{
			get { return displayMode; }
			set
			{
				if (value == displayMode)
					return;
				displayMode = value;
				Invalidate();
				DisplayModeChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public void ToggleCenterDisplayMode()
		{
			DisplayModeCenterDisplay = DisplayModeCenterDisplay == CenterDisplayMode.AudioIcon ? CenterDisplayMode.Text : CenterDisplayMode.AudioIcon;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Value += Math.Sign(e.Delta) * SmallChange;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			dragY = e.Y;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button != MouseButtons.Left || Math.Abs(e.Y - dragY) < 3)
				return;
			Value += (e.Y < dragY ? 1 : -1) * SmallChange;
			dragY = e.Y;
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			Value = DefaultValue;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (ImageBackgroundActive != null)
				e.Graphics.DrawImage(ImageBackgroundActive, 0, 0, Width, Height);
			if (ImageKnobActive != null)
			{
				double f = Maximum == Minimum ? 0 : (value - Minimum) / (Maximum - Minimum);
				float angle = (float)(StartDegrees + f * (EndDegrees - StartDegrees + (EndDegrees < StartDegrees ? 360 : 0)));
				e.Graphics.TranslateTransform(Width / 2f, Height / 2f);
				e.Graphics.RotateTransform(angle);
				e.Graphics.DrawImage(ImageKnobActive, -Width / 2f, -Height / 2f, Width, Height);
				e.Graphics.ResetTransform();
			}
			if (!ShowCenterDisplay || displayMode == CenterDisplayMode.AudioIcon)
				return;
			double shown = AbsoluteValueTranslation != null ? AbsoluteValueTranslation(value) : value;
			Rectangle r = new Rectangle(CenterDisplayOffsetX, CenterDisplayOffsetY, Width, Height);
			string text = ShowMinusForMinimum && value == Minimum ? "-" : Math.Round(shown, PrecisionDigits).ToString();
			TextRenderer.DrawText(e.Graphics, text, CenterDisplayFont ?? Font, r, Enabled ? CenterDisplayTextColor : CenterDisplayTextColor_Disabled, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		// The value rounded to a whole step.
		public double RoundedValue
		{
			get { return Math.Round(Value); }
		}
	}
}
