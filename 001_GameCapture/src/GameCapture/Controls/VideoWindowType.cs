/*
 * Source kinds a video window can show; Invalid is zero, the default.
 */
namespace GameCapture.Controls
{
    public enum VideoWindowType
    {
        Invalid,
        Device,
        FilePlayer,
        Webcam,
        Overlay
    }
}
