// Stand-in for Obvoto.BaseClasses.UI.ImageTrackBar (the maker's framework library, not served): a
// progress the control bar shows along the track (how far the recording or the player has got),
// drawn from Minimum to ProgressValue, never past ProgressMaximum (what is available so far).
using System.Drawing;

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
