// Stand-in for Obvoto.BaseClasses.UI.ImageProgressBar (the maker's framework library): a level bar with
// a peak mark that fades out after PeakFadeoutMs; the peak partner shows the same peak hold. It draws
// its track and indicator images, over plain colours where the images are blank.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class ImageProgressBar : Control
	{
		int minimum, maximum = 100, value, peak;
		DateTime peakTime;

		public ImageProgressBar()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public int Minimum { get { return minimum; } set { minimum = value; Invalidate(); } }
		public int Maximum { get { return maximum; } set { maximum = value; Invalidate(); } }

		public int Value
		{
			get { return value; }
			set
			{
				this.value = Math.Max(minimum, Math.Min(maximum, value));
				if (this.value >= peak || (DateTime.Now - peakTime).TotalMilliseconds > PeakFadeoutMs)
				{
					peak = this.value;
					peakTime = DateTime.Now;
				}
				Invalidate();
			}
		}

		public bool AlwaysDrawTrack { get; set; }
		public Image ImageIndicatorMiddle { get; set; }
		public Image ImagePeak { get; set; }
		public Image ImageTrackMiddle { get; set; }
		public int PeakFadeoutMs { get; set; }
		public int PeakSize { get; set; }
		public ImageProgressBar PeakPartnerControl { get; set; }

		int ToX(int level)
		{
			return maximum > minimum ? (int)((long)(level - minimum) * Width / (maximum - minimum)) : 0;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle track = ClientRectangle;
			Rectangle level = new Rectangle(0, 0, ToX(value), Height);
			if (AlwaysDrawTrack || value > minimum)
			{
				e.Graphics.FillRectangle(Brushes.DimGray, track);
				if (ImageTrackMiddle != null) e.Graphics.DrawImage(ImageTrackMiddle, track);
			}
			if (level.Width > 0)
			{
				e.Graphics.FillRectangle(Brushes.LimeGreen, level);
				if (ImageIndicatorMiddle != null) e.Graphics.DrawImage(ImageIndicatorMiddle, level);
			}
			int peakX = ToX(peak);
			if (PeakSize > 0 && peakX > 0)
			{
				Rectangle mark = new Rectangle(Math.Max(0, peakX - PeakSize), 0, PeakSize, Height);
				e.Graphics.FillRectangle(Brushes.White, mark);
				if (ImagePeak != null) e.Graphics.DrawImage(ImagePeak, mark);
			}
		}
	}
}
