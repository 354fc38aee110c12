// Stand-in for Obvoto.BaseClasses.ImageDelegate (the maker's framework library, not served).
namespace Obvoto.BaseClasses
{
	public delegate void ImageDelegate(System.Drawing.Image image);
}
