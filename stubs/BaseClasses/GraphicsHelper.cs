// Stand-in for Obvoto.BaseClasses.GraphicsHelper (the maker's framework library).
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Obvoto.BaseClasses
{
	public static class GraphicsHelper
	{
		public static Image ResizeImage(Image image, int width, int height, bool highQuality)
		{
			Bitmap result = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.InterpolationMode = highQuality ? InterpolationMode.HighQualityBicubic : InterpolationMode.NearestNeighbor;
				g.DrawImage(image, 0, 0, width, height);
			}
			return result;
		}
	}
}
