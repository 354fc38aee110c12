// Stand-in for Obvoto.BaseClasses.UI.ImageProgressBar (the maker's framework library, not served):
// a level bar drawn from track and indicator images, with a peak mark that holds for PeakFadeoutMs; plain
// colours under the images show the level where the images are blank.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
	public class ImageProgressBar : Control
	{
		private int value;
		private int peak;
		private DateTime peakTime;

		public ImageProgressBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
		}

		public int Minimum { get; set; }
		public int Maximum { get; set; } = 100;
		public int PeakFadeoutMs { get; set; }
		public int PeakSize { get; set; }
		public bool AlwaysDrawTrack { get; set; }
		public Image ImageIndicatorMiddle { get; set; }
		public Image ImagePeak { get; set; }
		public Image ImageTrackMiddle { get; set; }
		public ImageProgressBar PeakPartnerControl { get; set; }

		public int Value
		{
			get { return value; }
			set
			{
				this.value = Math.Max(Minimum, Math.Min(Maximum, value));
				if (this.value >= peak || (DateTime.Now - peakTime).TotalMilliseconds > PeakFadeoutMs)
				{
					peak = this.value;
					peakTime = DateTime.Now;
				}
				Invalidate();
			}
		}

		private int ToPixels(int v)
		{
			return Maximum == Minimum ? 0 : (int)((long)(v - Minimum) * Width / (Maximum - Minimum));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (AlwaysDrawTrack && ImageTrackMiddle != null)
			{
				e.Graphics.FillRectangle(Brushes.DimGray, 0, 0, Width, Height);
				e.Graphics.DrawImage(ImageTrackMiddle, 0, 0, Width, Height);
			}
			if (ImageIndicatorMiddle != null && value > Minimum)
			{
				e.Graphics.FillRectangle(Brushes.LimeGreen, 0, 0, ToPixels(value), Height);
				e.Graphics.DrawImage(ImageIndicatorMiddle, 0, 0, ToPixels(value), Height);
			}
			if (ImagePeak != null && PeakSize > 0 && peak > Minimum)
			{
				e.Graphics.FillRectangle(Brushes.White, Math.Max(0, ToPixels(peak) - PeakSize), 0, PeakSize, Height);
				e.Graphics.DrawImage(ImagePeak, Math.Max(0, ToPixels(peak) - PeakSize), 0, PeakSize, Height);
			}
		}
	}
}
