// Stand-in for Obvoto.BaseClasses.UI.RectangleCorners (maker's framework library, not served):
// which corners of a rectangle GraphicsHelper.CreateRoundedCorners rounds.
using System;

namespace Obvoto.BaseClasses.UI
{
    [Flags]
    public enum RectangleCorners
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        All = TopLeft | TopRight | BottomLeft | BottomRight
    }
}
