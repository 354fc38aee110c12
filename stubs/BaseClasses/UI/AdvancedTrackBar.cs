// Stand-in for Obvoto.BaseClasses.UI.AdvancedTrackBar (the maker's framework library, not served):
// the framework's skinned slider; a plain WinForms track bar does its work.
using System;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTrackBar : TrackBar
	{
		// The dialogs' designers give it a transparent background, which a plain track bar refuses.
		public AdvancedTrackBar()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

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
