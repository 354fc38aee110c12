namespace Obvoto.BaseClasses.UI
{
	public partial class AdvancedTrackBar
	{
		public delegate double AbsoluteValueTranslationDelegate(double value);

		// Turns the slider's position into the value it stands for (shown to the user).
		public AbsoluteValueTranslationDelegate AbsoluteValueTranslation { get; set; }
	}
}
