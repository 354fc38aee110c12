/*
 * Window edge or corner being dragged in a resize, or None.
 */
namespace GameCapture.GameCaptureUI
{
    public enum SizingType
    {
        None,

        Left,
        Right,
        Top,
        Bottom,

        TopLeft,
        BottomLeft,
        TopRight,
        BottomRight,
    }
}
