using System.Drawing;

namespace GameCapture.Controls
{
    /// <summary>
    /// Implemented by controls that can be rendered into a bitmap off-screen. Width and Height give
    /// the control's own size, which may differ from the target bitmap.
    /// </summary>
    public interface IDrawableControl
    {
        /// <summary>
        /// Draw this control to the given bitmap (control should handle resizing internally)
        /// </summary>
        void DrawControlToBitmap(Bitmap bitmap);

        /// <summary>
        /// Width of the control itself
        /// </summary>
        int Width { get; }

        /// <summary>
        /// Height of the control itself
        /// </summary>
        int Height { get; }
    }
}
