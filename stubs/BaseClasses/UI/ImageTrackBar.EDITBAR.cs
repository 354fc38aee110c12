// Stand-in for Obvoto.BaseClasses.UI.ImageTrackBar (maker's framework library, not served), the part
// the control bar calls: a second range behind the knob (how far the timeshift buffer reaches),
// drawn over the channel.
namespace Obvoto.BaseClasses.UI
{
	public partial class ImageTrackBar
	{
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
	}
}
