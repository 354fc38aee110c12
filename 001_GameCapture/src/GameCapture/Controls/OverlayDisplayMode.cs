/*
 * Ways an overlay can be shown: forced on, forced off, or fullscreen variants.
 */
namespace GameCapture.Controls
{
    public enum OverlayDisplayMode
    {
        forceOn,
        forceOff,
        fullscreen,
        fullscreenWithoutSidebar
    }
}
