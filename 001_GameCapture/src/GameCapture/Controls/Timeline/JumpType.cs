/*
 * Kinds of timeline jump: to the beginning, to the end, or by steps.
 */
namespace GameCapture.Controls.Timeline
{
    public enum JumpType
    {
        Begin,
        End,
        Steps
    }
}
