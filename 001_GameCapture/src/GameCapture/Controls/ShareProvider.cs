/*
 * Callbacks for a keyed thumbnail image and a clicked share item.
 */
using Obvoto.VideoCapture;

namespace GameCapture.Controls
{
    public delegate void ThumbnailDelegate(string key, System.Drawing.Image thumbnail);

    public delegate void ShareProviderClicked(VideoCapture_ShareItem shareItem);

}
