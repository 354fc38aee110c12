// Stand-in for Obvoto.BaseClasses.UI.GraphicsHelper (the maker's framework library, not served):
// image scaling for icons and logos.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Obvoto.BaseClasses.UI
{
	public static class GraphicsHelper
	{
		/// <summary>
		/// A copy of the image at the given size; keeping the aspect ratio fits it inside that size.
		/// </summary>
		public static Image ResizeImage(Image image, int width, int height, bool keepAspectRatio)
		{
			if (image == null || width <= 0 || height <= 0)
				return image;

			if (keepAspectRatio)
			{
				double scale = Math.Min((double)width / image.Width, (double)height / image.Height);
				width = Math.Max(1, (int)Math.Round(image.Width * scale));
				height = Math.Max(1, (int)Math.Round(image.Height * scale));
			}

			Bitmap result = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(result))
			{
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(image, 0, 0, width, height);
			}
			return result;
		}
	}
}
