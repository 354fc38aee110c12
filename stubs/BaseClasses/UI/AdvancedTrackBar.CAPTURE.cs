using System;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTrackBar
	{
		public delegate double AbsoluteValueTranslationDelegate(double value);

		// Turns the slider's position into the value it stands for (shown to the user).
		public AbsoluteValueTranslationDelegate AbsoluteValueTranslation { get; set; }

		// A value outside the range is kept at its end, as the framework's sliders do.
		public new int Value
		{
			get { return base.Value; }
			set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
		}
	}
}
