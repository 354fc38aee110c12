// Stand-in for Obvoto.BaseClasses.UI.GraphicsHelper (maker's framework library, not served): the
// drawing helpers the controls call, done with System.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Obvoto.BaseClasses.UI
{
    public static class GraphicsHelper
    {
        /// <summary>
        /// Draws the image into the strip from x over width (height 0 = the image's height),
        /// stretched or cut, optionally mirrored, with the given opacity; returns the x after it.
        /// </summary>
        public static int DrawImageHorizontal(Graphics g, Image image, int x, int y, int width, int height, bool stretch, bool mirror, float alpha)
        {
            if (height <= 0) height = image.Height;
            Rectangle source = stretch ? new Rectangle(0, 0, image.Width, image.Height) : new Rectangle(0, 0, System.Math.Min(width, image.Width), System.Math.Min(height, image.Height));
            Rectangle destination = stretch ? new Rectangle(x, y, width, height) : new Rectangle(x, y, source.Width, source.Height);
            DrawImage(g, image, source, destination, mirror, alpha);
            return x + width;
        }

        /// <summary>
        /// The vertical twin of DrawImageHorizontal (width 0 = the image's width); returns the y
        /// after it.
        /// </summary>
        public static int DrawImageVertical(Graphics g, Image image, int x, int y, int height, int width, bool stretch, bool mirror, float alpha)
        {
            if (width <= 0) width = image.Width;
            Rectangle source = stretch ? new Rectangle(0, 0, image.Width, image.Height) : new Rectangle(0, 0, System.Math.Min(width, image.Width), System.Math.Min(height, image.Height));
            Rectangle destination = stretch ? new Rectangle(x, y, width, height) : new Rectangle(x, y, source.Width, source.Height);
            DrawImage(g, image, source, destination, mirror, alpha);
            return y + height;
        }

        public static void DrawImageAlpha(Graphics g, Image image, Rectangle source, Rectangle destination, float alpha)
        {
            DrawImage(g, image, source, destination, false, alpha);
        }

        public static void DrawImageUnscaled(Graphics g, Image image, Rectangle destination)
        {
            g.DrawImage(image, destination, new Rectangle(0, 0, destination.Width, destination.Height), GraphicsUnit.Pixel);
        }

        public static GraphicsPath CreateRoundedCorners(Rectangle rect, int radius)
        {
            return CreateRoundedCorners(rect, radius, RectangleCorners.All);
        }

        public static GraphicsPath CreateRoundedCorners(Rectangle rect, int radius, RectangleCorners corners)
        {
            int d = System.Math.Max(1, System.Math.Min(2 * radius, System.Math.Min(rect.Width, rect.Height)));
            GraphicsPath path = new GraphicsPath();
            if ((corners & RectangleCorners.TopLeft) != 0) path.AddArc(rect.Left, rect.Top, d, d, 180, 90);
            else path.AddLine(rect.Left, rect.Top, rect.Left, rect.Top);
            if ((corners & RectangleCorners.TopRight) != 0) path.AddArc(rect.Right - d, rect.Top, d, d, 270, 90);
            else path.AddLine(rect.Right, rect.Top, rect.Right, rect.Top);
            if ((corners & RectangleCorners.BottomRight) != 0) path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
            else path.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Bottom);
            if ((corners & RectangleCorners.BottomLeft) != 0) path.AddArc(rect.Left, rect.Bottom - d, d, d, 90, 90);
            else path.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// A copy of the image at the given size; with keepAspectRatio the image is fitted inside
        /// it and centred.
        /// </summary>
        public static Image ResizeImage(Image image, int width, int height, bool keepAspectRatio)
        {
            Bitmap result = new Bitmap(System.Math.Max(1, width), System.Math.Max(1, height));
            Rectangle destination = new Rectangle(0, 0, width, height);
            if (keepAspectRatio && image.Width > 0 && image.Height > 0)
            {
                double scale = System.Math.Min((double)width / image.Width, (double)height / image.Height);
                int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
                destination = new Rectangle((width - w) / 2, (height - h) / 2, w, h);
            }
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, destination);
            }
            return result;
        }

        public static System.Windows.Media.Imaging.BitmapImage ToWpfBitmap(Image image)
        {
            MemoryStream stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            System.Windows.Media.Imaging.BitmapImage result = new System.Windows.Media.Imaging.BitmapImage();
            result.BeginInit();
            result.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            result.StreamSource = stream;
            result.EndInit();
            return result;
        }

        private static void DrawImage(Graphics g, Image image, Rectangle source, Rectangle destination, bool mirror, float alpha)
        {
            if (mirror)
                destination = new Rectangle(destination.Right, destination.Top, -destination.Width, destination.Height);

            using (ImageAttributes attributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = alpha;
                attributes.SetColorMatrix(matrix);
                g.DrawImage(image, destination, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }
}
