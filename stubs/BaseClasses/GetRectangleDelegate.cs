// Stand-in for the delegate Obvoto.BaseClasses.GetRectangleDelegate (maker's framework library,
// not served): asks the owner of a layered window for the screen rectangle to cover.
using System.Drawing;

namespace Obvoto.BaseClasses
{
    public delegate void GetRectangleDelegate(out Rectangle rect);
}
