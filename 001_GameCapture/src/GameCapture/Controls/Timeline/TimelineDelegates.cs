using System.Drawing;

namespace GameCapture.Controls.Timeline
{
    /// <summary>
    /// what is the current thumbnail?
    /// </summary>
    /// <param name="positionMs">position in milliseconds</param>
    /// <returns>the thumbnail</returns>
    public delegate Bitmap GetThumbnailDelegate(ulong positionMs);
}
