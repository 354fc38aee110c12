// Stand-in for the delegate Obvoto.BaseClasses.BitmapDelegate (maker's framework library, not served).
namespace Obvoto.BaseClasses
{
    public delegate void BitmapDelegate(System.Drawing.Bitmap bitmap);
}
