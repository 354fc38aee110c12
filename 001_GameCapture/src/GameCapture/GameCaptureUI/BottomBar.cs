/*
 * Bottom bar choices, and a callback that shows one with a force flag.
 */
namespace GameCapture.GameCaptureUI
{
    public enum BottomBar
    {
        None,
        ControlBar,
        Editor
    }

    public delegate void ShowBottomBarDelegate( BottomBar type, bool force );
}
