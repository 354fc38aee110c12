/*
 * Which edge, if any, a timeline resize is acting on.
 */
namespace GameCapture.Controls.Timeline
{
    public enum ResizeMode
    {
        None,
        Left,
        Right
    }
}
