// Stand-in for Obvoto.BaseClasses.UI.RoundedRectanglePanel (maker's framework library, not
// served): a panel that fills a rounded rectangle of RectangleColor behind its content.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.UI
{
    public class RoundedRectanglePanel : Panel
    {
        public Color RectangleColor { get; set; } = Color.Black;

        public int CornerRadius { get; set; } = 0;

        public RoundedRectanglePanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GraphicsHelper.CreateRoundedCorners(new Rectangle(0, 0, Width - 1, Height - 1), CornerRadius))
            using (SolidBrush brush = new SolidBrush(RectangleColor))
                e.Graphics.FillPath(brush, path);
        }
    }
}
